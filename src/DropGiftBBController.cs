/*
 * Spawns a burst of gift or currency pickups under this object, throws them upward with spin, then
 * flies each one to the player and destroys it on arrival. DropGift and DropCurrency each pick one
 * prefab, and SpawnGifts clones it count times into a shared list. A DoAnimation coroutine then
 * runs BurstGifts followed by PlayerAttactGift on that same list, splitting the total time between
 * the two phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class DropGiftBBController : MonoBehaviour
{
    [SerializeField]
    private GameObject _badGift;
    [SerializeField]
    private GameObject _normalGift;
    [SerializeField]
    private GameObject _goodGift;
    [SerializeField]
    private GameObject _coin;
    [SerializeField]
    private GameObject _gem;

    /// <summary>
    /// kindGIft values 1, 2 and 3 map to _badGift, _normalGift and _goodGift, and every pickup in
    /// one call uses that single prefab.
    /// </summary>
    public void DropGift(Transform player, int kindGIft, int giftCount, float giftSize, float gravityScale, float forceBurst, float timeDrop)
    {     
        var giftList = new List<Rigidbody2D>();
        GameObject giftType = null;
        switch (kindGIft)
        {
            case 1:
                giftType = _badGift;
                break;
            case 2: //normal
                giftType = _normalGift;
                break;
            case 3:
                giftType = _goodGift;
                break;
        }
        SpawnGifts(giftType, giftCount, giftSize, gravityScale, ref giftList);
        StartCoroutine(DoAnimation(player, giftList, forceBurst, timeDrop));
    }

    public void DropCurrency(Transform player, int gem, int coin, float currencySize, float gravityScale, float forceBurst, float timeDrop)
    {
        var giftList = new List<Rigidbody2D>();
        GameObject giftType = null;
        int giftCount;
        // Coins take priority: with coin 5 and gem 3, five coin pickups drop and the gems are
        // ignored. When both are zero or below, nothing spawns and no coroutine starts.
        if ((giftCount = coin) > 0)
        {
            giftType = _coin;
        }
        else if ((giftCount = gem) > 0)
        {
            giftType = _gem;
        }
        else 
        { 
            return; 
        }
        SpawnGifts(giftType, giftCount, currencySize, gravityScale, ref giftList);
        StartCoroutine(DoAnimation(player, giftList, forceBurst, timeDrop));
    }

    private void SpawnGifts(GameObject gift, int count, float giftSize, float gravityScale, ref List<Rigidbody2D> giftList)
    {
        for (int i = 0; i < count; i++)
        {
            var giftTmp = Instantiate(gift, transform);
            var gifRb = giftTmp.GetComponent<Rigidbody2D>();
            // Each clone gets a random factor of 0.8 to 1.3 on giftSize, so giftSize 1 yields
            // sizes from 0.8 to 1.3.
            gifRb.transform.localScale = Vector3.one * giftSize * Random.Range(0.8f, 1.3f);
            // Placing every clone at local zero makes the burst start from this controller's
            // position.
            gifRb.transform.localPosition = Vector3.zero;
            gifRb.GetComponent<Rigidbody2D>().gravityScale = gravityScale;
            giftList.Add(gifRb);
        }
    }

    private IEnumerator DoAnimation(Transform player, List<Rigidbody2D> giftList, float forceBurst, float time)
    {
        // The burst takes time / 1.6 and the flight to the player gets the rest; time 2 gives 1.25
        // s of burst and 0.75 s of flight.
        var time1 = time / 1.6f;
        yield return BurstGifts(giftList, forceBurst, time1);
        PlayerAttactGift(player, giftList, time - time1);
    }

    private IEnumerator BurstGifts(List<Rigidbody2D> giftList, float force, float time)
    {
        for (int i = 0; i < giftList.Count; i++)
        {
            // x lies in -1..1 and y in 2..3, scaled by 1..2, so every throw points upward with
            // some sideways spread.
            var forceDir = new Vector2(Random.Range(-1f, 1f), Random.Range(2f, 3f)) * Random.Range(1f, 2f);

            giftList[i].gameObject.SetActive(true);
            giftList[i].AddForce(forceDir * force);
            // Random.Range(1, 3) on ints returns 1 or 2, so the last factor is -1 or 1 and picks
            // the spin direction; the size of the turn lands between 504 and 936 degrees.
            var angle = 720 * Random.Range(0.7f, 1.3f) * (Random.Range(1, 3) * 2 - 3);
            giftList[i].DORotate(angle, time);
        }

        // Waits out the burst frame by frame. The loop runs until time drops below zero, so at
        // least one frame passes even when time is 0.
        while (time >= 0)
        {
            time -= Time.deltaTime;
            yield return null;
        }
    }

    private void PlayerAttactGift(Transform player, List<Rigidbody2D> gifts, float time)
    {
        for (int i = 0; i < gifts.Count; i++)
        {
            // Copy of i so each callback destroys its own gift rather than the loop's final index.
            var index = i;
            // The end point is the player's position at the moment the tween starts, so a player
            // who moves afterwards is not followed.
            gifts[i].transform.DOMove(player.position, time).SetEase(Ease.InOutSine).OnComplete(() => {
                Destroy(gifts[index].gameObject);
            });
        }
    }
}
