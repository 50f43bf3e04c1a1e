/*
 * Switches a two-tab window between the achievement and daily-mission panels. Every switch first
 * runs CleanScene to hide both panels and deselect both buttons, then shows one panel and
 * highlights its button. The public entry points hand the real work to
 * CoroutineUtil.WaitToActionForUI, so it runs from a coroutine. Enabling the window opens the
 * achievement tab without a click sound.
 */
using UnityEngine;

public class GUIWdAchievmentController : MonoBehaviour 
{
    [Header("PANELES")]
    public GameObject panelAchievment;
    public GameObject panelDailyMission;

    [Header("BUTTONS")]
    public GUIBtnController btnAchievment;
    public GUIBtnController btnDailyMission;

    void OnEnable()
    {
        CleanScene();
        panelAchievment.SetActive(true);
        btnAchievment.Select(true);
    }

    public void GoToAchievment() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToAchievment));
    }

    void _GoToAchievment() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelAchievment.SetActive(true);
        btnAchievment.Select(true);
    }

    public void GoToDailyMission() 
    {
        StartCoroutine(CoroutineUtil.WaitToActionForUI(_GoToDailyMission));
    }

    void _GoToDailyMission() 
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        CleanScene();
        panelDailyMission.SetActive(true);
        btnDailyMission.Select(true);
    }

    public void CleanScene() 
    {
        panelAchievment.SetActive(false);
        panelDailyMission.SetActive(false);
        btnAchievment.Select(false);
        btnDailyMission.Select(false);

    }
}
