/*
 * Marked serializable but declares no fields, so it holds no saved data.
 */
using System;

[Serializable]
public class CombatDiff
{
}
