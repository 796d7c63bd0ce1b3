/*
 * Groups treasure settings into three asset lists and declares the per-player PlayerTreasure
 * record, which holds a time and a count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TreasureData", menuName = "Datas/TreasureData")]
public class TreasureData : ScriptableObject
{
    public List<TreasureInfor> lsTreasureInfor = new List<TreasureInfor>();
    public List<CardRate> lsCardRate = new List<CardRate>();
    public List<TreasureTypeActive> lsCardActive = new List<TreasureTypeActive>();
}

[System.Serializable]
public class TreasureTypeActive
{
    public string name;
    /// <summary>
    /// Each new entry starts with five flags, all false.
    /// </summary>
    public bool[] arrActive = new bool[5];
}

[System.Serializable]
public class PlayerTreasure
{
    public int time;
    public int num;
}
