/*
 * Drives the main menu by swapping which panels and buttons are visible. Each public GoTo defers
 * to a private twin through CoroutineUtil.WaitToActionForUI; the twin plays the click sound and
 * runs CleanScene to hide every panel, the back and play buttons and the ad banner, then shows its
 * target. Sub-screens register GoToMain with the back button so that back returns to the main
 * screen, the only screen that loads the ad banner.
 */
using UnityEngine;

public class GUIWdMainController : MonoBehaviour 
{

    [Header("PANELES")]
    public GameObject panelMain;
    public GameObject panelArsenal;
    public GameObject panelAchievement;
    public GameObject panelShop;
    public GameObject panelWatchVideo;
    public GameObject panelConfiguration;

    [Header("BACK")]
    public GameObject btnBack;

    [Header("BUTTONS")]
    public GUIBtnController btnPlay;
    public GUIBtnController btnArsenal;
    public GUIBtnController btnShop;
    public GUIBtnController btnConfiguration;
    public GameObject btnDailyGift;

    void OnEnable() 
    {
        // CleanScene hides the ad banner, so it must run before LoadAdBanner, or the freshly
        // loaded banner would be hidden at once.
        CleanScene();
        panelMain.SetActive(true);
        btnPlay.gameObject.SetActive(true);
        Singleton<ManagerAds>.instance.LoadAdBanner();
    }

    void OnDisable()
    {
        // The ads manager is checked before use here, unlike in OnEnable and CleanScene.
        if(Singleton<ManagerAds>.instance)
        Singleton<ManagerAds>.instance.HideAdBanner();
    }

    public void GoToPlay() 
    {
        // Loads the game scene straight away, without the coroutine delay or the click sound that
        // the other entries use.
        Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.GAME);
    }

    public void GoToMain()
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToMain));
    }

    void _GoToMain()
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelMain.SetActive(true);
        btnPlay.gameObject.SetActive(true);
        // CleanScene never touches btnDailyGift, so only this method brings it back after the shop
        // or configuration screen has hidden it.
        btnDailyGift.SetActive(true);
        Singleton<ManagerAds>.instance.LoadAdBanner();
    }

    public void GoToConf() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToConf));
    }

    void _GoToConf()
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        // This entry shows the arsenal panel, not panelConfiguration, and advances the tutorial
        // one step.
        panelArsenal.SetActive(true);
        btnBack.SetActive(true);
        Singleton<BackButton>.instance.AddAction(GoToMain);
        if (Singleton<ManagerTutorial>.instance != null) 
        {
            Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }

    public void GoToShare() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
    }

    public void GoToAchievment() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToAchievment));
    }

    void _GoToAchievment() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelAchievement.SetActive(true);
        btnBack.SetActive(true);
        Singleton<BackButton>.instance.AddAction(GoToMain);
    }

    public void GoToShop() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToShop));
    }


    void _GoToShop() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        // The main panel stays visible behind the shop, so the daily gift button is hidden
        // explicitly.
        panelMain.SetActive(true);
        panelShop.SetActive(true);
        btnShop.Select(true);
        btnBack.SetActive(true);
        btnDailyGift.SetActive(false);
        Singleton<BackButton>.instance.AddAction(GoToMain);

    }

    public void GoToConfiguration() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToConfiguration));
    }

    void _GoToConfiguration() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelMain.SetActive(true);
        panelConfiguration.SetActive(true);
        btnConfiguration.Select(true);
        btnBack.SetActive(true);
        btnDailyGift.SetActive(false);
        Singleton<BackButton>.instance.AddAction(GoToMain);
    }

    public void GoToWatchVideo() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToWatchVideo));
    }

    void _GoToWatchVideo() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelWatchVideo.SetActive(true);
        // Back is registered but btnBack stays hidden, so returning relies on the BackButton
        // action alone.
        Singleton<BackButton>.instance.AddAction(GoToMain);

    }

    public void CleanScene() 
    {
        panelMain.SetActive(false);
        panelArsenal.SetActive(false);
        panelShop.SetActive(false);
        panelAchievement.SetActive(false);
        panelWatchVideo.SetActive(false);
        panelConfiguration.SetActive(false);

        btnBack.SetActive(false);
        // Play is hidden for every screen; only OnEnable and _GoToMain show it again.
        btnPlay.gameObject.SetActive(false);
        btnArsenal.Select(false);
        btnShop.Select(false);
        btnConfiguration.Select(false);
        Singleton<ManagerAds>.instance.HideAdBanner();
    }

}
