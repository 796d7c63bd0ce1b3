using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Recycling list: a fixed set of row groups is moved and refilled as they scroll past, so many
/// item groups are shown with only GroupOfItem.Count objects. Update and FillDataToGroup index
/// GroupOfItem up to 4, so at least five groups are expected.
/// </summary>
public class ScrollRecycleController : MonoBehaviour, IDragHandler
{    
    [Header("Ref of scroll")]    
    private List<IItemShowable> _dataShow;//data is show(all items)     
    private List<List<IItemShowable>> _groupData = new List<List<IItemShowable>>();    
    public GroupRecycle GroupUse;//item use to clone     
    public List<GroupRecycle> GroupOfItem;//group is show(child of group is item) 
    
    [Header("Status of current scroll")]   
    [SerializeField] private Direction _dir;//direction of scroll    
    [SerializeField] private TypeMovement _type;//type of movement list    
    [SerializeField] private Vector2 _speed;//speed of scroll    
    [SerializeField] private Vector2 _limitSpeed;//limit max speed of scroll

    [Header("Size data")]   
    [SerializeField] private Vector2 _sizeMaskShow;//size of mask show    
    [SerializeField] private Vector2 _sizeGroup;//size of group childs    
    [SerializeField] private Vector2 _distanceBetweenGroup;//distance beetween groups    
    [SerializeField] private float _limitPosition;//limit position of group
    [SerializeField] private float _increase = 5f;
    [Header("Data child group")]    
    [SerializeField] private int _itemPerGroup;//max item per group    
    [SerializeField] private int _currentIndex;//current index    
    [SerializeField] private int _indexGroupTarget;//target index group    
    [SerializeField] private Vector2 _spacePerContent;//space of item per group
    
    [SerializeField] private GameObject _nextButton;
    [SerializeField] private GameObject _previousButton;
    

    private bool _isHoldHand = false;
    
    public enum Direction
    {
        None,//no direction, no mean
        Left,//scroll left, move data to the right        
        Right,//scroll right, move data to the left       
        Up,//scroll vertical up, move to bottom data        
        Down,//scroll vertical down, move to top data
    }

    public enum TypeMovement
    {        
        Horizontal,//scroll horizontal
        Vertical,//scroll vertical        
        Both,//scroll both, not support.
    }

    /// <summary>
    /// Setting the data rebuilds the groups and then sets CurrentIndex to 1, overriding the 0 that
    /// FillData sets, so the button state matches the second group.
    /// </summary>
    public List<IItemShowable> DataShow
    {
        get
        {
            return _dataShow;
        }
        set
        {
            _dataShow = value;
            FillData();
            CurrentIndex = 1;
        }
    }

    public Direction Dir
    {        
        get          
        { 
            return _dir; 
        }           
        set                  
        {            
            _dir = value;            
            switch (_dir)            
            {               
                case Direction.Left:                    
                    break;                
                case Direction.Right:             
                    break;
            }        
        }        
    }

    /// <summary>
    /// Every write refreshes the next and previous buttons, so assign through this property rather
    /// than the field.
    /// </summary>
    private int CurrentIndex
    {
        get
        {
            return _currentIndex;
        }
        set
        {
            _currentIndex = value;
            if (_nextButton)
            {
                _nextButton.SetActive(_currentIndex < NumberTabGroup - 1);
            }
            if (_previousButton)
            {
                _previousButton.SetActive(_currentIndex > 0);
            }
        }
    }

    /// <summary>
    /// Number of chunks of _itemPerGroup items; 0 until the data is set.
    /// </summary>
    public int NumberTabGroup
    {
        get { return _groupData.Count; }
    }

    // Use this for initialization    
    void Awake()    
    {
    }

    /// <summary>
    /// Positions are reset each time the object is enabled, which also sets CurrentIndex to 1, and
    /// the groups are filled again from the start of the data to match them.
    /// </summary>
    private void OnEnable()
    {
        InitPositionVertical();
        if (_dataShow != null)
        {
            DataShow = _dataShow;
        }
    }

