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
            // Each call releases the previous player and plays the bundled beep resource anew.
            _mediaPlayer?.Release();
            _mediaPlayer = MediaPlayer.Create(Android.App.Application.Context, Resource.Raw.beep);
            _mediaPlayer.Start();

            return true;
        }
    }
}
