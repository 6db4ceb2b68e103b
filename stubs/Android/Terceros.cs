// Stand-ins for OneSignal (push notifications) and ShortcutBadger (launcher badges), not served here.
using System;
using Android.Content;
using Com.OneSignal.Abstractions;

namespace Com.OneSignal.Abstractions
{
    public delegate void IdsAvailableCallback(string playerID, string pushToken);
}

namespace Com.OneSignal
{
    public class OneSignal
    {
        readonly string idJugador = Guid.NewGuid().ToString();

        public static OneSignal Current { get; } = new OneSignal();

        public void IdsAvailable(IdsAvailableCallback callback) => callback(idJugador, null);
    }
}

namespace ME.Leolin.Shortcutbadger
{
    public static class ShortcutBadger
    {
        public static int Cantidad { get; private set; }

        /// <summary>
        /// Records the count and returns true for any launcher, where ShortcutBadger returns false
        /// when badges are unsupported.
        /// </summary>
        public static bool ApplyCount(Context context, int badgeCount)
        {
            Cantidad = badgeCount;
            return true;
        }
    }
}
