using UnityEngine;

namespace Sydelio.Common
{
    /// <summary>
    /// Plays the game's sound effects, each at its own volume, through one audio source.
    /// </summary>
    public class SoundController : Singleton<SoundController>
    {
        public SoundInfor Click;
        public SoundInfor EatItem;
        [SerializeField] private AudioSource _effectSource;

        public void RunClickSound()
        {
            PlaySoundEffect(Click);
        }

        public static void PlaySoundEffect(SoundInfor sound)
        {
            Instance._effectSource.PlayOneShot(sound.Clip, sound.Volume);
        }
    }
}