    // Update is called once per frame    
    void Update()    
    {   
        // Speed decays linearly toward zero by one unit per second, giving the scroll its inertia.
        _speed = Vector2.MoveTowards(_speed, Vector2.zero, Time.deltaTime);
        // Stops movement at either end: GroupOfItem[2] is the middle of five groups, and movement
        // halts once it passes _limitPosition at the first index or -_limitPosition at the last.
        // On x, where later data lie to the right, the signs are the other way round.
        if ((_currentIndex <= 0 && GroupOfItem[2].transform.localPosition.y <= _limitPosition && _dir == Direction.Down)        
         || (_currentIndex <= 0 && GroupOfItem[2].transform.localPosition.x >= -_limitPosition && _dir == Direction.Right)
         || (_currentIndex >= _groupData.Count - 1 && GroupOfItem[2].transform.localPosition.x <= _limitPosition && _dir == Direction.Left)
         || (_currentIndex >= _groupData.Count - 1 && GroupOfItem[2].transform.localPosition.y >= -_limitPosition && _dir == Direction.Up))        
        {            
            return;        
        }        
        for (int i = 0; i < GroupOfItem.Count; i++)        
        {            
            GroupOfItem[i].transform.Translate(_speed);        
        }        
        // The middle group, index 2 of 5, decides when a recycle happens.
        CheckChangeItem(GroupOfItem[(GroupOfItem.Count - 1) / 2].transform);    
    }

    /// <summary>    
    /// Setups the show data: tell the groups how to show (prepare data to show on child)    
    /// </summary>    
    /// <param name="showDataFunc">Show data func.</param>    
    public void SetupShowData(Action<IItemShowable> showDataFunc)    
    {        
        for (int i = 0; i < GroupOfItem.Count; i++)        
        {            
            GroupOfItem[i].SetupShowData(showDataFunc);        
        }    
    }

    /// <summary>
    /// Recycles while the middle group has crossed the origin in the scroll direction; it recurses
    /// because a fast drag can pass more than one group spacing in a single frame.
    /// </summary>
    private void CheckChangeItem(Transform group)
    {
        bool change = false;
        
        switch (Dir)        
        {            
            case Direction.Right:                
                change = group.localPosition.x > float.Epsilon;                
                break;            
            case Direction.Left:                
                change = group.localPosition.x < float.Epsilon;                
                break;            
            case Direction.Down:                
                change = group.localPosition.y < float.Epsilon;                
                break;            
            case Direction.Up:                
                change = group.localPosition.y > float.Epsilon;                
                break;        
        }        
        if (change)        
        {            
            RecyleGroup();            
            CheckChangeItem(GroupOfItem[(GroupOfItem.Count - 1) / 2].transform);        
        }
    }

    public void UpdateAllItem()
    {
        GroupOfItem.ForEach(group => {
            group.UpdateAllItem();
        });
    }

    #region  edit data scroll in this script    
    /// <summary>
    /// Editor helper that reads sizes from the RectTransforms; run it again whenever the mask or
    /// group prefab size changes.
    /// </summary>
    [ContextMenu("Size")]    
    public void GetSize()    
    {        
        Rect rectMask = GetComponent<RectTransform>().rect;
        Rect rectGroup = GroupUse.GetComponent<RectTransform>().rect;
        _sizeMaskShow = rectMask.size;
        _sizeGroup = rectGroup.size;
        // Spacing step, for example a 200 high group with 20 spacing gives 220.
        _distanceBetweenGroup = _sizeGroup + _spacePerContent;
        // For example a 1000 high mask, 200 high group and 220 step give 500 + 100 - 220 = 380.
        _limitPosition = _sizeMaskShow.y / 2 + _sizeGroup.y / 2 - _distanceBetweenGroup.y;
    }

    [ContextMenu("Init Position Horizontal")]    
    public void InitPositionHorizontal()    
    {       
        Vector2 position = Vector2.zero;
        // Centers the row on zero, for example five groups with step 220 start at -440.
        position.x = -_distanceBetweenGroup.x * (GroupOfItem.Count - 1) / 2;
        GroupOfItem[0].transform.localPosition = position;
        for (int i = 1; i < GroupOfItem.Count; i++)
        {
            position.x += _distanceBetweenGroup.x;
            GroupOfItem[i].transform.localPosition = position;
        }
    }

