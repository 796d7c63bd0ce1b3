/*
 * Passes a back-button click on to whatever handlers are attached to BackEvent.
 */
using UnityEngine;
using UnityEngine.Events;

public class BackButtonEvent : MonoBehaviour
{
    public UnityEvent BackEvent;

    public void BackButtonClicked()
    {
        if (BackEvent != null)
        {
            BackEvent.Invoke();
        }
    }

}
