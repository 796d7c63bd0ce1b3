// Stand-in for DG.Tweening.Plugins.Options.PathOptions: the path mode, and the look-ahead that SetLookAt gives.
namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions
    {
        public PathMode mode;
        internal float lookAhead;
    }
}
