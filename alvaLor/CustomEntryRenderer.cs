/*
 * Renders every Xamarin.Forms Entry on Android as a bare native text field, with no background,
 * margins or padding.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(alvaLor.CustomEntryRenderer))]

namespace alvaLor
{
    public class CustomEntryRenderer : EntryRenderer
    {
        public CustomEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attachment, when there is no previous element; clearing the
            // background removes the native underline, and zero margin and padding are applied to
            // both the renderer and the native control.
            if (e.OldElement == null)
            {
                Control.Background = null;

                ViewGroup.MarginLayoutParams marginparams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                marginparams.SetMargins(0, 0, 0, 0);
                LayoutParameters = marginparams;
                Control.LayoutParameters = marginparams;

                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }

        }
    }
}
