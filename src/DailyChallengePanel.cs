/*
 * Shows one daily challenge slot chosen by _id, which indexes both DailyChallengeSaver.DailyInfor
 * and DailyChallengeData.LsChallenge. Start first decides whether the slot is playable, then fills
 * in the name, reward and completion state. A finished slot hides its play controls and shows the
 * complete icon instead. Clicking play selects the matching level and hands it to the level item
 * flow.
 */
using Sydelio;
using UnityEngine;
using UnityEngine.UI;

public class DailyChallengePanel : MonoBehaviour
{
    [SerializeField] private int _id;
    [SerializeField] private LevelItemUI _lvl;
    [SerializeField] private bool _canPlay;
    [Header("Icon")]
    [SerializeField] private Transform _icon;
    [SerializeField] private Text _txtName;
    [SerializeField] private GameObject _conpleteIcon;
    
    [Header("Play")]
    [SerializeField] private GameObject _playSet;
    [SerializeField] private Text _txtRewardNum;
    [SerializeField] private ButtonAnimation _btnPlay;

    [ContextMenu("Init")]
    private void Init()
    {
        _icon = transform.Find("ChallengeIcon").transform;
        _txtName = _icon.transform.Find("txtName").GetComponent<Text>();
        _conpleteIcon = _icon.transform.Find("CompleteIcon").gameObject;
        _txtRewardNum = transform.Find("PlaySet/RewardIcon/Text").GetComponent<Text>();
        _btnPlay = transform.Find("PlaySet/btnPlay").GetComponent<ButtonAnimation>();
        _playSet = transform.Find("PlaySet").gameObject;
    }

    void Start ()
    {
        // Must run before SetInfor, which reads _canPlay to decide whether to hook up the play
        // button.
        CheckCanPlay();
        SetInfor();
    }

    void SetInfor()
    {
        DailyChallengeInfor dailyInfor = GameData.Instance.DailyChallengeSaver.DailyInfor[_id];
        _txtName.text = string.Format("Level {0}", dailyInfor.Lvl);
        
        if (dailyInfor.IsDone)
        {
            _playSet.SetActive(false);
            // Centers the icon horizontally, keeping its current y, once the play set is hidden.
            _icon.transform.localPosition = new Vector2(0, _icon.transform.localPosition.y);
            _txtName.gameObject.SetActive(false);
            _conpleteIcon.SetActive(true);
        }
        else
        {
            _conpleteIcon.SetActive(false);
            _txtRewardNum.text = GameData.Instance.DailyChallengeData.LsChallenge[_id].Reward.ToString();
            
            if (_canPlay)
            {
                // A slot that can't be played gets no listener, so its deactive button does
                // nothing when pressed.
                _btnPlay.onClick.AddListener(OnPlayClick);
            }
        }
    }

    void OnPlayClick()
    {
        if (UIManager.IsLockClick) return;
        GamePlayState.Instance.IsTry = false;
        // Lvl counts from one while the selection index counts from zero: a slot at Lvl 5 selects
        // Levels[4].
        GamePlayState.Instance.CurrentLevelSelect = GameData.Instance.DailyChallengeSaver.DailyInfor[_id].Lvl - 1;
        _lvl = UIManager.Instance.SelectLevelPage.Levels[GamePlayState.Instance.CurrentLevelSelect];
        UIManager.Instance.StartPage.ItemPage.LevelItemClicked(_lvl);
    }

    /// <summary>
    /// Check if can play add change color
    /// </summary>
    void CheckCanPlay()
    {
        // With CurrentLevel 4, curLvl is 5, so slots up to Lvl 5 are playable and Lvl 6 is not.
        int curLvl = GameData.Instance.PlayerInfo.CurrentLevel + 1;
        int playeLvl = GameData.Instance.DailyChallengeSaver.DailyInfor[_id].Lvl;
        var config = DataConfig.Instance;
        if (curLvl >= playeLvl)
        {
            _btnPlay.GetComponent<Image>().sprite = config.BtnActiveBlue;
            _btnPlay.GetComponentInChildren<Text>().color = config.BlueTxtColor;
            _canPlay = true;
        }
        else
        {
            _btnPlay.GetComponent<Image>().sprite = config.BtnDeactiveGray;
            _btnPlay.GetComponentInChildren<Text>().color = config.ColorLevelCantPlay;
            _canPlay = false;
        }
    }
}
