/*
 * A full-screen loading overlay. LoadScene fades in the background and text, pulses the text and
 * loads the scene asynchronously. It then runs the callback, waits half a second and fades out
 * before Hide. isLoading blocks a second LoadScene until Hide clears it, while LoadSceneNoBg uses
 * neither the overlay nor that guard.
 */
using DG.Tweening;
using Sydelio;
using Sydelio.Common;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loadding : MonoBehaviour
{
    private bool isLoading;

    private Image bg;

    private Text loading;

    /// <summary>
    /// The children are looked up while the object is still active, then the overlay starts hidden.
    /// </summary>
    private void Awake()
    {
        bg = gameObject.transform.GetComponentInChildren<Image>();
        loading = gameObject.transform.GetComponentInChildren<Text>();
        Hide();
    }

    public void Hide()
    {
        // Stops the text's pulse; the next LoadScene starts it again.
        this.DOKill();
        // SetActive(false) also stops any coroutine started on this object.
        gameObject.SetActive(false);
        isLoading = false;
    }

    public void Show()
    {
        isLoading = true;
        gameObject.SetActive(true);
    }

    void LoadingTextAnim()
    {
        // Fades toward whichever end is farther, then calls itself again from OnComplete, so the
        // text pulses until Hide kills the tween.
        var toAlpha = loading.color.a > 0.5f ? 0 : 1;
        // SetTarget(this) ties the pulse tween to this object, which is what lets the DOKill in
        // Hide stop it.
        DOTween.To(x =>
        {
            var color = loading.color;
            color.a = x;
            loading.color = color;
        }, loading.color.a, toAlpha, 0.5f)
        .SetTarget(this)
        .OnComplete(LoadingTextAnim);
    }

    public void LoadScene(string sceneName, System.Action onComplete = null)
    {

        // A call made while a load is already running returns at once, and its onComplete never
        // runs.
        if (isLoading)
            return;
        Show();
        // The fade-in runs from alpha 0 to 1 over 0.5 s. The text animation and the scene load
        // start only after it completes.
        DOTween.To(x =>
        {
            var color = bg.color;
            color.a = x;
            bg.color = color;
            loading.color = color;
        }, 0, 1, 0.5f).OnComplete(() =>
        {
            LoadingTextAnim();
            StartCoroutine(LoadAsynchronously(sceneName, onComplete));
            }
        );

    }

    public void LoadSceneNoBg(string sceneName, System.Action onComplete = null)
    {
        StartCoroutine(LoadAsynchronouslyNoBg(sceneName, onComplete));
    }

    IEnumerator LoadAsynchronouslyNoBg(string sceneName, System.Action onComplete = null)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        var delayTime = 0f;
        // The wait ends when the load finishes or after 1.5 s, whichever comes first. For example,
        // a 3 s load runs onComplete at about 1.5 s while loading continues.
        while (!operation.isDone && delayTime < 1.5f)
        {
            delayTime += Time.deltaTime;
            yield return null;
        }

        if (onComplete != null)
            onComplete();

        delayTime = 0f;
        // In this variant the half-second wait is followed by nothing.
        while (delayTime < 0.5f)
        {
            delayTime += Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator LoadAsynchronously(string sceneName, System.Action onComplete = null)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);

        var delayTime = 0f;
        while (!operation.isDone && delayTime < 1.5f)
        {
            delayTime += Time.deltaTime;
            yield return null;
        }

        if (onComplete != null)
            onComplete();

        // The extra 0.5 s keeps the overlay fully shown after the callback before the fade-out
        // starts.
        delayTime = 0f;
        while (delayTime < 0.5f)
        {
            delayTime += Time.deltaTime;
            yield return null;
        }

        // The fade-out runs from alpha 1 to 0 over 0.5 s and then calls Hide, which clears
        // isLoading and deactivates the overlay.
        DOTween.To(x =>
        {
            var color = bg.color;
            color.a = x;
            bg.color = color;
            loading.color = color;
        }, 1, 0, 0.5f).OnComplete(() =>
            {
                Hide();
            }
        );
    }
}
