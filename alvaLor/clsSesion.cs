/*
 * Ends web sessions by removing every cookie held by the app-wide WebView CookieManager.
 */
using Xamarin.Forms;
using zalranexConsultasBase.Interfaces;
using Android.Webkit;

[assembly: Dependency(typeof(alvaLor.clsSesion))]
namespace alvaLor
{
    class clsSesion : ISesion
    {
        public void CerrarSesion()
        {
            CookieManager.Instance.RemoveAllCookie();
        }
    }
}
