/*
 * Declares the serializable class TreasureInfor, which has no members.
 */
using System;

[Serializable]
public class TreasureInfor
{
}
