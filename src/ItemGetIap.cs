using System;
using UnityEngine;

/// <summary>
/// One item of a promotion pack.
/// </summary>
[Serializable]
public class ItemGetIap
{
    public Sprite ItemIcon;
    public TypeReward TypeReward;
    public int Number;
}
