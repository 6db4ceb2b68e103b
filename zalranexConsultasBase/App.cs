/*
 * Opens the shared SQLite database file in the local application-data folder and exposes it
 * through a static property.
 */
using System;
using System.IO;
using Xamarin.Forms;

namespace zalranexConsultasBase
{
    public class App : Application
    {
        public static clsBaseDatos DB { get; private set; }

        public App()
        {
            DB = new clsBaseDatos(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zalranexConsultas.db3"));
        }
    }
}
