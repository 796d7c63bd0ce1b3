// Stand-in for UnityEngine.Animator: records the state it is told to play and animates nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // The state last played: the stand-in's record for the host and tests, not Unity's API.
        public string currentState { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => currentState = stateName;
    }
}
