/*
 * Controls the home-page sale button and its four pack entries, which are the first four children.
 * CheckShowSale uses the remote SaleTitle to decide which entries to check and hides those whose
 * IAP the player already bought. It hides the whole controller when sales are off or no entry
 * stays active. Clicking the button reveals the entries and animates the layout spacing open in
 * Update, and TurnOffSale collapses them again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sydelio.Common;
using System.Linq;

public class PackController : MonoBehaviour
{
    [SerializeField]
    private ButtonAnimation _btnShowPack;
    [SerializeField]
    private VerticalLayoutGroup _layout;

    private Dictionary<PackType, GameObject> _dicPack;
    private bool _isShow;

    private void Awake()
    {
        AddDic();
    }

    private void Start()
    {
        _btnShowPack.onClick.AddListener(OnShowPackClick);
        CheckShowSale(false);
    }

    /// <summary>
    /// Child order must be Dark, Justice, Champion, Runner; the map is rebuilt only when it is
    /// missing or empty.
    /// </summary>
    private void AddDic()
    {
        if (_dicPack == null || _dicPack.Count == 0)
        {
            _dicPack = new Dictionary<PackType, GameObject>();
            _dicPack.Add(PackType.DarkPack, transform.GetChild(0).gameObject);
            _dicPack.Add(PackType.JusticePack, transform.GetChild(1).gameObject);
            _dicPack.Add(PackType.ChampionPack, transform.GetChild(2).gameObject);
            _dicPack.Add(PackType.Runner, transform.GetChild(3).gameObject);
        }
    }

    public void CheckShowSale(bool isNeedShowPack = true)
    {
        // A negative SaleTitle means there is no sale, so the controller hides itself.
        int indexSale = RemoteConfigExtra.SaleTitle;
        if (indexSale < 0)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            switch ((PackTitle)indexSale)
            {
                // BigSale rechecks only Champion and Runner; Dark and Justice keep their current
                // active state.
                case PackTitle.BigSale:
                    CheckBoughtPack(PackType.ChampionPack);
                    CheckBoughtPack(PackType.Runner);
                    break;
                case PackTitle.SpecialSale:
                case PackTitle.SuperSale:
                    CheckBoughtPack(PackType.ChampionPack);
                    CheckBoughtPack(PackType.Runner);
                    CheckBoughtPack(PackType.DarkPack);
                    CheckBoughtPack(PackType.JusticePack);
                    break;
            }

            // Uses activeInHierarchy, so an entry counts only while this object is active as well.
            if (!_dicPack.ToList().Exists(item => item.Value.activeInHierarchy))
            {
                gameObject.SetActive(false);
            }

            // Start passes false, so the entries begin hidden until the show button calls this
            // with true.
            if (!isNeedShowPack)
            {
                _dicPack.ToList().ForEach(item =>
                {
                    item.Value.SetActive(false);
                });
            }
        }
    }

    private void CheckBoughtPack(PackType type)
    {
        ShipSalePack data = MonoService<GameData>.Instance.PackData.ShipSalePacks[(int)type];
        // A pack counts as bought when its base IAP key is in BoughtIapPacks, which is the key
        // PackPopup records after a purchase.
        var boughtItem = MonoService<GameData>.Instance.PlayerInfo.BoughtIapPacks.Exists(item => string.Equals(item, data.IAP));
        _dicPack[type].gameObject.SetActive(!boughtItem);
    }

    private void OnShowPackClick()
    {
        _isShow = true;
        CheckShowSale();

        UIManager.Instance.HomePage.ShowPack(transform);

    }

    public void TurnOffSale()
    {
        _dicPack.ToList().ForEach(pack => pack.Value.SetActive(false));

        // Resetting the spacing lets the next show animate again from -160.
        _layout.spacing = -160f;
        _isShow = false;
    }

    private void Update()
    {
        // Spacing grows by 20 per frame: starting from -160 it reaches 40 after ten frames and
        // then stops.
        if (_isShow && _layout.spacing < 40f)
        {
            _layout.spacing += 20f;
        }
    }
}
