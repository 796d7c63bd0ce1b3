// Stand-in for DG.Tweening.ScrambleMode: what fills the not yet written part of a DOText.
namespace DG.Tweening
{
    public enum ScrambleMode
    {
        None = 0,
        Numerals = 4
    }
}
