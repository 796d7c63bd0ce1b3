/*
 * Asset holding enemy, boss and rock prefabs. Editor context menu commands fill the lists, and
 * GetEnemyById and GetBossById read them by list position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "EnemiesSampleData", menuName = "Datas/EnemiesSampleData")]
public class EnemiesSampleData : ScriptableObject {
	public List<GameObject> Enemies;
	public List<GameObject> Bosses;
	public List<GameObject> Rocks;

	[ContextMenu("Load enemies")]
	private void LoadEnemies() {
		Enemies.Clear();
		// Loads Enemy1 to Enemy46 in order, so position 0 holds Enemy1; a name with no prefab adds
		// a null entry.
		for (int i = 0; i < 46; i++) {
			Enemies.Add(Resources.Load<GameObject>("Prefabs/Enemies/Enemy" + (i + 1)));
		}
	}

	[ContextMenu("Load boses")]
	private void LoadBosses() {
		Bosses.Clear();
		// Replaces the list with every prefab under Prefabs/Bosses, in the order Resources.LoadAll
		// returns them.
		Bosses =  Resources.LoadAll<GameObject>("Prefabs/Bosses").ToList();
	}

	public GameObject GetEnemyById(int id){
		return Enemies[id];
	}
	
	public GameObject GetBossById(int id){
		return Bosses[id];
	}
}
