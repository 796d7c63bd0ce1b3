/*
 * Runs a five-button bottom bar that switches among five UIManager pages, where a page and its
 * button share one index (mission, achievement, home, shop, storage). Awake builds both lists,
 * caches each button's images and label, hooks every click to OnClickButton and opens home. A
 * click restyles the buttons, widens the chosen one, lifts its icon and slides the old page out
 * and the new page in. OnChangePage then shows the new page at once and hides the old one when the
 * slide ends. BackToHome sets the starting page and then follows the same path.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(BottomOverlayLogic))]
public class BottomOverlayViewer : MonoBehaviour
{
    /// <summary>
    /// Per-button settings, including the sprites the icon takes when the button is inactive or
    /// active.
    /// </summary>
    [System.Serializable]
    public class ButtonInformation
    {
        public ButtonAnimation MyButton;

        public Sprite ImgDeActive, ImgActive;

        public int IndexTransitionEffect;
    }

    #region BUTTON_BOTTOM_OVERLAY
    [SerializeField] private ButtonInformation _btaMission;
    [SerializeField] private ButtonInformation _btaAchive;
    [SerializeField] private ButtonInformation _btaHome;
    [SerializeField] private ButtonInformation _btaShop;
    [SerializeField] private ButtonInformation _btaStorage;
    #endregion

    #region PARAMS_FOR_DEMO_BOTTOM_OVERLAY
    [Header("---------------")][Space(10)][SerializeField] private Sprite _bgDeactive;
    [SerializeField] private Sprite _bgActive;
    [SerializeField] private Ease _kindOfEaseTransition;
    #endregion

    #region PRIVATE_VARIABLE
    private UIManager UIManager;
    private Image[] _imageBGs, _imageContents;
    private Text[] _textContents;
    private List<ButtonInformation> _btaList;
    private List<RectTransform> _pageList;
    /// <summary>
    /// Index of the shown page; it stays -1 until the first click, so that click styles the buttons
    /// with no slide and no page show or hide.
    /// </summary>
    private int _currentIndexPage = -1;
    /// <summary>
    /// The page whose hide waits for the end of the slide, -1 when none waits.
    /// </summary>
    private int _indexPageToHide = -1;
    /// <summary>
    /// Name of the child under each button that ShowNotiInButton turns on or off.
    /// </summary>
    private string _notiKey = "INotify";

    /// <summary>
    /// Size of the mission button taken right after ScaleByScreen, held in a Vector3 whose z is 0.
    /// </summary>
    private Vector3 _btaOriginScale;
    /// <summary>
    /// Target sizes for the active button and for each of the others, set in AssignVariable.
    /// </summary>
    private Vector3 _incsActiveScale, _decsDeactiveValue;
    #endregion

    #region PRIVATE_PARAMS
    [Range(1, 2)]
    [SerializeField] private float _btaActiveScaleIncs = 1.2f;
    [SerializeField] private float _timeScale = 0.3f;
    [SerializeField] private float _highActiveIcon = 60f;
    /// <summary>
    /// Distance in canvas units that a page slides during a switch.
    /// </summary>
    [SerializeField] private int _pixelNumberTransition = 1080;
    [SerializeField] private float _durationTransition = 1f;
    #endregion

    #region HANDLE_CHANGE_PAGE
    private void OnChangePage(int indexCurrentPage, int indexNextPage, float durationTransition)
    {
        if(indexCurrentPage == -1)
            return;

        // Cancels a pending DelayChangePage whose hide has not run yet, which leaves
        // _indexPageToHide set for the check that follows.
        StopAllCoroutines();
        // A page whose hide is cancelled and that is not the target is hidden now.
        if(_indexPageToHide != -1 && _indexPageToHide != indexNextPage)
            _pageList[_indexPageToHide].GetComponent<PageBase>().HideToNextToNewPage();
        StartCoroutine(DelayChangePage(indexCurrentPage, indexNextPage, durationTransition));
    }
    /// <summary>
    /// Shows the next page at once, records the current page as waiting to be hidden, then hides it
    /// after durationTransition seconds. A null or empty page list does nothing.
    /// </summary>
    private IEnumerator DelayChangePage(int indexCurrentPage, int indexNextPage, float durationTransition)
    {
        if(_pageList == null)
            yield break;

        if(_pageList.Count > 0)
        {
            _pageList[indexNextPage].GetComponent<PageBase>().ShowPage();
            _indexPageToHide = indexCurrentPage;

            yield return new WaitForSeconds(durationTransition);

            _pageList[indexCurrentPage].GetComponent<PageBase>().HideToNextToNewPage();
            _indexPageToHide = -1;
        }
    }
    #endregion
    #region BOTTOM_BAR
    private void AssignVariable()
    {
        UIManager = global::UIManager.Instance;
        // The order must match _btaList, because a button's index is used as its page's index.
        _pageList = new List<RectTransform>
        {
            UIManager.MissionPage.GetComponent<RectTransform>(),
            UIManager.AchievementPage.GetComponent<RectTransform>(),
            UIManager.HomePage.GetComponent<RectTransform>(),
            UIManager.BlackMarketPage.GetComponent<RectTransform>(),
            UIManager.StoragePage.GetComponent<RectTransform>(),
        };

        _btaList = new List<ButtonInformation>
        {
            _btaMission,
            _btaAchive,
            _btaHome,
            _btaShop,
            _btaStorage,
        };

        _imageBGs = new Image[_btaList.Count];
        _imageContents = new Image[_btaList.Count];
        _textContents = new Text[_btaList.Count];

        // Runs before the size is read, so the base size is the screen-fitted width.
        ScaleByScreen();

        _btaOriginScale = _btaMission.MyButton.GetComponent<RectTransform>().sizeDelta;
        var btaActiveSize = _btaOriginScale.x * _btaActiveScaleIncs;
        // The extra width of the active button is taken evenly from the other four, so the total
        // stays the same. For example, 216 wide at scale 1.2 gives an active width of 259.2 and
        // others of 216 - 43.2 / 4 = 205.2, and 259.2 + 4 × 205.2 = 1080.
        var btaDeactiveSize = _btaOriginScale.x - ((btaActiveSize - _btaOriginScale.x) / (_btaList.Count - 1));

        _incsActiveScale = new Vector3(btaActiveSize, _btaOriginScale.y, _btaOriginScale.z);
        _decsDeactiveValue = new Vector3(btaDeactiveSize, _btaOriginScale.y, _btaOriginScale.z);
    }
    /// <summary>
    /// Works out the screen width in canvas units and splits it evenly among the buttons. For
    /// example, a reference of 1080x1920 with match 0 on a 720x1280 screen gives a ratio of 1.5, a
    /// width of 1080 and buttons 216 wide. A match value strictly between 0 and 1 leaves the raw
    /// screen pixels in use.
    /// </summary>
    private void ScaleByScreen()
    {
        var resolution = UIManager.GetComponent<CanvasScaler>().referenceResolution;
        var realResolution = new Vector2(Screen.width, Screen.height);

        var scaleMode = UIManager.GetComponent<CanvasScaler>().matchWidthOrHeight;

        if(scaleMode == 0)
        {
            var ratio = resolution.x / Screen.width;

            realResolution = new Vector2(resolution.x, Screen.height * ratio);
        }
        else
        if(scaleMode == 1)
        {
            var ratio = resolution.y / Screen.height;

            realResolution = new Vector2(Screen.width * ratio, resolution.y);
        }

        for(int i = 0; i < _btaList.Count; i++)
        {
            var rect = _btaList[i].MyButton.GetComponent<RectTransform>();
            var itemSize = rect.sizeDelta;

            rect.sizeDelta = new Vector2(realResolution.x / _btaList.Count, itemSize.y);
        }
    }
    #endregion

    private void Awake()
    {
        AssignVariable();

        for(int i = 0; i < _btaList.Count; i++)
        {
            var currentButton = _btaList[i].MyButton.transform;

            _imageBGs[i] = currentButton.GetComponent<Image>();
            _imageContents[i] = currentButton.GetChild(0).GetComponent<Image>();
            _textContents[i] = currentButton.GetChild(1).GetComponent<Text>();

            // Copies the loop variable so each listener keeps its own button index.
            int index = i;

            _btaList[i].MyButton.onClick.AddListener(() => { OnClickButton(_btaList, index); });
        }

        // Starts on the home page, with no slide because no page is current yet.
        OnClickButton(_btaList, _btaList.IndexOf(_btaHome));
    }

    public void BackToHome(PageBase currentPage)
    {
        // Sets the page the slide starts from; a page that is not in the list gives -1, so the
        // switch to home happens with no slide.
        _currentIndexPage = _pageList.IndexOf(currentPage.GetComponent<RectTransform>());

        OnClickButton(_btaList, _btaList.IndexOf(_btaHome));
    }

    private void OnClickButton(List<ButtonInformation> btaList, int nextIndexActive)
    {
        // Resets each button to its equal width before the size tweens start.
        ScaleByScreen();

        for(int i = 0; i < btaList.Count; i++)
        {
            if(i == nextIndexActive)
                continue;

            _imageBGs[i].sprite = _bgDeactive;
            _imageContents[i].sprite = btaList[i].ImgDeActive;

            _imageContents[i].transform.localPosition = Vector3.zero;

            _textContents[i].gameObject.SetActive(false);
            // Native size is set after the sprite swap, so it matches the new sprite.
            _imageContents[i].SetNativeSize();
        }

        _imageBGs[nextIndexActive].sprite = _bgActive;
        _imageContents[nextIndexActive].sprite = btaList[nextIndexActive].ImgActive;

        _textContents[nextIndexActive].gameObject.SetActive(true);
        DoMoveIconButton(_imageContents, nextIndexActive, _timeScale);
        _imageContents[nextIndexActive].SetNativeSize();

        DoScaleButton(btaList, nextIndexActive, _timeScale);

        if(_currentIndexPage != -1)
        {
            // Only the sign of the step is kept. Clicking the shown page's button returns here
            // after the restyle, with no slide and no page change.
            var stepIndex = nextIndexActive - _currentIndexPage;

            if(stepIndex > 0)
                stepIndex = 1;
            else
            if(stepIndex < 0)
                stepIndex = -1;
            else
                return;

            // Kills running slides and recentres every page, so an interrupted switch leaves no
            // page offset.
            for(int i = 0; i < _pageList.Count; i++)
            {
                var rect = _pageList[i].GetComponent<RectTransform>();
                rect.DOKill();
                rect.anchoredPosition = Vector3.zero;
            }

            var currentPage = _pageList[_currentIndexPage].GetComponent<RectTransform>();
            var nextPage = _pageList[nextIndexActive].GetComponent<RectTransform>();

            // For example, going from home (2) to shop (3) gives a step of 1: the current page
            // slides to -1080 while the next page starts at +1080 and slides to 0.
            var currentPosition = Vector2.right * _pixelNumberTransition * -stepIndex;
            var nextPosition = Vector2.zero;

            nextPage.anchoredPosition = Vector2.right * _pixelNumberTransition * (stepIndex);

            DoTranstitionAnchorPage(currentPage, currentPosition, _durationTransition, _kindOfEaseTransition);
            DoTranstitionAnchorPage(nextPage, nextPosition, _durationTransition, _kindOfEaseTransition);
        }

        // Takes the old index, so it must run before _currentIndexPage moves to the new one.
        OnChangePage(_currentIndexPage, nextIndexActive, _durationTransition);

        _currentIndexPage = nextIndexActive;
    }

    /// <summary>
    /// Recentres the inactive icons, then lifts the active icon to _highActiveIcon and settles it
    /// 10 lower in 30% of the time. With the defaults it moves to 60 in 0.3 s, then to 50 in 0.09
    /// s.
    /// </summary>
    private void DoMoveIconButton(Image[] imgsContent, int nextIndexActive, float timeScale)
    {
        for(int i = 0; i < imgsContent.Length; i++)
        {
            if(i != nextIndexActive)
            {
                imgsContent[i].transform.DOKill();
                imgsContent[i].transform.localPosition = Vector2.zero;
            }
        }

        var targetPosIcon = Vector3.zero + Vector3.up * _highActiveIcon;
        var targetPosIcon2 = targetPosIcon - Vector3.up * 10;

        imgsContent[nextIndexActive].transform.DOLocalMove(targetPosIcon, timeScale).OnComplete(() =>
        {
            imgsContent[nextIndexActive].transform.DOLocalMove(targetPosIcon2, timeScale * 0.3f);
        });
    }

    /// <summary>
    /// Tweens each inactive button to the narrower size and the active one to the wider size, over
    /// timeScale seconds.
    /// </summary>
    private void DoScaleButton(List<ButtonInformation> btaList, int indexActive, float timeScale)
    {
        for(int i = 0; i < btaList.Count; i++)
        {
            if(i != indexActive)
                btaList[i].MyButton.GetComponent<RectTransform>().DOSizeDelta(_decsDeactiveValue, timeScale);
        }

        btaList[indexActive].MyButton.GetComponent<RectTransform>().DOSizeDelta(_incsActiveScale, timeScale);
    }

    private void DoTranstitionAnchorPage(RectTransform currentPage, Vector2 targetAnchorPos, float duration, Ease kindEase)
    {
        currentPage.DOAnchorPos(targetAnchorPos, duration).SetEase(kindEase);
    }

    /// <summary>
    /// Only Achieve, Mission and Home have a case; any other kind changes nothing.
    /// </summary>
    public void ShowNotiInButton(KindOfNotiBottomBar noti, bool state)
    {
        switch(noti)
        {
            case KindOfNotiBottomBar.Achieve:
                _btaAchive.MyButton.transform.Find(_notiKey).gameObject.SetActive(state);
                break;
            case KindOfNotiBottomBar.Mission:
                _btaMission.MyButton.transform.Find(_notiKey).gameObject.SetActive(state);
                break;
            case KindOfNotiBottomBar.Home:
                _btaHome.MyButton.transform.Find(_notiKey).gameObject.SetActive(state);
                break;
            default:
                break;
        }
    }
}
