/*
 * Switches a four-tab window between the suit, enemy, gun and throwable panels, advancing the main
 * tutorial as the player clicks through the tabs. Each public GoTo defers to its private twin
 * through CoroutineUtil.WaitToActionForUI; the twin plays the click, clears every panel and
 * button, then shows its panel and highlights its button. CleanScene advances the tutorial itself
 * unless it is told the call is a tab load, so the twins pass true and advance the tutorial
 * themselves, giving one step per click.
 */
using UnityEngine;

public class GUIWdConfigController : MonoBehaviour 
{
    [Header("PANELES")]
    public GameObject panelPlayerSuit;
    public GameObject panelEnemys;
    public GameObject panelWeaponGun;
    public GameObject panelWeaponThrowable;

    [Header("BUTTONS")]
    public GUIBtnController btnSuit;
    public GUIBtnController btnEnemys;
    public GUIBtnController btnWeapongGun;
    public GUIBtnController btnWeaponThrowable;

    /// <summary>
    /// Opens on the suit tab. The tutorial advances once, in the main panel's GoToConf.
    /// </summary>
    void OnEnable() 
    {
        CleanScene(true);
        panelPlayerSuit.SetActive(true);
        btnSuit.Select(true);
    }

    public void GoToPlayerSuit()
    { 
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToPlayerSuit)); 
    }

    void _GoToPlayerSuit() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        // Passing true keeps CleanScene from also calling NextStep; without it, one click would
        // advance the tutorial two steps.
        CleanScene(true);
        panelPlayerSuit.SetActive(true);
        btnSuit.Select(true);
        // No tutorial step is taken when no tutorial manager instance exists.
        if (Singleton<ManagerTutorial>.instance != null) 
        {
                Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

    public void GoToEnemys()
    { 
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToEnemys)); 
    }

    void _GoToEnemys() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene(true);
        panelEnemys.SetActive(true);
        btnEnemys.Select(true);

        if (Singleton<ManagerTutorial>.instance != null) 
        {
                Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

    public void GoToWeaponGun()
    { 
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToWeaponGun)); 
    }

    void _GoToWeaponGun() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene(true);
        panelWeaponGun.SetActive(true);
        btnWeapongGun.Select(true);

        if (Singleton<ManagerTutorial>.instance != null) 
        {
            Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

    public void GoToWeaponThrowable()
    { 
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToWeaponThrowable)); 
    }

    void _GoToWeaponThrowable() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene(true);
        panelWeaponThrowable.SetActive(true);
        btnWeaponThrowable.Select(true);
        
        if (Singleton<ManagerTutorial>.instance != null) 
        {
            Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

    /// <summary>
    /// Called with the default false, this advances the tutorial once after hiding everything;
    /// OnEnable and the tab twins pass true to avoid that.
    /// </summary>
    public void CleanScene(bool isTutorialLoadCall = false) 
    {
        panelPlayerSuit.SetActive(false);
        panelEnemys.SetActive(false);
        panelWeaponGun.SetActive(false);
        panelWeaponThrowable.SetActive(false);
        // All four buttons are deselected here, so the caller only has to select the one whose
        // panel it shows.
        btnSuit.Select(false);
        btnWeapongGun.Select(false);
        btnWeaponThrowable.Select(false);
        btnEnemys.Select(false);
        if (Singleton<ManagerTutorial>.instance != null && !isTutorialLoadCall) 
        {
                Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

}
