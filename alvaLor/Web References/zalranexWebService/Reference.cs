/*
 * SOAP client for a notices service: both methods send one document-style call through
 * SoapHttpClientProtocol.Invoke and cast the result to an array of typNotificacion. Credentials go
 * in the body, either directly or inside an AutorizacionSesion, and AuthenticationHeaderValue is
 * added as a SOAP header when it is set.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace alvaLor.zalranexWebService
{
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class ServiceNotificacion : SoapHttpClientProtocol
    {
        public AuthenticationHeader AuthenticationHeaderValue;

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod]
        public typNotificacion[] ConsultaFechaAut(AuthenticationHeader Autenticacion, DateTime Fecha)
        {
            // Invoke returns the result followed by any out values, so index 0 is the notices
            // array; a SOAP fault from the server is thrown from here as a SoapException.
            return (typNotificacion[])Invoke("ConsultaFechaAut", new object[] { Autenticacion, Fecha })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod]
        public typNotificacion[] ConsultaFechaAutPorID(AutorizacionSesion Sesion, DateTime Fecha)
        {
            return (typNotificacion[])Invoke("ConsultaFechaAutPorID", new object[] { Sesion, Fecha })[0];
        }
    }

    public class AuthenticationHeader : SoapHeader
    {
        public string Username;
        public string Password;
    }

    public class AutorizacionSesion
    {
        public AuthenticationHeader Autenticacion;
        public string IDDispositivo;
        public string AppToken;
        public string Descripcion;
    }

    public class typNotificacion
    {
        public int IDTabla;
        public string TextoEMail;
        public string EmailAsunto;
        public DateTime FechaEMail;
        public int NumeroRespuesta;
        public eFormato EmailFormato;
        public CheckState PermiteRespuesta;
    }

    public enum eFormato { Texto, HTML }

    public enum CheckState { Unchecked, Checked }
}
