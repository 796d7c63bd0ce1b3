// Stand-in for UnityEngine.AudioSource: records the clip it last played and sounds nothing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        // The clip last played: the stand-in's record for the host and tests, not Unity's API.
        public AudioClip lastPlayed { get; private set; }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => lastPlayed = clip;
    }
}
