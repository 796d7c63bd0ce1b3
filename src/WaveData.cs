/*
 * Serializable description of one wave. It covers the enemy grid, movement paths and easing,
 * attack timing, boss, rock and gift box settings, and warning positions. Enemies is a 7 by 7 grid
 * of slots, each naming a path id and an enemy id.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class WaveData {
	public WaveType WaveType;
	public bool HasPower;
	public bool NoDam;
	public float FireRate = 1;
	public float Hp = 1;
	public bool DestroyOnFinish;
	public IdleType IdleType;
	public Ease Ease;
	public ItemsWaveData Items = new ItemsWaveData();
	public bool IsTeam = true;
	public List<EnemyRowData> Enemies;
	public float TimeMove = 1;
	public List<PathInfor> Paths = new List<PathInfor>();
	public GiftBoxWaveData GiftBox = new GiftBoxWaveData();
	public int NumEnemyAttack;
	public float SpeedMoveAttack = 5;
	public float DistanceTimeAttack = 0.3f;
	public float LoopTimeAttack = 2;
	public BossHpsInfor Boss = new BossHpsInfor();
	public RockData Rock = new RockData();
	public CombatDiff CombatDiff;
	public bool UseWarning;
	public List<Vector3> WarningPositions;	
	public bool IsShow = true;

	/// <summary>
	/// Builds 7 rows of 7 slots, 49 in all, each with PathId 0 and EnemyId -1; CombatDiff is
	/// created here rather than inline.
	/// </summary>
	public WaveData() {
		Enemies = new List<EnemyRowData>();
		for (var i = 0; i < 7; i++) {
			var enemyRow = new EnemyRowData();
			for (var j = 0; j < 7; j++) {
				enemyRow.Rows.Add(new EnemyWaveData());
			}
			Enemies.Add(enemyRow);
		}
        CombatDiff = new CombatDiff();
    }
}

[Serializable]
public class EnemyRowData {
	public List<EnemyWaveData> Rows = new List<EnemyWaveData>();
}

[Serializable]
public class EnemyWaveData {
	public int PathId;
	public int EnemyId = -1;
}

[Serializable]
public class RockData {
	public Vector3 StartPosition;
	public Vector3 EndPosition;
	public int NumSmall;
	public int NumNormal;
	public int NumBig;
	public float Range = 3;
	public float Speed = 3;
	public float Duration = 5;
}
