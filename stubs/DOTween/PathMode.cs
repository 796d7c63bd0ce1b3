// Stand-in for DG.Tweening.PathMode: how a path tween with SetLookAt orients its target.
namespace DG.Tweening
{
    public enum PathMode
    {
        Ignore = 0,
        Full3D = 1,
        TopDown2D = 2
    }
}
