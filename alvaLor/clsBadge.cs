/*
 * Shows the given count as a badge on the app's launcher icon through ShortcutBadger, registered
 * as IBadge.
 */
using ME.Leolin.Shortcutbadger;
using zalranexConsultasBase.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(alvaLor.clsBadge))]
namespace alvaLor
{
    class clsBadge : IBadge
    {
        public void SetBadge(int Cantidad)
        {
            ShortcutBadger.ApplyCount(Android.App.Application.Context, Cantidad);
        }
    }
}
