/*
 * Level map page. On enable it scrolls the map to the player's current level, marks that level
 * selected and shows the Boss Battle button from level 12. It also holds the free-gold video
 * button and entry buttons for other modes. Clicking a level sets the play mode and selected level
 * on GamePlayState, then starts the game through the select mark's callback. The visibility of the
 * free-gold button is driven both by the countdown's callbacks and by ad availability events,
 * registered in Start and removed in OnDestroy. CreateDots lays dots along a DOTween path and
 * hands them to the level items.
 */
using System.Collections.Generic;
using DG.Tweening;
using Sydelio.Common;
using Sydelio.Common.AdsEvent;
using UnityEngine;
using UnityEngine.UI;
using Sydelio;
using System;
using System.Linq;

public class SelectLevelPage : PageBase
{
    /// <summary>
    /// Set in Awake, so the last page to wake is the one referenced.
    /// </summary>
    public static SelectLevelPage Instance;

    [Header("Make map")] [SerializeField] private RectTransform _group;
    [SerializeField] private GameObject _levelItemPrefab;
    [SerializeField] private GameObject _dotPrefab;
    [SerializeField] private DOTweenPath _levelPath;
    public List<LevelItemUI> Levels;
    [SerializeField] private Transform _scroll;
    
    [Header("SELECT")]
    [SerializeField] private RectTransform _selectRect;
    [SerializeField] private LevelSelectMark _levelSelectMark;
    [SerializeField] private Sprite _normalLevelSprite;
    [SerializeField] private Sprite _bossLevelSprite;

    [Header("FREE VIDEO")]
    [SerializeField] private GameObject ButtonVideo;
    [SerializeField] private Text _numberFree;
    private LocalCountDownForCurrency _counter;
    private int _currentGoldAdd;

    [Header("Halloween")]
    [SerializeField] private ButtonAnimation _btaHalloween;
    [Header("BossBattle")] 
    [SerializeField] private ButtonAnimation _btaBossBattle;
    
    /// <summary>
    /// Players above this level, that is at 12 and up, see the Boss Battle button.
    /// </summary>
    private int _levelUnlockBB = 11;
    [Header("Endless")]
    [SerializeField] private ButtonAnimation _btaEndless;

    [SerializeField] private ButtonAnimation _btaDailyChallenge; 

    public override void Awake()
    {
        Instance = this;
        base.Awake();
        _scroll.eulerAngles = new Vector3(38, 0, 0);
        // Replaces the default back handler so the back button goes through the lock-checked
        // override below.
        _btnBack.onClick.RemoveAllListeners();
        _btnBack.onClick.AddListener(HideToBackToPrePage);
        _btaHalloween.onClick.AddListener(ButtonHalloweenClicked);
        _btaBossBattle.onClick.AddListener(ButtonBossBattleClicked);
        _btaEndless.onClick.AddListener(ButtonEndlessClicked);
        _btaDailyChallenge.onClick.AddListener(ButtonDailyChallengeClicked);
    }

    private void OnEnable()
    {
        var curentLevel = MonoService<GameData>.Instance.PlayerInfo.CurrentLevel;
        // The current level is clamped to the last item, so a player past the end still sees the
        // final level. Moving the group to -levelY + 200 puts that item at y 200 in the group's
        // parent when the group is unscaled; e.g. levelY 1500 moves the group to -1300.
        float levelY = Levels[curentLevel < Levels.Count ? curentLevel : Levels.Count - 1].transform.localPosition.y;
        _group.transform.localPosition = new Vector2(0, -levelY + 200);

        SetSelect(Levels[curentLevel >= Levels.Count ? Levels.Count - 1 : curentLevel], null);


        // The return value is not used here; only the button's visibility matters.
        OpenBossBattleMode(curentLevel);
    }

    private bool OpenBossBattleMode(int currentPlayerLevel)
    {
        bool isOpen = currentPlayerLevel > _levelUnlockBB;
        _btaBossBattle.gameObject.SetActive(isOpen);
        return isOpen;
    }

    private void Start()
    {
        SetupButtonVideo();
    }

    private void OnDestroy()
    {
        Ads.UnRegisterOnRewardVideoChanged(OnRewardVideoChanged);
    }

    private void SetupButtonVideo()
    {
        _counter = MonoService<CountDownController>.Instance.CountDownFreeGold;
        _counter.SetAction(
            (b, i) =>
            {
                // Visible only when the countdown allows watching and its int argument is
                // positive.
                ButtonVideo.SetActive(b && i > 0);
            },
            (i) =>
            {
                _currentGoldAdd = i;
                _numberFree.text = "+" + _currentGoldAdd;
            });
        Ads.RegisterOnRewardVideoChanged(OnRewardVideoChanged);
    }

