/*
 * Android launcher activity: OnCreate initialises Xamarin.Forms with itself and the bundle, then
 * loads a new App, which needs Forms initialised first.
 */
using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using zalranexConsultasBase;

namespace alvaLor
{
    [Activity(MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
