using UnityEngine;

/// <summary>
/// The menu canvas: holds every page, the shared click lock and the page notices.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    /// <summary>
    /// Set while a transition runs; button handlers return early while it is set.
    /// </summary>
    public static bool IsLockClick;

    [Header("Pages")]
    public HomePage HomePage;
    public SelectLevelPage SelectLevelPage;
    public StartPage StartPage;
    public GamePage GamePage;
    public MissionPage MissionPage;
    public AchievementPage AchievementPage;
    public BlackMarketPage BlackMarketPage;
    public StoragePage StoragePage;
    public CoinShopPage CoinShopPage;
    public EquipmentPage EquipmentPage;
    public ProfilePage ProfilePage;
    public SpinPage SpinPage;
    public DailyRewardPage DailyRewardPage;
    public TreasurePage TreasurePage;
    public DailyChallengePage DailyChallengePage;
    public BossBattlePage BossBattlePage;
    public EndlessPage EndlessPage;
    public HalloweenPage HalloweenPage;
    public SpecialPage SpecialPage;
    public LPPage LPPage;

    [Header("Popups")]
    public SettingPopup SettingPopup;
    public PackPopup PackPopup;
    public GiveAwayPopup GiveAwayPopup;
    public PopupAnnounce Announce;

    [Header("Bars")]
    public TopBarController TopBarController;
    public BottomBarController BottomControler;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        HomePage.ShowPage();
    }

    /// <summary>
    /// The home badge of the bottom bar is on while any notice of the home page is on.
    /// </summary>
    public void CheckNoticeAllPage()
    {
        bool homeNotice = HomePage.NotifiDaily.activeSelf || HomePage.NotifiSpin.activeSelf || HomePage.NotifiTreasure.activeSelf;
        BottomControler.ShowNotiInBottombar(KindOfNotiBottomBar.Home, homeNotice);
    }
}