    public override void FinishAnim()
    {
        base.FinishAnim();
        CheckNewUnlock();

        // The PlayerPrefs flag makes the announcement one-time; it is set only when
        // ShowUpOpenBossBattle actually announces.
        if (PlayerPrefs.GetInt("ShowUpOpenBossBattle", 0) == 0)
        {
            ShowUpOpenBossBattle();
        }
    }

    private void ShowUpOpenBossBattle()
    {
        int currentPlayerLevel = MonoService<GameData>.Instance.PlayerInfo.CurrentLevel;
        // Announces only at exactly level 12. A player whose first visit here is at a higher level
        // never gets the flag set, so the check repeats on later visits without announcing.
        if (currentPlayerLevel == _levelUnlockBB + 1)
        {
            PlayerPrefs.SetInt("ShowUpOpenBossBattle", 1);
            UIManager.Instance.Announce.StartAnnounce("Congratulations!", "Boss Battle Mode Unlocked");
        }
    }

    private void CheckNewUnlock()
    {
        // Each unlocked ship and each unlocked drone gets its own announcement, ships first, using
        // the tuple items returned by GameData.
        var ships = MonoService<GameData>.Instance.CheckShipUnlock();
        foreach (var ship in ships)
        {
            UIManager.Instance.Announce.StartAnnounce(ship.Item1, "You have had unlock new ship", ship.Item2);
        }

        var drones = MonoService<GameData>.Instance.CheckDroneUnlock();
        foreach (var drone in drones)
        {
            UIManager.Instance.Announce.StartAnnounce(drone.Item1, "You have had unlock new drone", drone.Item2);
        }
    }

    private void OnRewardVideoChanged(OnRewardVideoChanged changed)
    {
        // Combines ad availability from the event with the countdown's permission.
        ButtonVideo.SetActive(changed.available && _counter.CanWatch);
    }

    public override void ShowPage()
    {
        base.ShowPage();
        // _counter is null until Start, so a ShowPage before then skips this block; the block is
        // also skipped when ads are disabled.
        if (_counter && Build.IsAdsEnable)
        {
            ButtonVideo.SetActive(_counter.CanWatch && Ads.HasRewardVideo());
            _currentGoldAdd = _counter.GetCurrent;
            _numberFree.text = "+" + _currentGoldAdd;
        }
    }

