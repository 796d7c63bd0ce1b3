/*
 * Routes the Escape key, which Unity reports for the Android back button, to the page on top of
 * UIManagerStatic.PageStack, so that page hides and the previous one returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BackButtonController : MonoBehaviour
{

    public static BackButtonController Instance;
    static Stack<PageBase> ListPage;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        ListPage = UIManagerStatic.PageStack;
    }

    // Update is called once per frame
    public void Update()
    {
        // Ignored while a tutorial runs, when no tutorial controller exists, and when the stack is
        // empty or its top entry is null.
        if (Input.GetKeyDown(KeyCode.Escape) && TutorialController.Instance != null && !TutorialController.Instance.IsInTutorial &&
            UIManagerStatic.PageStack.Count > 0 && UIManagerStatic.PageStack.Peek() != null)
        {
            var page = UIManagerStatic.PageStack.Peek();
            page.HideToBackToPrePage();
        }
    }

    public static void AddBack(BackButtonEvent back)
    {

    }

    public static void RemoveBack(BackButtonEvent back)
    {

    }

    public static void LogLastPage()
    {

    }

}
