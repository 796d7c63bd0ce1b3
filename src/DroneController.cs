/*
 * Switches between the drone weapons found under this object. Awake gathers them, including
 * inactive ones, and hides them all. Game events then start the game, stop it or change the drone.
 * ChangeDrone hides the current weapon, loads the fire rate and damage for the new index from the
 * upgrade data and the aircraft's drone level, and starts it. An index outside the list makes
 * every lookup return null, so nothing fires.
 */
using Sydelio;
using Sydelio.Common;
using System.Collections.Generic;
using UnityEngine;

public class DroneController : MonoBehaviour
{
    private int currentDroneIndex = 0;
    private List<DroneAttack> droneAttacks;

    public int GetCurrentDroneIndex()
    {
        return currentDroneIndex;
    }

    public DroneAttack GetCurrentDroneAttack()
    {
        if (currentDroneIndex < 0 || currentDroneIndex > droneAttacks.Count - 1)
        {
            return null;
        }

        return droneAttacks[currentDroneIndex];
    }

    #region UnityEvent

    void Awake()
    {
        EventDispatcher.AddListener<GameEvent.OnStartAttack>(OnStartAttack, false);
        EventDispatcher.AddListener<GameEvent.OnStartGame>(OnStartGame, false);
        EventDispatcher.AddListener<GameEvent.OnStopGame>(OnStopGame, false);
        EventDispatcher.AddListener<GameEvent.OnChangeDrone>(OnChangeDroneEvent, false);
        // Passing true includes inactive children, which matters because drones are hidden by
        // deactivating them.
        droneAttacks = new List<DroneAttack>(transform.GetComponentsInChildren<DroneAttack>(true));
        foreach (var droneAttack in droneAttacks)
        {
            droneAttack.Hide();
        }
    }

    private void OnChangeDroneEvent(GameEvent.OnChangeDrone obj)
    {
        ChangeDrone(obj.droneId);
    }

    /// <summary>
    /// Each listener added in Awake is removed here with the same arguments, so the two lists must
    /// change together.
    /// </summary>
    private void OnDestroy()
    {
        EventDispatcher.RemoveListener<GameEvent.OnStartAttack>(OnStartAttack, false);
        EventDispatcher.RemoveListener<GameEvent.OnStartGame>(OnStartGame, false);
        EventDispatcher.RemoveListener<GameEvent.OnStopGame>(OnStopGame, false);
        EventDispatcher.RemoveListener<GameEvent.OnChangeDrone>(OnChangeDroneEvent, false);
    }

    private void OnStartAttack(GameEvent.OnStartAttack eventParam)
    {
    }

    private void OnStopGame(GameEvent.OnStopGame eventParam)
    {
        gameObject.SetActive(false);
    }

    private void OnStartGame(GameEvent.OnStartGame obj)
    {
        gameObject.SetActive(true);
        // A droneId of -2 means the index comes from GamePlayState.CurDroneIndex instead of the
        // event.
        ChangeDrone(obj.droneId == -2 ? Service<GamePlayState>.Instance.CurDroneIndex : obj.droneId);
    }

    #endregion
    
    public void StartAttack()
    {
        var droneAttack = GetCurrentDroneAttack();
        if (droneAttack != null)
        {
            droneAttack.StartAttack();
        }
    }
    public void StopAttack()
    {
        var droneAttack = GetCurrentDroneAttack();
        if (droneAttack != null)
        {
            GetCurrentDroneAttack().StopAttack();
        }
    }

    public void ChangeDrone(int droneIndex)
    {
        var droneAttack = GetCurrentDroneAttack();
        if (droneAttack != null)
        {
            droneAttack.Hide();
        }

        // The index is stored even when out of range. StartAttack and StopAttack then do nothing
        // until a valid index is set.
        currentDroneIndex = droneIndex;
        droneAttack = GetCurrentDroneAttack();
        if (droneAttack != null)
        {
            DroneUpgradeData droneUpgradeData = MonoService<GameData>.Instance.DronesUpgradeData.Drones[currentDroneIndex];
            // The aircraft's drone level is capped at the number of upgrade levels: level 5 with 3
            // levels gives lvl 3.
            var lvl = MonoService<GameData>.Instance.CurrentAircraftData.Drones[currentDroneIndex < 0 ? 0 : currentDroneIndex].Level > droneUpgradeData.Levels.Count ? droneUpgradeData.Levels.Count : MonoService<GameData>.Instance.CurrentAircraftData.Drones[currentDroneIndex].Level;
            // Level 1 reads Levels[0]. A lvl of 0 or below takes the fire rate from Levels[0] and
            // the damage from BulletDame instead.
            float fireRate = lvl <= 0 ? droneUpgradeData.Levels[0].FireRate : droneUpgradeData.Levels[lvl - 1].FireRate;
            float dam = lvl <= 0 ? droneUpgradeData.BulletDame : droneUpgradeData.Levels[lvl - 1].Dam;
            droneAttack.SetAttackData(fireRate, dam);
            droneAttack.StartAttack();
        }
    }
}
