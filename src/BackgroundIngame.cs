/*
 * Holds the scrolling layers and moving objects of one background and pushes their speeds into
 * them at Start through SetBg, which subclasses override to add path movement. The lists are
 * index-aligned: _layerInfors[i] configures _layers[i] and _objSpeed[i] configures _objs[i].
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

public class BackgroundIngame : MonoBehaviour
{
    [SerializeField] protected List<BackgroundScroll> _layers;
    [SerializeField] protected List<BackgroundObject> _objs;
    [SerializeField] protected List<BackgroundInfo> _layerInfors;
    [SerializeField] protected List<float> _objSpeed;
    
    /// <summary>
    /// Editor-menu rebuild that scans direct children only. Every new BackgroundInfo and speed
    /// starts at zero, and a child carrying both components lands in both lists.
    /// </summary>
    [ContextMenu("Init")]
    private void Init()
    {
        _layerInfors = new List<BackgroundInfo>();
        _layers = new List<BackgroundScroll>();
        _objs = new List<BackgroundObject>();
        _objSpeed = new List<float>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<BackgroundScroll>())
            {
                _layers.Add(transform.GetChild(i).GetComponent<BackgroundScroll>());
                _layerInfors.Add(new BackgroundInfo());
            }
            if (transform.GetChild(i).GetComponent<BackgroundObject>())
            {
                _objs.Add(transform.GetChild(i).GetComponent<BackgroundObject>());
                _objSpeed.Add(0);
            }
        }
        
    }
    private void Start()
    {
        SetBg();
    }
    protected virtual void SetBg()
    {
        for (int i = 0; i < _layers.Count; i++)
        {
            // Two floats select the speed-only AssignVariable overload, so the layer's sprite is
            // left unchanged.
            _layers[i].AssignVariable(_layerInfors[i].Speed, _layerInfors[i].GameSpeed);
        }
        for (int i = 0; i < _objs.Count; i++)
        {
            // Overwrites the object's own serialized speed, so a zero entry leaves a Normal mover
            // standing still.
            _objs[i].SetSpeed(_objSpeed[i]);
        }
    }
}

[System.Serializable]
public class BackgroundInfo
{
    public float Speed;
    public float GameSpeed;
}
