// Stand-in for UnityEngine.ParticleSystem: keeps whether it is playing and emits nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        // Like Unity's default (withChildren), Play and Stop also reach the particle systems of the children.
        public void Play()
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = true;
        }

        public void Stop()
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = false;
        }
    }
}
