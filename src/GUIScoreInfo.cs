/*
 * Copies the current score and the high score into two labels every frame, polling the score
 * manager instead of subscribing to events.
 */
using UnityEngine;

public class GUIScoreInfo : MonoBehaviour {

    public UILabel lblCurrentScore;
    public UILabel lblHighScore;

	void Update () {

        lblCurrentScore.text = Singleton<ManagerScore>.instance.dataManager.currentScore + string.Empty;
        lblHighScore.text = Singleton<ManagerScore>.instance.dataManager.highScore + string.Empty;
	}
}
