// Replacement for the notices web service (ServiceNotificacion), with the accounts and notices of a
// data file. Usage: mono ServidorNotificaciones.exe http://127.0.0.1:8080/ datos.xml
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ServidorNotificaciones
{
    public class clsServidor
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace ns = "http://tempuri.org/";
        readonly HttpListener escucha = new HttpListener();
        readonly XElement datos;

        public List<string> Dispositivos { get; } = new List<string>();

        public clsServidor(string url, string archivoDatos)
        {
            datos = XElement.Load(archivoDatos);
            escucha.Prefixes.Add(url);
            escucha.Start();
            Task.Run(() => { while (true) Responder(escucha.GetContext()); });
        }

        void Responder(HttpListenerContext contexto)
        {
            XElement llamada = XElement.Load(contexto.Request.InputStream).Element(soap + "Body").Elements().First();
            string cuenta = string.Join(" ", llamada.Descendants(ns + "Autenticacion").First().Elements().Select(e => e.Value));
            XElement respuesta;
            if (!datos.Elements("cuenta").Any(c => c.Value == cuenta))
            {
                contexto.Response.StatusCode = 500;
                respuesta = new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", "Usuario o clave incorrectos"));
            }
            else
            {
                XElement sesion = llamada.Element(ns + "Sesion");
                if (sesion != null)
                {
                    Dispositivos.Add(string.Join(" ", sesion.Elements().Skip(1).Select(e => e.Value)));
                    Console.WriteLine("Dispositivo: " + Dispositivos.Last());
                }
                DateTime fecha = (DateTime)llamada.Element(ns + "Fecha");
                string metodo = llamada.Name.LocalName;
                respuesta = new XElement(ns + (metodo + "Response"), new XElement(ns + (metodo + "Result"),
                    datos.Elements("notificacion").Where(n => (DateTime)n.Attribute("FechaEMail") >= fecha).Select(n =>
                        new XElement(ns + "typNotificacion", n.Attributes().Select(a => new XElement(ns + a.Name.LocalName, a.Value))))));
            }
            contexto.Response.ContentType = "text/xml; charset=utf-8";
            new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", respuesta))
                .Save(contexto.Response.OutputStream);
            contexto.Response.Close();
        }

        static void Main(string[] args)
        {
            new clsServidor(args[0], args[1]);
            Console.WriteLine("Servicio de notificaciones en " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
