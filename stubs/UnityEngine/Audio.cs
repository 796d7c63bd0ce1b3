// Stand-in for UnityEngine.AudioClip: a blank clip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        private AudioClip()
        {
        }
    }
}
