/*
 * xUnit tests that start the app once through Lanzador.Iniciar, then check its dependency
 * services, download receiver and custom renderers against what the Android classes record and
 * against a local clsServidor. The static setup writes a data file with one account and three
 * notices, starts the server on a free loopback port and replaces the stored configuration, so
 * every service call reaches that server as user ana with key c1. All tests share this static
 * state, and one of them leaves the stored key changed, so later calls that read it fail
 * authentication.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using alvaLor;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using bravaVia.Droid;
using Com.OneSignal;
using ME.Leolin.Shortcutbadger;
using ServidorNotificaciones;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using zalranexConsultasBase;
using zalranexConsultasBase.Controles;
using zalranexConsultasBase.Interfaces;
using zalranexConsultasBase.Modelos;
using Color = Xamarin.Forms.Color;

namespace tests
{
    public class clsPruebas
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so the App and App.DB
        /// exist before the configuration row is replaced.
        /// </summary>
        static readonly Activity actividad = Lanzador.Iniciar(typeof(MainActivity).Assembly);
        static readonly clsServidor servidor;
        static readonly string url;
        /// <summary>
        /// As signed ARGB ints, -65536 is 0xFFFF0000 and -16776961 is 0xFF0000FF: opaque red then
        /// opaque blue, as ToAndroid packs Color.Red and Color.Blue.
        /// </summary>
        const string rojoAzul = "-65536 -16776961";

        static clsPruebas()
        {
            // Port 0 makes the system pick a free port; stopping the listener frees that port for
            // clsServidor to bind.
            var puerto = new TcpListener(IPAddress.Loopback, 0);
            puerto.Start();
            url = $"http://127.0.0.1:{((IPEndPoint)puerto.LocalEndpoint).Port}/";
            puerto.Stop();
            // -7.00001 days is 0.864 seconds before midnight seven days back, and the s format
            // drops the fraction, so that notice is stored as 23:59:59 of the day before; notice 0
            // gets HTML and Checked, the others Texto and Unchecked.
            string datos = Path.GetTempFileName();
            // Notices of today, of seven days ago at midnight and of one second earlier.
            File.WriteAllText(datos, "<datos><cuenta>ana c1</cuenta>" + string.Concat(new[] { 0, -7, -7.00001 }.Select((dias, i) =>
                $"<notificacion IDTabla='{i}' TextoEMail='T' FechaEMail='{DateTime.Today.AddDays(dias):s}' EmailFormato='{(i > 0 ? "Texto" : "HTML")}' PermiteRespuesta='{(i > 0 ? "Unchecked" : "Checked")}'/>")) + "</datos>");
            servidor = new clsServidor(url, datos);
            App.DB.DeleteAll<clsConfiguracion.tbConfiguracion>();
            App.DB.Insert(new clsConfiguracion.tbConfiguracion { URLServicio = url, UsuarioNotif = "ana", ClaveNotif = "c1" });
        }

        static IVisualElementRenderer Mostrar(VisualElement elemento) => Platform.CreateRendererWithContext(elemento, actividad);

        [Fact]
        public void IniciarCreaLaAppConSuBaseDeDatos()
        {
            Assert.IsType<App>(Xamarin.Forms.Application.Current);
            Assert.Equal(url, App.DB.Configuracion.First().URLServicio);
        }

        [Fact]
        public async Task RefreshDataAsyncTraeLosUltimosSieteDias()
        {
            var notificaciones = await DependencyService.Get<ISoapService>().RefreshDataAsync();
            // Notice 0 appears with format 1 and True, notice 1 with 0 and False, and notice 2 is
            // absent, so the date the app sends lies after 23:59:59 eight days back and no later
            // than midnight seven days back.
            Assert.Equal($"0 T {DateTime.Today:s} 1 True Bold False False|1 T {DateTime.Today.AddDays(-7):s} 0 False Bold False False",
                string.Join("|", notificaciones.Select(n => $"{n.IDTablaWS} {n.Detalle} {n.Fecha:s} {n.EmailFormato} {n.PermiteRespuesta} {n.TipoFuente} {n.Leido} {n.Eliminado}")));

            // A wrong key makes the server answer with a SOAP fault, which RefreshDataAsync must
            // turn into an empty result; the key stays changed for any later test.
            App.DB.Execute("UPDATE tbConfiguracion SET ClaveNotif = ?", "otra");
            Assert.Empty(await DependencyService.Get<ISoapService>().RefreshDataAsync());
        }

        [Fact]
        public async Task LogInRegistraElDispositivo()
        {
            string idJugador = null;
            OneSignal.Current.IdsAvailable((id, token) => idJugador = id);
            Assert.False((await DependencyService.Get<ISoapService>().LogIn("ana", "c1")).Error);
            // The server joins the session fields after Autenticacion with spaces, so this checks
            // that device ID, app token and description came from the serial, the player ID and
            // the model.
            Assert.Contains($"{Build.Serial} {idJugador} {Build.Model}", servidor.Dispositivos);

            var mensaje = await DependencyService.Get<ISoapService>().LogIn("ana", "mala");
            Assert.True(mensaje.Error);
            Assert.Contains("Usuario o clave incorrectos", mensaje.Mensaje);
        }

        [Fact]
        public void DescargaCompletaAbreElArchivoSiHayVisor()
        {
            var descargas = (DownloadManager)actividad.GetSystemService(Context.DownloadService);
            // IDs 1 and 2 are the two rows just added: 1 is a PDF that the installed viewer opens,
            // 2 is a zip that no package opens, so StartActivity throws, and 100 matches no row.
            foreach (long id in new[] { descargas.AddCompletedDownload("a", "", false, "application/pdf", "/sdcard/a", 1, false), descargas.AddCompletedDownload("b", "", false, "application/zip", "/b", 1, false), 100 })
                new MyBroadcastReceiver().OnReceive(Android.App.Application.Context, new Intent(DownloadManager.ActionDownloadComplete).PutExtra(DownloadManager.ExtraDownloadId, id));

            Intent abierta = Context.Iniciadas.Single();
            Assert.Equal((Intent.ActionView, "content://com.bravavia.droid.provider/sdcard/a", "application/pdf", ActivityFlags.GrantReadUriPermission | ActivityFlags.NewTask),
                (abierta.Action, abierta.Data.ToString(), abierta.Type, abierta.Flags));
            Assert.Equal("No se pudo abrir el archivo", Toast.Mostrados.Single());
        }

        [Fact]
        public void IsAppInstalledSoloParaLosInstalados()
        {
            var instalada = DependencyService.Get<IEstaInstalada>();
            // Lanzador installs the manifest's package, com.bravavia.droid; for com.otra
            // GetPackageInfo throws, and IsAppInstalled must answer false.
            Assert.Equal((true, false), (instalada.IsAppInstalled("com.bravavia.droid"), instalada.IsAppInstalled("com.otra")));
        }

        [Fact]
        public void PlayMp3FileTocaElBeep()
        {
            Assert.True(DependencyService.Get<IAudio>().PlayMp3File("beep"));
            Assert.Equal((Resource.Raw.beep, true), (MediaPlayer.Ultimo.Recurso, MediaPlayer.Ultimo.IsPlaying));
        }

        [Fact]
        public void SetBadgePoneLaCantidad()
        {
            DependencyService.Get<IBadge>().SetBadge(4);
            Assert.Equal(4, ShortcutBadger.Cantidad);
        }

        [Fact]
        public void CloseApplicationTerminaLaActividad()
        {
            long antes = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Assert.InRange(DependencyService.Get<ICloseApplication>().Intervalo(), antes, antes + 1000);
            DependencyService.Get<ICloseApplication>().closeApplication();
            Assert.True(actividad.IsFinishing);
        }

        [Fact]
        public void CerrarSesionBorraLasCookies()
        {
            CookieManager.Instance.SetCookie("https://a", "sesion=1");
            DependencyService.Get<ISesion>().CerrarSesion();
            Assert.False(CookieManager.Instance.HasCookies);
        }

        [Fact]
        public void GradientButtonPintaElDegradadoYSeAtenuaAlTocarlo()
        {
            var boton = (ButtonRenderer)Mostrar(new GradientButton { StartColor = Color.Red, EndColor = Color.Blue, CornerRadius = 2 });
            var fondo = (GradientDrawable)boton.Control.Background;
            boton.Control.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down));
            int alfa = fondo.Alpha;
            boton.Control.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up));
            // CornerRadius 2 is expected on the drawable as 20, and the alpha read between the
            // touches checks that Down dims it to 200 and Up restores 255.
            Assert.Equal($"LeftRight 20 {rojoAzul} 200 255", $"{fondo.GetOrientation()} {fondo.CornerRadius} {string.Join(" ", fondo.GetColors())} {alfa} {fondo.Alpha}");
        }

        [Fact]
        public void GradientFramePintaElDegradadoADoLargoDeSuAltura()
        {
            var marco = (GradientFrameRenderer)Mostrar(new GradientFrame { StartColor = Color.Red, EndColor = Color.Blue, GradientOrientation = GradientFrame.GradientOrientationStates.Vertical });
            marco.Layout(0, 0, 300, 100);
            var lienzo = new Canvas();
            marco.Draw(lienzo);
            var degradado = (LinearGradient)lienzo.Pintados.Single().Shader;
            // Layout 0,0,300,100 gives Height 100, so the vertical gradient must run from (0,0) to
            // (0,100) with mirror tiling.
            Assert.Equal($"0 0 0 100 {rojoAzul} Mirror", $"{string.Join(" ", degradado.Puntos)} {degradado.Colores[0].ToArgb()} {degradado.Colores[1].ToArgb()} {degradado.Mosaico}");
        }

        [Fact]
        public void EntryQuedaSinFondoMargenesNiRelleno()
        {
            var entrada = Assert.IsType<CustomEntryRenderer>(Mostrar(new Entry()));
            Assert.Null(entrada.Control.Background);
            // Twelve zeros: the four margins and four paddings of the EditText, which starts with
            // 12 on each side, then the renderer's own four paddings.
            Assert.Equal(new int[12], ((ViewGroup.MarginLayoutParams)entrada.Control.LayoutParameters).Margenes.Concat(entrada.Control.Relleno).Concat(entrada.Relleno));
        }

        [Fact]
        public void ContentPageUsaContentPageRenderer() =>
            Assert.Equal("alvaLor.ContentPageRenderer", Mostrar(new ContentPage()).GetType().FullName);
    }
}
