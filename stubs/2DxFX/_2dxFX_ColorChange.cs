// Stand-in for the 2DxFX colour-change effect: keeps its settings and draws nothing.
using UnityEngine;

public class _2dxFX_ColorChange : MonoBehaviour
{
    public float _Tolerance;
    public float _Saturation;
}
