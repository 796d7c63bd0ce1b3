/*
 * Asset listing per-enemy stats by name; new entries default to 100 Hp, 10 body and bullet damage,
 * and a score of 10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "EnemiesData", menuName = "Datas/EnemiesData")]
public class EnemiesData : ScriptableObject
{
	public List<EnemyData> Datas;
}

[Serializable]
public class EnemyData
{
	public string EnemyName;
	public bool CanAttack;
	public float Hp = 100;
	public float BodyDam = 10;
	public float BulletDam = 10;
	public int Score = 10;
}
