/*
 * Shows the game-over and pause overlays in response to gameplay events and the back button, and
 * hides the objectToDisableOnLose set while either overlay is up. Game start registers OnGamePause
 * with the back button, pausing registers OnGamePauseEnd, and resuming registers OnGamePause
 * again, so the registered back action alternates between pausing and resuming.
 */
using UnityEngine;

public class GUIWdGameOverController : MonoBehaviour {

    public GameObject pnGameOver;
    public GameObject pnPause;
    public GameObject[] objectToDisableOnLose;

	// Use this for initialization
	void Start () {
        // Both overlays start hidden and the listed objects start visible, whatever their state in
        // the scene.
        pnGameOver.SetActive(false);
        pnPause.SetActive(false);
        UpdateObjectInScene(true);
	}


    private void OnEnable()
    {
        GamePlayEvents.OnGameOver += OnGameOver;
        GamePlayEvents.OnGameStart += OnGameStart;
    }
    private void OnDisable()
    {
        GamePlayEvents.OnGameOver -= OnGameOver;
        GamePlayEvents.OnGameStart -= OnGameStart;
    }


    void OnGameStart()
    {
        Singleton<BackButton>.instance.AddAction(OnGamePause);
    }

    void OnGameOver()
    {
        pnGameOver.SetActive(true);
        pnPause.SetActive(false);
        UpdateObjectInScene(false);
    }


    public void OnGamePause()
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
        pnPause.SetActive(true);
        UpdateObjectInScene(false);
        GamePlayEvents.GamePause();
        //pausar el scenario
        Singleton<BackButton>.instance.AddAction(OnGamePauseEnd);
    }

    public void OnGamePauseEnd()
    {
        pnPause.SetActive(false);
        UpdateObjectInScene(true);
        GamePlayEvents.GamePauseEnd();
        //despausar el escenario
        Singleton<BackButton>.instance.AddAction(OnGamePause);
    }

    /// <summary>
    /// Raising GameReload also brings up the loading widget, which on this path does not raise
    /// GameStart itself.
    /// </summary>
    public void Restart()
    {
        pnGameOver.SetActive(false);
        UpdateObjectInScene(true);
        GamePlayEvents.GameReload();
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
    }

    public void Revivir()
    {
        // On a successful charge of 10 HARD currency this does what Restart does (GameReload).
        Singleton<ManagerBilling>.instance.Buy(Restart, new Price(10,CurrencyType.HARD));
        // The click plays immediately, whether or not the charge goes through.
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
    }

    void _Revive() 
    {
        pnGameOver.SetActive(false);
        GamePlayEvents.GameRetry();
        UpdateObjectInScene(true);
    }

    public void BackMainMenu()
    {
        pnGameOver.SetActive(false);
        Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClick();
    }



    /// <summary>
    /// A null array is skipped, but every entry must be non-null or SetActive throws.
    /// </summary>
    void UpdateObjectInScene(bool active)
    {
        if (objectToDisableOnLose != null)
        {
            foreach (GameObject go in objectToDisableOnLose)
            {
                go.SetActive(active);
            }
        }

    }

}