    public void LevelItemClicked(LevelItemUI levelItem)
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        Service<GamePlayState>.Instance.ModePlay = ModePlay.Normal;
        // The level index comes from the item's position among its siblings, so hierarchy order
        // defines level numbers.
        Service<GamePlayState>.Instance.CurrentLevelSelect = levelItem.transform.GetSiblingIndex();
        // Starting the game and hiding the top bar are deferred to the select mark, which receives
        // this callback.
        SetSelect(levelItem, () =>
        {
            HideToNextToNewPage();
            GameController.Instance.StartGame(-2, -2, -2);
            UIManager.Instance.TopBarController.gameObject.SetActive(false);
        });
    }

    private void ButtonEndlessClicked()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        Service<GamePlayState>.Instance.ModePlay = ModePlay.Endless;
        HideToNextToNewPage(); 
        UIManager.Instance.EndlessPage.ShowPage();
    }

    private void ButtonDailyChallengeClicked()
    {
        if (UIManager.IsLockClick)
            return;
        SoundController.Instance.RunClickSound();
        Service<GamePlayState>.Instance.ModePlay = ModePlay.Normal;
        HideToNextToNewPage(); 
        UIManager.Instance.DailyChallengePage.ShowPage();
    }

    public void ButtonBossBattleClicked()
    {
        SoundController.Instance.RunClickSound();
        HideToNextToNewPage();
        UIManager.Instance.BossBattlePage.ShowPage();
    }

    public void ButtonHalloweenClicked()
    {
        if (UIManager.IsLockClick)
            return;
        HideToNextToNewPage();
        UIManager.Instance.HalloweenPage.ShowPage();
    }

    public void ButtonInformationMode()
    {
    }

    public override void HideToBackToPrePage()
    {
        if (UIManager.IsLockClick)
            return;
        base.HideToBackToPrePage();
    }

    public void SetSelect(LevelItemUI levelItem, Action callBack)
    {
        if (_selectRect)
        {
            // The highlight is reparented to the item, centred on it and made the first child so
            // that it draws beneath the item's own graphics.
            _selectRect.SetParent(levelItem.GetComponent<RectTransform>());
            _selectRect.anchoredPosition = Vector2.zero;
            _selectRect.SetAsFirstSibling();
        }

        levelItem.SetMyState();
        // Every sixth level is a boss level: Level 5 gives 6 % 6 == 0, while Level 6 gives 7 % 6
        // == 1.
        if ((levelItem.Level + 1) % 6 == 0)
        {
            _levelSelectMark.SetSelectBossLevel(callBack);
        }
        else
        {
            _levelSelectMark.SetSelectNormalLevel(callBack);
        }
    }

    public void BtnAddFree()
    {
        // Needs the counter to be set, the countdown to allow a watch, and a reward video to be
        // ready.
        if (_counter && _counter.CanWatch && Ads.HasRewardVideo())
        {
            MonoService<GameData>.Instance.DontLoadAds();
            AdsModify.ShowRewardVideo("Watch_Coin_Select", () =>
                {
                    // _currentGoldAdd is read when the reward arrives, so a countdown update
                    // before then changes the amount granted.
                    MonoService<GameData>.Instance.PlayerInfo.AddGold(_currentGoldAdd);
                },
                () =>
                {
                    MonoService<CountDownController>.Instance.CountDownFreeGold.Cancel();
                });
            // The countdown starts right after the video is requested; the second callback cancels
            // it.
            _counter.StartCount();
        }
    }

    public void ClosePage()
    {
        HideToBackToPrePage();
    }

    private void CreateDots()
    {
        #region destroy all dots

        // Keeps only the container's first child; count caps the loop at the original number of
        // children.
        var dotsContainer = _dotPrefab.transform.parent;
        int count = dotsContainer.childCount;
        while (dotsContainer.childCount > 1 && count > 0)
        {
            DestroyImmediate(dotsContainer.GetChild(1).gameObject);
            count--;
        }

        foreach (var lv in Levels)
        {
            lv.Dots.Clear();
        }

        #endregion

        if (_levelPath.wps.Count > 0)
        {
            _levelPath.transform.position = _levelPath.wps[0];
        }
        var path = _levelPath.transform
            .DOPath(_levelPath.wps.ToArray(), 1f, PathType.Linear, PathMode.Full3D, 10);

        //Force init so we can get path length
        path.ForceInit();
        // About 1.8 dots per unit of path length; e.g. a length of 10 gives 18 dots, the prefab
        // plus 17 clones for i = 1..17.
        float targetLength = path.PathLength() * 1.8f;

        //Create dots
        var dots = new List<GameObject>() {_dotPrefab};
        for (int i = 1; i < targetLength; i++)
        {
            var dot = Instantiate(_dotPrefab);
            dot.transform.SetParent(dotsContainer);
            dot.transform.localScale = Vector3.one;
            dots.Add(dot);
        }

        // lvIndex walks the waypoint segments. When the fraction i / targetLength passes the
        // summed lengths of the first lvIndex waypoints minus wpLengths[1], relative to the whole
        // path, lvIndex rises by one, at most once per dot.
        int lvIndex = 1;
        var wpLengths = new List<float>();
        for (int i = 0; i < targetLength; i++)
        {
            wpLengths.Clear();
            for (int j = 0; j < lvIndex; j++)
            {
                wpLengths.Add(_levelPath.path.wpLengths[j]);
            }

            if (((wpLengths.Sum() - _levelPath.path.wpLengths[1]) / path.PathLength()) <
                (i / targetLength))
            {
                lvIndex++;
            }

            // Dots sit at evenly spaced fractions of the path and keep the page's z.
            var dotPos = path.PathGetPoint(i / targetLength);
            dots[i].transform.position = new Vector3(dotPos.x, dotPos.y, transform.position.z);
            // Dots placed while lvIndex is below 3 belong to no level; later ones go to
            // Levels[lvIndex - 3].
            if (lvIndex - 3 >= 0)
            {
                Levels[lvIndex - 3].Dots.Add(dots[i].GetComponent<Image>());
            }
        }

        // Dots within 0.4 world units of a level item are destroyed, both from that level's own
        // list and from the previous level's list, so no dot overlaps an item.
        float radius = 0.4f;
        for (int i = 0; i < Levels.Count; i++)
        {
            var lv = Levels[i];
            var nearDots = lv.Dots.FindAll(s =>
                Vector2.Distance(lv.transform.position, s.transform.position) <= radius);
            if (nearDots.Count > 0)
            {
                foreach (var item in nearDots)
                {
                    lv.Dots.Remove(item);
                    DestroyImmediate(item.gameObject);
                }
            }

            if (i > 0)
            {
                var previousNearDots = Levels[i - 1].Dots.FindAll(s =>
                    Vector2.Distance(lv.transform.position, s.transform.position) <= radius);
                if (previousNearDots.Count > 0)
                {
                    foreach (var item in previousNearDots)
                    {
                        Levels[i - 1].Dots.Remove(item);
                        DestroyImmediate(item.gameObject);
                    }
                }
            }
        }
    }
}
