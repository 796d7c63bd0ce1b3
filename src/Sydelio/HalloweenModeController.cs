/*
 * Listens for the start-game and start-wave events. Starting a game resets the wave count and
 * fills halloweenItems with one zero for each entry of HalloweenData.itemInfor. A wave is counted
 * only in Halloween mode. KilledBoss places a pooled Halloween item at the boss and drops it.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio
{
    /// <summary>
    /// The Halloween run: counts the waves played (they set the item odds), keeps the count of each
    /// Halloween item collected, and drops a Halloween item where a boss is killed.
    /// </summary>
    public class HalloweenModeController : Singleton<HalloweenModeController>
    {
        public int waves;
        public List<int> halloweenItems = new List<int>();

        public override void OnAwake()
        {
            // Added in OnAwake and removed in OnDestroy with the same methods; equal delegates let
            // the removal find them.
            EventDispatcher.AddListener<GameEvent.OnStartGame>(OnStartGame);
            EventDispatcher.AddListener<GameEvent.OnStartWave>(OnStartWave);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            EventDispatcher.RemoveListener<GameEvent.OnStartGame>(OnStartGame);
            EventDispatcher.RemoveListener<GameEvent.OnStartWave>(OnStartWave);
        }

        private void OnStartGame(GameEvent.OnStartGame eventParam)
        {
            waves = 0;
            halloweenItems.Clear();
            // Needs GameData's Awake to have run before a game starts, since its Instance is null
            // until then.
            var itemCount = MonoService<GameData>.Instance.HalloweenData.itemInfor.Count;
            for (int i = 0; i < itemCount; i++)
            {
                halloweenItems.Add(0);
            }
        }

        private void OnStartWave(GameEvent.OnStartWave eventParam)
        {
            // The start-game reset runs in every mode, while waves are counted only here.
            if (Service<GamePlayState>.Instance.ModePlay == ModePlay.Halloween)
            {
                waves++;
            }
        }

        public void KilledBoss(EnemyBase boss)
        {
            var item = Singleton<ItemPool>.Instance.SpawnHalloweenItem();
            // The item is moved to the boss before its id is set and it is dropped.
            item.transform.position = boss.transform.position;
            item.SetItem((int)ItemID.HalloweenItem);
            item.GetComponent<HalloweenItem>().DropDirect();
        }
    }
}
