/*
 * Avatar asset in which each entry pairs a mission type and an icon with a description and the
 * count that mission needs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AvatarData", menuName = "Datas/AvatarData")]
public class AvatarData : ScriptableObject
{
    public List<AvatarInfor> AvatarInfor;
}

[System.Serializable]
public class AvatarInfor
{
    public AvatarMissionType Type;
    public Sprite AvatarIcon;
    public string Description;
    public int NumberNeeded;
}
