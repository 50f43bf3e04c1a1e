/*
 * Keeps the player's dead flag and position in step with game events: start, reload and finished
 * scene loads clear the flag and move the player to resetPosition, while game over sets the flag.
 * Death plays the death clip and sound and raises game over.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public Animation animationController;
	public GameObject resetPosition;

    public bool isDead;

	private void Awake ()
	{
		animationController = GetComponentInChildren<Animation>();
	}

	private void OnEnable()
	{
		GamePlayEvents.OnGameStart += OnGameStart;
		GamePlayEvents.OnGameOver += OnGameOver;
        GamePlayEvents.OnGameReload += OnGameStart;

        ManagerScenes.OnFinishedLoading += OnGameStart;


        // Cleared here as well, so a re-enabled player counts as alive before any start event
        // arrives.
        isDead = false;
	}

    private void OnDisable()
	{
		GamePlayEvents.OnGameStart -= OnGameStart;
		GamePlayEvents.OnGameOver -= OnGameOver;
        GamePlayEvents.OnGameReload -= OnGameStart;

        ManagerScenes.OnFinishedLoading -= OnGameStart;
    }
	private void OnGameStart()
	{
		isDead = false;
		gameObject.transform.position = resetPosition.transform.position;
	}
	private void OnGameOver()
	{
		isDead = true;
	}

	public void Death()
	{
		animationController.Play("Death");

		GamePlayEvents.GameOver();
		Singleton<ManagerAudio>.instance.clipsController.PlayPlayerDeath();

	}

	public void TakeDamage()
	{
		animationController.Play("Attack1");

		Singleton<ManagerAudio>.instance.clipsController.PlayPlayerDamage();
    }
}
