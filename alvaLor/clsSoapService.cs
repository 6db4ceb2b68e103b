/*
 * Talks to the notification SOAP web service through a ServiceNotificacion client configured from
 * the first row of the local configuration table. RefreshDataAsync downloads the past week's
 * notifications on a worker thread and maps each one into a local tbNotificacion record. LogIn
 * registers this device for the given user with its serial, model and OneSignal player id. Both
 * methods rebuild the shared Servicio field before calling the service, so neither depends on what
 * the constructor set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zalranexConsultasBase;
using zalranexConsultasBase.Modelos;
using Xamarin.Forms;
using alvaLor.zalranexWebService;
using zalranexConsultasBase.Interfaces;
using Com.OneSignal;
using Com.OneSignal.Abstractions;

[assembly: Dependency(typeof(alvaLor.clsSoapService))]
namespace alvaLor
{
    public class clsSoapService : ISoapService
    {
        public List<clsNotificacion.tbNotificacion> Items { get; private set; }
        ServiceNotificacion Servicio;

        public clsSoapService()
        {
            // When App.DB is null, Servicio is left null and is built by the first method call.
            if (App.DB != null)
            {
                clsConfiguracion.tbConfiguracion cfg = App.DB.Configuracion.FirstOrDefault();
                Servicio = new ServiceNotificacion
                {
                    Url = cfg.URLServicio,
                    AuthenticationHeaderValue = new AuthenticationHeader
                    {
                        Username = cfg.UsuarioNotif,
                        Password = cfg.ClaveNotif
                    }
                };
            }
        }

        /// <summary>
        /// New records start unread, not deleted and bold; HTML email maps to format 1 and any
        /// other format to 0, and replies are allowed only when the flag is Checked.
        /// </summary>
        private static clsNotificacion.tbNotificacion FromASMXServiceNotificacion(typNotificacion item)
        {
            return new clsNotificacion.tbNotificacion
            {
                IDTablaWS = item.IDTabla,
                Detalle = item.TextoEMail,
                Titulo = item.EmailAsunto,
                Fecha = item.FechaEMail,
                NumeroRespuesta = item.NumeroRespuesta,
                EmailFormato = (item.EmailFormato == eFormato.HTML ? 1 : 0),
                PermiteRespuesta = item.PermiteRespuesta == CheckState.Checked,
                TipoFuente = FontAttributes.Bold,
                Leido = false,
                Eliminado = false
            };
        }

        public async Task<List<clsNotificacion.tbNotificacion>> RefreshDataAsync()
        {
            // A fresh list on each call, so results from an earlier refresh are dropped.
            Items = new List<clsNotificacion.tbNotificacion>();
            await Task.Run(() =>
            {
                try
                {
                    clsConfiguracion.tbConfiguracion cfg = App.DB.Configuracion.FirstOrDefault();
                    Servicio = new ServiceNotificacion
                    {
                        Url = cfg.URLServicio,
                        AuthenticationHeaderValue = new AuthenticationHeader
                        {
                            Username = cfg.UsuarioNotif,
                            Password = cfg.ClaveNotif
                        }
                    };

                    // The cutoff is midnight seven days back: run on the 10th, it asks for
                    // notifications since the 3rd. Credentials go both in the client header and as
                    // an argument.
                    foreach (typNotificacion item in Servicio.ConsultaFechaAut(new AuthenticationHeader { Username = cfg.UsuarioNotif, Password = cfg.ClaveNotif }, DateTime.Today.AddDays(-7)))
                    {
                        Items.Add(FromASMXServiceNotificacion(item));
                    }

                }
                catch (Exception Error)
                {

                }

                return Items;
            });

            return Items;
        }


        public async Task<clsMensaje> LogIn(String Usuario, String Clave)
        {
            clsMensaje Msj = new clsMensaje();
            string Token = "";

            // The callback stores the OneSignal player id as the app token sent with the login;
            // the push token is not used.
            OneSignal.Current.IdsAvailable(new IdsAvailableCallback((playerID, pushToken) =>
            {
                Token = playerID;
            }));

            String deviceId = Android.OS.Build.Serial;
            String deviceName = Android.OS.Build.Model;

            return await Task.Run(() =>
            {
                try
                {
                    clsConfiguracion.tbConfiguracion cfg = App.DB.Configuracion.FirstOrDefault();
                    Servicio = new ServiceNotificacion()
                    {
                        Url = cfg.URLServicio,
                        AuthenticationHeaderValue = new AuthenticationHeader()
                        {
                            Username = Usuario,
                            Password = Clave
                        }
                    };

                    // The service result is not read; the login counts as successful only when
                    // this call returns without throwing.
                    Servicio.ConsultaFechaAutPorID(new AutorizacionSesion()
                    {
                        Autenticacion = new AuthenticationHeader { Username = Usuario, Password = Clave },
                        IDDispositivo = deviceId,
                        AppToken = Token,
                        Descripcion = deviceName
                    }, DateTime.Today.AddDays(-7));

                    Msj.Error = false;
                    Msj.Mensaje = "";
                }
                catch (Exception error)
                {
                    Msj.Error = true;
                    // The message carries the exception's full text, including its type and stack
                    // trace.
                    Msj.Mensaje = $"{error}";
                }

                return Msj;
            });
        }
    }
}