    [ContextMenu("Init Position Vertical")]    
    void InitPositionVertical()    
    {      
        Vector2 position = Vector2.zero;
        CurrentIndex = 1;
        // The first group sits just above the top edge of the mask, for example at y 600 for a
        // 1000 mask and 200 group, and each next group sits one step lower.
        position.y = _sizeMaskShow.y / 2 + _sizeGroup.y / 2;
        GroupOfItem[0].transform.localPosition = position;
        for (int i = 1; i < GroupOfItem.Count; i++)
        {
            position.y -= _distanceBetweenGroup.y;
            GroupOfItem[i].transform.localPosition = position;
        }
    }

    /// <summary>
    /// Left and Up move forward through the data, Right and Down move backward.
    /// </summary>
    private void IncreasementIndex()
    {
        switch (_dir)
        {
            case Direction.Left:
            case Direction.Up:
                CurrentIndex++;
                break;
            case Direction.Right:
            case Direction.Down:
                CurrentIndex--;
                break;
        }
    }
   
    [ContextMenu("Change position group")]    
    public void RecyleGroup()    
    {        //tăng sl index vị trí hiện tại        
        IncreasementIndex();        
        //tạo biến lưu count List group         
        int count = GroupOfItem.Count;        
        //tạo biến lưu group sẽ thay đổi        
        GroupRecycle gr;        
        //tạo biến lưu vị trí reset của group        
        Vector3 pos;        
        //tạo biến lưu index của fill data lên group        
        int newIndex = -1;

        switch (_dir)        
        {            
            case Direction.Left:
            case Direction.Up:
                //tạo biến group để thay đổi ở vị trí đầu danh sách                
                GroupRecycle GroupChange = GroupOfItem[0];                
                //xóa nó ở đầu danh sách                
                GroupOfItem.RemoveAt(0);                
                //add nó vào cuối danh sách                
                GroupOfItem.Add(GroupChange);                
                //gán group ở vị trí thứ ...(count - 2)(gần cuối danh sách nhất)** lưu ý list là tính đến (count-1) nên thực tế phải trừ thêm 1                
                gr = GroupOfItem[count - 2];                
                //lấy toạ độ position của nó                
                pos = gr.transform.localPosition;                
                //cho trạng thái đổi theo fixed : ngang hay dọc(mặc định lúc đầu của nó thì là ngang)
                switch (_type)
                {
                    case TypeMovement.Horizontal:
                        //getpos theo x theo theo khoảng cách      
                        pos.x += _distanceBetweenGroup.x;
                        break;
                    case TypeMovement.Vertical:
                        //getpos theo y theo theo khoảng cách      
                        pos.y -= _distanceBetweenGroup.y;
                        break;
                }
                //setPos lại cho nó               
                GroupChange.transform.localPosition = pos;  
                //setup lại item ban đầu                
                newIndex = _currentIndex + 2;
                if (0 <= newIndex && newIndex < _groupData.Count)
                {
                    GroupChange.ChangeItem(_groupData[newIndex], newIndex);
                }
                else
                {
                    GroupChange.ChangeItem(null, -1);
                }
                break;
            
            case Direction.Right:
            case Direction.Down:                
                //tạo biến group để thay đổi ở vị trí cuối danh sách                
                GroupRecycle GroupChangeo = GroupOfItem[count - 1];                
                //xóa nó cuối danh sách                
                GroupOfItem.RemoveAt(count - 1);                
                //add nó vào vị trí đầu danh sách                
                GroupOfItem.Insert(0, GroupChangeo);                
                //gán group ở vị trí thứ 1(gần đầu danh sách nhất)                
                gr = GroupOfItem[1];                
                //lấy toạ độ position của nó                
                pos = gr.transform.localPosition;                
                //cho trạng thái đổi theo fixed : ngang hay dọc(mặc định lúc đầu của nó thì là ngang)
                switch (_type)
                {
                    case TypeMovement.Horizontal:
                        //getpos theo x theo theo khoảng cách      
                        pos.x -= _distanceBetweenGroup.x;
                        break;
                    case TypeMovement.Vertical:
                        //getpos theo y theo theo khoảng cách      
                        pos.y += _distanceBetweenGroup.y;
                        break;
                }
                //setPos lại cho nó               
                GroupChangeo.transform.localPosition = pos;  
                //setup lại item ban đầu                
                newIndex = _currentIndex - 2;
                if (0 <= newIndex && newIndex < _groupData.Count)
                {
                    GroupChangeo.ChangeItem(_groupData[newIndex], newIndex);
                }
                else
                {
                    GroupChangeo.ChangeItem(null, -1);
                }
                break;
        }
    }

