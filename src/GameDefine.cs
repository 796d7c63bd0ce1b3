using UnityEngine;

public static class GameDefine
{
    /// <summary>
    /// White with zero alpha, the start of a fade-in.
    /// </summary>
    public static readonly Color WhileTranparent = new Color(1f, 1f, 1f, 0f);
}
