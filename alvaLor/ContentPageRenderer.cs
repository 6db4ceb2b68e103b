/*
 * Registers a plain PageRenderer subclass as the Android renderer for every ContentPage, adding no
 * behaviour of its own.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ContentPage), typeof(alvaLor.ContentPageRenderer))]

namespace alvaLor
{
    class ContentPageRenderer : PageRenderer
    {
        public ContentPageRenderer(Context context) : base(context)
        {
        }
    }
}