    /// <summary>
    /// Order matters: clear, regroup, reset the index, then fill, because ShowItem reads _groupData
    /// and CurrentIndex.
    /// </summary>
    public void FillData()
    {
        ClearData();
        CreateGroup();        
        CurrentIndex = 0;
        _indexGroupTarget = CurrentIndex;
        FillDataToGroup();
    }

    void ClearData()
    {
        if (_groupData == null)
        { _groupData = new List<List<IItemShowable>>(); }
        else
        {
            _groupData.ForEach(group =>
            {
                group.Clear();
            });
            _groupData.Clear();
        }
    }

    /// <summary>
    /// Splits _dataShow into chunks of _itemPerGroup, for example 7 items with 3 per group give 3,
    /// 3, 1. Empty data gives no groups, and _itemPerGroup must not be zero.
    /// </summary>
    void CreateGroup()    
    {        
        int i = 0;        
        int j = 0;
        int record = -1;
        while (i < _dataShow.Count)        
        {            
            if (j == 0)            
            {
                record++;
                _groupData.Add(new List<IItemShowable>());
            }            
            _groupData[record].Add(_dataShow[i]);
            // Restarting j at -1 makes the j++ below bring it to 0, so the next item opens a new
            // chunk.
            if ((j + 1) % _itemPerGroup == 0)
            {
                j = -1;
            }
            i++;
            j++;
        }    
    }

    /// <summary>
    /// Fills the five groups around CurrentIndex; indexes outside the data are shown as empty
    /// groups.
    /// </summary>
    void FillDataToGroup()    
    {        
        if (CurrentIndex <= 0)
        {
            ShowItem(0, -1);
            ShowItem(1, 0);
            ShowItem(2, 1);
            ShowItem(3, 2);
            ShowItem(4, 3);
        }
        else if (CurrentIndex >= _groupData.Count - 1)        
        {            
            ShowItem(0, _groupData.Count - 1);
            ShowItem(1, _groupData.Count - 2);
            ShowItem(2, _groupData.Count - 3);
            ShowItem(3, _groupData.Count - 4);
            ShowItem(4, -1);        
        }        
        else        
        {            
            ShowItem(0, CurrentIndex - 2);
            ShowItem(1, CurrentIndex - 1);
            ShowItem(2, CurrentIndex);
            ShowItem(3, CurrentIndex + 1);
            ShowItem(4, CurrentIndex + 2);        
        }    
    }

    /// <summary>
    /// Out-of-range indexes get an empty list and keep their index, unlike RecyleGroup, which
    /// passes null and -1.
    /// </summary>
    void ShowItem(int indexGroup, int index)
    {
        if (_groupData.Count > index && index >= 0)
        {
            GroupOfItem[indexGroup].ChangeItem(_groupData[index], index);
        }
        else
        {
            GroupOfItem[indexGroup].ChangeItem(new List<IItemShowable>(), index);
        }
    }
    #endregion

    public void OnDrag(PointerEventData eventData)    
    {        
        // Ignores drags that would go past either end of the data in the current direction.
        if (((_dir == Direction.Down 
        || _dir == Direction.Right) 
        && _currentIndex <= -1)        
        || ((_dir == Direction.Up  || _dir == Direction.Left) 
        && _currentIndex >= _groupData.Count))        
        {            
            return;        
        }        
        // Drag delta is scaled by the fixed timestep and clamped per axis to _limitSpeed; the
        // other axis is zeroed.
        Vector2 speed = eventData.delta * Time.fixedDeltaTime;        
        switch (_type)        
        {            
            case TypeMovement.Horizontal:                
                Dir = (speed.x < 0) ? Direction.Left : Direction.Right ;                
                speed.x = Mathf.Clamp(speed.x, -_limitSpeed.x, _limitSpeed.x);
                speed.y = 0;                
                break;            
            case TypeMovement.Vertical:                
                Dir = (speed.y < 0) ? Direction.Down : Direction.Up;                
                                speed.y = Mathf.Clamp(speed.y, -_limitSpeed.y, _limitSpeed.y);
                speed.x = 0;                
                break;         
            default:                
                break;        
        }        
        _speed = speed;    
        CheckChangeItem(GroupOfItem[(GroupOfItem.Count - 1) / 2].transform);
    }
}
