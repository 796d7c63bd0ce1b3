// Stand-in for DG.Tweening.Ease: the eases the scripts name, with DOTween's numbers (they are also serialized fields).
namespace DG.Tweening
{
    public enum Ease
    {
        Unset = 0,
        Linear = 1,
        InOutSine = 4,
        OutQuad = 6,
        OutCubic = 9
    }
}
