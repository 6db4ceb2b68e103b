/*
 * Holds plain data shapes: a service configuration row, notification records with read and deleted
 * flags, and a result message pairing an error flag with text. Row types are nested inside outer
 * classes, so references take forms like clsNotificacion.tbNotificacion.
 */
using System;
using Xamarin.Forms;

namespace zalranexConsultasBase.Modelos
{
    public class clsConfiguracion
    {
        public class tbConfiguracion
        {
            public string URLServicio { get; set; }
            public string UsuarioNotif { get; set; }
            public string ClaveNotif { get; set; }
        }
    }

    public class clsNotificacion
    {
        public class tbNotificacion
        {
            public int IDTablaWS { get; set; }
            public string Detalle { get; set; }
            public string Titulo { get; set; }
            public DateTime Fecha { get; set; }
            public int NumeroRespuesta { get; set; }
            public int EmailFormato { get; set; }
            public bool PermiteRespuesta { get; set; }
            /// <summary>
            /// Uses the Xamarin.Forms FontAttributes type, so this model depends on the UI library.
            /// </summary>
            public FontAttributes TipoFuente { get; set; }
            public bool Leido { get; set; }
            public bool Eliminado { get; set; }
        }
    }

    public class clsMensaje
    {
        public bool Error { get; set; }
        public string Mensaje { get; set; }
    }
}
