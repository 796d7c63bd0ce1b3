/*
 * Switches a selection marker between a boss group and a normal group, optionally running a
 * callback first, and releases the shared UIManager click lock when the selection finishes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectMark : MonoBehaviour
{
    private string _start = "Start";
    private string _selectDone = "SelectDone";
    public Action OnFocus;
    public bool IsOnlyBoss;
    public GameObject BossGroup;
    public GameObject NormalGroup;

    public void SetSelectBossLevel(Action callBack)
    {
        // With a callback, the whole switch is skipped while clicks are locked, and the lock is
        // cleared right after the callback runs. Without a callback the groups switch regardless
        // of the lock.
        if (callBack != null)
        {
            if (UIManager.IsLockClick)
                return;
            callBack();
            UIManager.IsLockClick = false;
        }
        if (BossGroup && !BossGroup.activeInHierarchy)
        {
            BossGroup.gameObject.SetActive(true);
        }
        if (NormalGroup && NormalGroup.activeInHierarchy)
        {
            NormalGroup.gameObject.SetActive(false);
        }
        if (NormalGroup)
        {
            // Restarts the Start state from time 0 on layer 0, so NormalGroup needs an Animator
            // component.
            NormalGroup.GetComponent<Animator>().Play(_start, 0, 0);
        }
    }

    public void SetSelectNormalLevel(Action callBack)
    {
        if (callBack != null)
        {
            if (UIManager.IsLockClick)
                return;
            callBack();
            UIManager.IsLockClick = false;
        }
        if (NormalGroup && !NormalGroup.activeInHierarchy)
        {
            NormalGroup.gameObject.SetActive(true);
        }
        if (BossGroup && BossGroup.activeInHierarchy)
        {
            BossGroup.gameObject.SetActive(false);
        }
        if (NormalGroup)
        {
            NormalGroup.GetComponent<Animator>().Play(_start, 0, 0);
        }
    }

    /// <summary>
    /// Clears the click lock before calling OnFocus; OnFocus must be assigned or the call throws a
    /// NullReferenceException.
    /// </summary>
    void SelectDone()
    {
        UIManager.IsLockClick = false;
        OnFocus();
    }
}
