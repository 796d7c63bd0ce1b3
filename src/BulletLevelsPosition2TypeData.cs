/*
 * Asset holding two lists of per-rank bullet level layouts, BulletLvlByRank and
 * BulletLvlByRank2Type, both of BulletLevelByRank.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BulletLevelsPosition2TypeData", menuName = "Datas/BulletLevelsPosition2TypeData")]
public class BulletLevelsPosition2TypeData : ScriptableObject
{
    public List<BulletLevelByRank> BulletLvlByRank;
    public List<BulletLevelByRank> BulletLvlByRank2Type;
}
