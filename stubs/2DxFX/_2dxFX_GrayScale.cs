// Stand-in for the 2DxFX grey-scale effect: keeps its settings and draws nothing.
using UnityEngine;

public class _2dxFX_GrayScale : MonoBehaviour
{
    public float _EffectAmount;
}
