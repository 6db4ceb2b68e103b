/*
 * Defines platform service contracts: an app-installed check, MP3 playback, badge counts, closing
 * the app, ending a session, and a SOAP service that fetches notifications and logs in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using zalranexConsultasBase.Modelos;

namespace zalranexConsultasBase.Interfaces
{
    public interface IEstaInstalada
    {
        bool IsAppInstalled(string packageName);
    }

    public interface IAudio
    {
        bool PlayMp3File(string fileName);
    }

    public interface IBadge
    {
        void SetBadge(int Cantidad);
    }

    public interface ICloseApplication
    {
        void closeApplication();
        long Intervalo();
    }

    public interface ISesion
    {
        void CerrarSesion();
    }

    public interface ISoapService
    {
        Task<List<clsNotificacion.tbNotificacion>> RefreshDataAsync();
        /// <summary>
        /// The outcome comes back as a clsMensaje with an Error flag and Mensaje text instead of a
        /// bool.
        /// </summary>
        Task<clsMensaje> LogIn(String Usuario, String Clave);
    }
}
