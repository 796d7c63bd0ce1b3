/*
 * Runs the home menu. On start it wires its buttons, sets the profile avatar and waits for remote
 * config before enabling the sale pack. Most handlers follow one pattern: ignore the click while
 * UIManager locks input, play the click sound, hide this page when moving to a full page, then
 * show the target page or popup. The back action closes the VIP popup or toggles the exit
 * confirmation. A sale pack is shown by moving it onto a dark overlay, and clicking the overlay
 * returns it to the right panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase;
using Firebase.Analytics;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class HomePage : PageBase
{
    public HomeMainPanel MainPanel;
    public VipPopup VipPopup;
    public ButtonAnimation _btaStartGame;
    public GameObject NotifiDaily;
    public GameObject NotifiSpin;
    public GameObject NotifiTreasure;
    public GameObject USButton;
    public GameObject ExitPanel;

    [SerializeField] 
    private ButtonAnimation _btaShipPage, 
                            _btaDronePage, 
                            _btaCardPage, 
                            _btaSetting, 
                            _btaDaily, 
                            _btaSpin, 
                            _btaProfile, 
                            _btaNewYear, 
                            _btaExitGame, 
                            _btaDontExitGame;

    
    [Header("Pack")]
    [Space(20)]
    [SerializeField]
    private ButtonAnimation _btaBlackPanel;
    [SerializeField]
    private PackController _packController;
    [SerializeField]
    private Transform _rightPanel;
    
    [Header("Vip")]
    [SerializeField]
    private ButtonAnimation _btaVip;
    /// <summary>
    /// Unlike most handlers, this opens settings without checking the click lock or playing a
    /// sound.
    /// </summary>
    private void ButtonSettingClicked()
    {
        UIManager.Instance.SettingPopup.ShowPage();
    }

    public override void ShowPage()
    {
        // Notices are refreshed and the page stack is cleared before the page is shown; the
        // treasure check runs after it.
        UIManager.Instance.CheckNoticeAllPage();
        UIManagerStatic.ClearCustome(UIManagerStatic.PageStack);
        UIManager.Instance.MissionPage.CheckNotice();
        UIManager.Instance.AchievementPage.CheckNotice();
        base.ShowPage();
        CheckBadBoxCountDone();
    }

    private void AssignActionToButton()
    {
        _btaShipPage.onClick.AddListener(OpenShipPage);
        _btaDronePage.onClick.AddListener(OpenDronePage);
        _btaCardPage.onClick.AddListener(OpenEquipmentPage);
        _btaSetting.onClick.AddListener(ButtonSettingClicked);
        _btaStartGame.onClick.AddListener(ButtonPlayClicked);
        _btaDaily.onClick.AddListener(ButtonDailyRewardClicked);
        _btaSpin.onClick.AddListener(ButtonSpinClicked);
        _btaProfile.onClick.AddListener(OpenProfilePage);
        _btaNewYear.onClick.AddListener(ButtonNewYearClicked);
        // ExitGame(true) quits the application; ExitGame(false) only closes the exit confirmation.
        _btaExitGame.onClick.AddListener(() => ExitGame(true));
        _btaDontExitGame.onClick.AddListener(() => ExitGame(false));
        _btaVip.onClick.AddListener(OpenVipPopup);
        
        // The New Year button's visibility is decided once, at Start, not each time the page
        // shows.
        ShowNewYear();
        
        // Clicking the dark overlay behind a shown pack closes it through TurnOffPack.
        _btaBlackPanel.onClick.AddListener(TurnOffPack);
    }

    private IEnumerator ShowOrNotPackSale()
    {
        // The condition is checked again every frame. If remote config never arrives or SaleTitle
        // stays negative, the pack controller stays inactive.
        yield return new WaitUntil(() => RemoteConfigExtra.RemoteFetched == true && RemoteConfigExtra.SaleTitle>=0);
        _packController.gameObject.SetActive(true);
    }
    
    private void ShowNewYear()
    {
        DateTime startShow = new DateTime(2019, 1, 31);
        DateTime endShow = new DateTime(2019, 2, 14);
        DateTime today = DateTime.Today;
        // Only the day of year is compared, so the 2019 bounds act as a yearly window from day 31
        // to day 45 (31 January to 14 February). Both days come before any leap day, so the window
        // is the same every year.
        _btaNewYear.gameObject.SetActive(today.DayOfYear >= startShow.DayOfYear && today.DayOfYear <= endShow.DayOfYear);
    }
    
    void Start()
    {
        AssignActionToButton();
        SetAvatar();
        StartCoroutine(ShowOrNotPackSale());
    }
    
    void OnRewardVideoChanged(Sydelio.Common.AdsEvent.OnRewardVideoChanged changed)
    {
        Debug.Log("Has data from server !!! is has video? " + changed.available);

    }

    void ButtonPlayClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        // The home page is hidden before level selection opens, the same order the other full-page
        // handlers use.
        HideToNextToNewPage();
        
        UIManager.Instance.SelectLevelPage.ShowPage();
    }

    public void ButtonShipClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
    }

    public void ButtonShopClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        // SetData on the Firebase config service runs before the coin shop opens, so the shop
        // opens with that data applied.
        MonoService<ConfigByFireBase>.Instance.SetData();
        UIManager.Instance.CoinShopPage.ShowPage();
    }

    public void ButtonSpinClicked()
    {
        if (UIManager.IsLockClick) return;
        HideToNextToNewPage();
        SoundController.Instance.RunClickSound();
        UIManager.Instance.SpinPage.ShowPage();
    }

    public void ButtonDailyRewardClicked()
    {
        if (UIManager.IsLockClick) return;
        // Daily reward, New Year and VIP open over the home page without hiding it.
        SoundController.Instance.RunClickSound();
        UIManager.Instance.DailyRewardPage.ShowPage();
    }

    public void ButtonNewYearClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.GiveAwayPopup.ShowNewYearPopup();
    }
    
    public void ButtonMissionClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.MissionPage.ShowPage();
    }

    public void ButtonAchivementClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.AchievementPage.ShowPage();
    }

    public void ButtonLPClicked()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.LPPage.ShowPage();
    }

    public void OpenPackage()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        // The package, first-buy and US handlers differ only in the index they pass to
        // ButtonOpenFromStart.
        UIManager.Instance.SpecialPage.ButtonOpenFromStart(0);
    }

    public void OpenFirstBuy()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.SpecialPage.ButtonOpenFromStart(2);
    }

    public void OpenUSBuy()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.SpecialPage.ButtonOpenFromStart(3);
    }
    public void OpenPremium() {
    }
    
    public void OpenShop(bool isShip)
    {
    }
    
    public void OpenTreasure()
    {
        if (UIManager.IsLockClick) return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.TreasurePage.ShowPage();

    }
    
    public void OpenEquipmentPage()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        // The tab is chosen before ShowPage, so the equipment page opens on cards; the ship and
        // drone handlers pass their own tab.
        UIManager.Instance.EquipmentPage.ButtonChangeTab(EquipmentType.Card);
        HideToNextToNewPage();
        UIManager.Instance.EquipmentPage.ShowPage();
    }

    public void OpenShipPage()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.EquipmentPage.ButtonChangeTab(EquipmentType.Ship);
        HideToNextToNewPage();
        UIManager.Instance.EquipmentPage.ShowPage();
    }
    public void OpenDronePage()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        UIManager.Instance.EquipmentPage.ButtonChangeTab(EquipmentType.Drone);
        HideToNextToNewPage();
        UIManager.Instance.EquipmentPage.ShowPage();
    }
    
    
    public override void HideToBackToPrePage()
    {
        // Back is ignored during a tutorial or while clicks are locked. When no tutorial
        // controller exists, the tutorial test is skipped.
        if ((TutorialController.Instance && TutorialController.Instance.IsInTutorial)||UIManager.IsLockClick)
        {
            return;
        }

        // An open VIP popup is closed first; otherwise each back press toggles the exit
        // confirmation on or off.
        if (VipPopup.gameObject.activeInHierarchy)
        {
            VipPopup.gameObject.SetActive(false);
        }
        else
        {
            ExitPanel.SetActive(!ExitPanel.activeInHierarchy);
        }
    }

    private void ExitGame(bool state)
    {
        if(state)
        {
            // Application.Quit has no effect inside the Unity editor.
            Application.Quit();
        }
        else
        {
            ExitPanel.gameObject.SetActive(false);
        }
    }
    public void ButtonExit()
    {
        Application.Quit();
    }
    
    
    void CheckBadBoxCountDone()
    {
        // Hands the shared box countdown to the treasure page. This method only ever shows the
        // notification and never hides it.
        UIManager.Instance.TreasurePage.CountDownBox = MonoService<CountDownController>.Instance.CountDownBox;
        if (UIManager.Instance.TreasurePage.CountDownBox.Done)
            NotifiTreasure.SetActive(true);
    }

    private void OpenProfilePage()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        HideToNextToNewPage();
        UIManager.Instance.ProfilePage.ShowPage();
    }

    private void OpenVipPopup()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        VipPopup.ShowBuyPopup();
    }

    public void SetAvatar()
    {
        // AvatarID is used directly as an index into the avatar list.
        _btaProfile.GetComponent<Image>().sprite = MonoService<GameData>.Instance.AvatarData
            .AvatarInfor[MonoService<GameData>.Instance.PlayerInfo.PlayerProfile.AvatarID].AvatarIcon;
    }

    public void ShowPack(Transform pack)
    {
        _btaBlackPanel.gameObject.SetActive(true);
        // The pack is moved under the overlay so that it is shown and hidden together with it.
        pack.SetParent(_btaBlackPanel.transform);
    }

    public void TurnOffPack()
    {
        _btaBlackPanel.gameObject.SetActive(false);
        // Moves the pack controller back to the right panel, undoing ShowPack's reparenting when
        // the shown pack is this controller.
        _packController.transform.SetParent(_rightPanel);
        _packController.TurnOffSale();
    }

    public void CheckShowSale()
    {
        _packController.CheckShowSale(false);
    }
}
