using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide play settings: the area bullets live in, the shared effect prefabs, and the saved
/// control sensitivity.
/// </summary>
public class GameConfig : MonoBehaviour
{
    private const string SensitiveKey = "Sensitive";

    public static GameConfig Instance;

    /// <summary>
    /// Half width and half height of the area outside which bullets and items are despawned.
    /// </summary>
    public float BulletMoveRangX = 3.5f;
    public float BulletMoveRangY = 6f;

    /// <summary>
    /// One entry per ship, in the order of the ships under the player.
    /// </summary>
    public GameObject[] PlayerBulletHitEffects;
    public GameObject[] PlayerFireEffects;
    public GameObject[] EnemyDieEffects;
    public GameObject GetCoinEffects;

    /// <summary>
    /// The player's move sensitivity (the slider runs from 1 to 2), kept across sessions.
    /// </summary>
    public static float Sensitive
    {
        get { return PlayerPrefs.GetFloat(SensitiveKey, 1f); }
        set { PlayerPrefs.SetFloat(SensitiveKey, value); }
    }

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Reuses the first hidden object of the list, or clones the prefab under parent and adds the
    /// clone to the list; the object returned is active.
    /// </summary>
    public T ItemPool<T>(T prefab, List<T> items, Transform parent) where T : Component
    {
        var item = items.Find(i => !i.gameObject.activeSelf);
        if (item == null)
        {
            item = Instantiate(prefab, parent);
            items.Add(item);
        }
        item.gameObject.SetActive(true);
        return item;
    }
}
