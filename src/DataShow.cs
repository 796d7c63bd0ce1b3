/*
 * Keeps one text label in step with the player's fuel, gold or gem count, picked by the serialized
 * type. On enable it subscribes to the matching change event and writes the current value at once.
 * On disable it drops the subscriptions. Fuel shows as current/maximum, and gold and gems tween to
 * the new number. VIP players see an infinite fuel mark with the countdown hidden.
 */
using DG.Tweening;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

public class DataShow : MonoBehaviour
{
    [SerializeField] 
    private DataType _type;
    public Text TextShow;
    public GameObject CountDown;
    private void Reset()
    {
        TextShow = GetComponentInChildren<Text>();
    }
    private void OnEnable()
    {
        switch (_type)
        {
            case DataType.Fuel:
                if (MonoService<GameData>.Instance.PlayerInfo.PlayerProfile.IsVip)
                {
                    TextShow.text = "∞";
                    CountDown.SetActive(false);
                }
                else
                {
                    GameEvent.OnFuelChanged += SetData;
                    SetData(MonoService<GameData>.Instance.PlayerInfo.Fuel, PlayerInfo.MaximumFuel);
                }

                break;
            case DataType.Coin:
                // C# picks the SetData overload whose parameters match each event's delegate type.
                GameEvent.OnGoldChanged += SetData;
                SetData(MonoService<GameData>.Instance.PlayerInfo.Gold);
                break;
            case DataType.Gem:
                GameEvent.OnGemChanged += SetData;
                SetData(MonoService<GameData>.Instance.PlayerInfo.Gem);
                break;
        }
    }
    private void OnDisable()
    {
        // All three handlers are removed whatever the type, which is harmless: removing a delegate
        // that was never added leaves an event unchanged.
        GameEvent.OnFuelChanged -= SetData;
        GameEvent.OnGoldChanged -= SetData;
        GameEvent.OnGemChanged -= SetData;
    }
    private void SetData(int data)
    {
        // DOTween scrambles numeric characters for half a second with linear easing before it
        // settles on the new value.
        TextShow.DOText(data.ToString(), 0.5f, false, ScrambleMode.Numerals).SetEase(Ease.Linear);
    }
    private void SetData(int data,int maxData)
    {
        TextShow.text = data + "/" + maxData;
    }
    /// <summary>
    /// Does the same as the non-VIP fuel branch of OnEnable, and leaves the CountDown object's
    /// active state alone.
    /// </summary>
    public void SetTxtFuel()
    {
        GameEvent.OnFuelChanged += SetData;
        SetData(MonoService<GameData>.Instance.PlayerInfo.Fuel, PlayerInfo.MaximumFuel);
    }
}
