/*
 * Shows the loading widget for about four seconds after a scene finishes loading or after a game
 * reload or retry is raised, then hides the widget and the ad banner.
 */
using UnityEngine;
using System.Collections;

public class GUIWdLoadingManager : MonoBehaviour {

    public UIWidget wdLoading;
    public TweenFill tweenFill;
    public TweenAlpha tweenAlpha;

    float lastAmountFillBar;

    void OnEnable() 
    {
        GamePlayEvents.OnGameReload += OnGameReload;
        GamePlayEvents.OnGameRetry += OnGameReload;
        ManagerScenes.OnFinishedLoading += OnFinishedLoading;

    }

    void OnDisable()
    {
        GamePlayEvents.OnGameReload -= OnGameReload;
        GamePlayEvents.OnGameRetry -= OnGameReload;
        ManagerScenes.OnFinishedLoading -= OnFinishedLoading;


    }

    void OnFinishedLoading()
    {
        StartCoroutine(tiempodeCarga(true));
    }

    void OnGameReload() 
    {
        StartCoroutine(tiempodeCarga(false));
    }

    /// <summary>
    /// After a scene load, GameStart is raised two seconds in, while the widget still covers the
    /// screen; reload and retry skip that step. The widget hides two seconds later, four seconds in
    /// total.
    /// </summary>
    IEnumerator tiempodeCarga(bool launchGameStart)
    {
        lastAmountFillBar = 1;
        tweenAlpha.PlayForward();
        NGUITools.SetActive(wdLoading.gameObject, true);
        yield return new WaitForSeconds(2);
        if(launchGameStart)
            GamePlayEvents.GameStart();
        yield return new WaitForSeconds(2);
        NGUITools.SetActive(wdLoading.gameObject, false);
        Singleton<ManagerAds>.instance.HideAdBanner();
    }

}
