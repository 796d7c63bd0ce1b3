// Stand-in for DG.Tweening.Core.TweenerCore: a Tweener with its plugin's options (plugOptions) and its end value.
namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public TPlugOptions plugOptions;
        internal T2 endValue;

        internal TweenerCore(object target, float duration) : base(target, duration)
        {
        }
    }
}
