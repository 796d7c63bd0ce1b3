// Stand-in for DG.Tweening.TweenCallback and TweenCallback<T>: the callbacks that tweens call.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);
}
