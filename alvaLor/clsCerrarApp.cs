/*
 * Closes the app by finishing the activity held in Forms.Context; Intervalo returns the current
 * time in milliseconds since the Unix epoch.
 */
using Xamarin.Forms;
using zalranexConsultasBase.Interfaces;
using AndroidX;
using Android.App;
using Java.Lang;

[assembly: Dependency(typeof(alvaLor.clsCerrarApp))]
namespace alvaLor
{
    class clsCerrarApp : ICloseApplication
    {
        public void closeApplication()
        {
            var activity = (Activity)Forms.Context;
            activity.Finish();
        }

        public long Intervalo()
        {
            return JavaSystem.CurrentTimeMillis();
        }
    }
}
