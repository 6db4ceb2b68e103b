/*
 * Answers whether an Android package is installed by asking the PackageManager for its info; a
 * NameNotFoundException means it is absent, and a successful lookup means it is present.
 */
using Xamarin.Forms;
using zalranexConsultasBase.Interfaces;
using Android.Content.PM;

[assembly: Dependency(typeof(alvaLor.clsAppInstalada))]
namespace alvaLor
{
    class clsAppInstalada : IEstaInstalada
    {
        /// <summary>
        /// Explicit implementation, reachable only through IEstaInstalada, which is how
        /// DependencyService callers use it.
        /// </summary>
        bool IEstaInstalada.IsAppInstalled(string packageName)
        {
            bool estaInstalada = false;

            try
            {
                Android.App.Application.Context.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Activities);
                estaInstalada = true;
            }
            catch (PackageManager.NameNotFoundException e)
            {
                estaInstalada = false;
            }

            return estaInstalada;
        }
    }
}
