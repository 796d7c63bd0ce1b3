/*
 * Drives one level button on the level map. On each enable it paints the button as locked,
 * playable or passed by comparing its Level with the player's CurrentLevel. On click it marks
 * itself as the selected item in the parent CreateLockImg, writes the level into GamePlayState and
 * hands itself to the start page's item page. The _isStart flag makes the first enable always
 * paint. Later enables skip the repaint when the label's visibility already matches the state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sydelio;
using Sydelio.Common;
using Spine.Unity;

public class LevelItemUI : MonoBehaviour
{
    public int Level;
    public Text TxtLevel;

    [SerializeField]
    private Image Round;

    [SerializeField]
    private Image Key;

    public List<Image> Dots;
    public GameObject Lock;

    public GameObject Boss;

    public SkeletonGraphic[] Skeleton;

    ButtonAnimation _button;

    void Start()
    {
        // Keeps a reference that Reset already filled in the editor, and otherwise searches the
        // children once.
        _button = _button ?? GetComponentInChildren<ButtonAnimation>();
        if (_button)
        {
            _button.onClick.AddListener(SelectLevel);
        }
        if (Boss)
        {
            // eulerAngles is the world rotation, so this cancels any rotation inherited from
            // parents and keeps the boss marker upright.
            Boss.transform.eulerAngles = Vector3.zero;
        }
    }


    /// <summary>
    /// Unity editor callback that runs when the component is added or reset; it pre-fills the
    /// button reference.
    /// </summary>
    void Reset()
    {
        _button = GetComponentInChildren<ButtonAnimation>();
    }
    int _previousLevel;
    bool _isStart = true;

    void OnEnable()
    {
        // The colors come from DataConfig, so nothing is painted until it exists; _isStart then
        // stays true and the next enable still paints.
        if (!DataConfig.Instance)
            return;
        var colorCantPlay = DataConfig.Instance.ColorLevelCantPlay;
        // Example with CurrentLevel 5: Level 3 is passed and gets white dots, Level 5 is playable
        // but its dots keep the can't-play color, and Level 7 goes to the locked branch.
        if (MonoService<GameData>.Instance.PlayerInfo.CurrentLevel >= Level)
        {
            // After the first enable, skip repainting the current level when its label already
            // shows the unlocked state; a level passed since is repainted, so its dots turn white.
            if (TxtLevel.gameObject.activeInHierarchy && !_isStart && MonoService<GameData>.Instance.PlayerInfo.CurrentLevel == Level)
                return;
            TxtLevel.gameObject.SetActive(true);
            Lock.SetActive(false);
            Round.color = Color.white;
            Key.color = Color.white;
            if (Skeleton != null)
            {
                for (int i = 0; i < Skeleton.Length; i++)
                {
                    Skeleton[i].color = Color.white;
                }
            }
            if (MonoService<GameData>.Instance.PlayerInfo.CurrentLevel > Level)
            {
                for (int i = 0; i < Dots.Count; i++)
                {
                    Dots[i].color = Color.white;
                }
            }
            else
            {
                for (int i = 0; i < Dots.Count; i++)
                {
                    Dots[i].color = colorCantPlay;
                }
            }
        }
        else
        {
            // A label that is already hidden means the item is already painted locked, so later
            // enables skip the repaint.
            if (!TxtLevel.gameObject.activeInHierarchy && !_isStart)
                return;
            TxtLevel.gameObject.SetActive(false);
            Lock.SetActive(true);
            if (Skeleton != null)
            {
                for (int i = 0; i < Skeleton.Length; i++)
                {
                    Skeleton[i].color = colorCantPlay;
                }
            }
            Round.color = colorCantPlay;
            Key.color = colorCantPlay;
            for (int i = 0; i < Dots.Count; i++)
            {
                Dots[i].color = colorCantPlay;
            }
        }

        // This is reached only after a full paint; both early returns above depend on _isStart
        // already being false.
        _isStart = false;
    }

    /// <summary>
    /// Only one item under a CreateLockImg parent is current: the previous current item gets its
    /// label back, a boss item hides its own label, and then this item is stored. Without such a
    /// parent it does nothing.
    /// </summary>
    public void SetMyState()
    {
        var createLockImg = GetComponentInParent<CreateLockImg>();
        if (createLockImg)
        {
            var before = createLockImg.CurrentLevel;
            Debug.Log(before);
            if (before)
            {
                before.TxtLevel.gameObject.SetActive(true);
            }
            if (Boss)
            {
                TxtLevel.gameObject.SetActive(false);
            }
            createLockImg.CurrentLevel = GetComponent<LevelItemUI>();
        }
    }

    /// <summary>
    /// SetMyState runs first so the map's highlighted item is updated before the item page hears of
    /// the click; the play mode is reset to a normal, non-try run of this Level.
    /// </summary>
    void SelectLevel()
    {
        SetMyState();
        Service<GamePlayState>.Instance.IsTry = false;
        Service<GamePlayState>.Instance.ModePlay = ModePlay.Normal;
        Service<GamePlayState>.Instance.CurrentLevelSelect = Level;
        UIManager.Instance.StartPage.ItemPage.LevelItemClicked(this);
    }
}
