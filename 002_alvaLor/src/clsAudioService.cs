using Android.Media;
using bravaVia.Droid;
using zalranexConsultasBase.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(alvaLor.clsAudioService))]
namespace alvaLor
{
    public class clsAudioService : IAudio
    {
        private MediaPlayer _mediaPlayer;

        public clsAudioService() { }

        public bool PlayMp3File(string fileName)
        {
            // Each call creates a new player for the bundled beep resource and replaces the
            // previous reference.
            _mediaPlayer = MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.beep);
            _mediaPlayer.Start();

            return true;
        }
    }
}
