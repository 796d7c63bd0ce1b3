/*
 * Shows the fuel refill countdown. A coroutine waits for the countdown service and then hooks its
 * tick and state events. The label is visible and filled only while fuel is below the maximum.
 */
using System.Collections;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

public class FuelCountDownShow : MonoBehaviour
{
    public Text TimeShow;
    private void Start()
    {
        StartCoroutine(LoadData());
    }

    private IEnumerator LoadData()
    {
        // Polls every 0.05 seconds because the countdown service may not exist yet when this
        // object starts.
        while (!MonoService<CountDownController>.Instance)
            yield return Yielders.Get(0.05f);
      

        var countDown = MonoService<CountDownController>.Instance.CountDownFuel;
        countDown.OnTick += () =>
        {
            TimeShow.text = MonoService<GameData>.Instance.PlayerInfo.Fuel < PlayerInfo.MaximumFuel
                ? countDown.GetTime()
                : string.Empty;
        };
        countDown.OnStateChanged += () =>
        {
            TimeShow.gameObject.SetActive(MonoService<GameData>.Instance.PlayerInfo.Fuel < PlayerInfo.MaximumFuel);
            // A state change only sets visibility and clears the text; the next tick fills it in
            // again.
            TimeShow.text = string.Empty;
        };
        TimeShow.gameObject.SetActive(MonoService<GameData>.Instance.PlayerInfo.Fuel < PlayerInfo.MaximumFuel);
    }
}
