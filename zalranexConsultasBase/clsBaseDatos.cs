/*
 * Opens a SQLite connection at the given path, creates the configuration table on construction,
 * and exposes a queryable view of it.
 */
using SQLite;
using zalranexConsultasBase.Modelos;

namespace zalranexConsultasBase
{
    public class clsBaseDatos : SQLiteConnection
    {
        public clsBaseDatos(string ruta) : base(ruta)
        {
            CreateTable<clsConfiguracion.tbConfiguracion>();
        }

        public TableQuery<clsConfiguracion.tbConfiguracion> Configuracion => Table<clsConfiguracion.tbConfiguracion>();
    }
}
