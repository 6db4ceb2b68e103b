// Stand-in for Android's part of starting the app: it installs the manifest's package, creates the
// MainLauncher activity and calls its OnCreate. Usage: mono Mono.Android.exe alvaLor.dll
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;

namespace Android.App
{
    public static class Lanzador
    {
        public static Activity Iniciar(Assembly app)
        {
            Context.Paquete = XElement.Load(Path.Combine(Path.GetDirectoryName(app.Location), "AndroidManifest.xml")).Attribute("package").Value;
            PackageManager.Instalados[Context.Paquete] = new string[0];
            Application.Context = new Application();
            var actividad = (Activity)Activator.CreateInstance(app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            actividad.Crear();
            return actividad;
        }

        static void Main(string[] args)
        {
            Activity actividad = Iniciar(Assembly.LoadFrom(args[0]));
            Console.WriteLine($"{Context.Paquete}: iniciada {actividad.GetType()} con {Xamarin.Forms.Application.Current.GetType()}");
        }
    }
}
