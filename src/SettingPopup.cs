/*
 * Settings popup. Start wires the restore-purchase, rate, remove-ads and close buttons, and the
 * popup also exposes data backup and restore through ServerController. The settings button's
 * saturation reflects GameData.IsRemoveAds: 0 when ads are removed, -1 otherwise. It is set on
 * each enable and again after a successful purchase.
 */
using Sydelio;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SettingPopup : PageBase
{
    public static string RemoveAdsIap = "com.galaxyattack.removeads";
    [SerializeField] private _2dxFX_ColorChange _settingButton; 
    [SerializeField] private ButtonAnimation _btnRestore; 
    [SerializeField] private ButtonAnimation _btnRate; 
    [SerializeField] private ButtonAnimation _btnRemoveAds; 
    [SerializeField] private ButtonAnimation _btnTap;

    private void OnEnable()
    {
        _settingButton._Saturation = GameData.IsRemoveAds ? 0 : -1;
    }

    private void Start()
    {
        _btnRestore.onClick.AddListener(ButtonRestorePurchaseClicked);
        _btnRate.onClick.AddListener(ButtonRateClicked);
        _btnRemoveAds.onClick.AddListener(ButtonRemoveAdsClicked);
        _btnTap.onClick.AddListener(ButtonCloseClicked);
    }

    public void ButtonAchievementClicked()
    {
    }

    public void ButtonLeaderBoardClicked()
    {
    }

    /// <summary>
    /// Backup and restore delegate to ServerController's save and load.
    /// </summary>
    public void BackupData()
    {
        ServerController.Instance.ButtonSave();
    }

    public void RestoreData()
    {
        ServerController.Instance.ButtonLoad();
    }
	
    public void ButtonRestorePurchaseClicked()
    {
        MonoService<UnityIap>.Instance.RestorePurchases();
    }
	
    public void ButtonRateClicked()
    {
        Application.OpenURL("market://details?id=YOUR_APP_ID");
    }

    public void ButtonLoginFacebookClicked()
    {
    }

    public void ButtonRemoveAdsClicked()
    {
        // No purchase is attempted once the static flag is set.
        if (GameData.IsRemoveAds) return;
        
        // The callback runs when the purchase completes. It marks ads as removed, tells the VIP
        // controller, and updates the button without waiting for the next enable.
        MonoService<UnityIap>.Instance.Buy(RemoveAdsIap,
            () =>
            {
                GameData.IsRemoveAds = true;
                MonoService<GameData>.Instance.VipController.BoughtRemoveAds();
                _settingButton._Saturation = 0;
            });
    }

    public void ButtonCloseClicked()
    {
        HideToBackToPrePage();
    }
}
