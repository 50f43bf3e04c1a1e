/*
 * Keeps the player's current and best score and persists both as JSON through ManagerPlayerPrefs.
 * Enabling subscribes to enemy-destroy and auto-load events and loads at once. Each destroyed
 * enemy adds its score, raises the high score when passed, and saves immediately.
 */
using System;

using UnityEngine;

[Serializable]
public class _ManagerScore
{
    public int currentScore;
    public int highScore;
}

public class ManagerScore : Singleton<ManagerScore>
{
    public _ManagerScore dataManager;
    string KEY_PLAYER_PREFS
    {
        get
        {
            return "garbefen.zombie.survival.ManagerScore";
        }
    }

    private void OnEnable()
    {
        GamePlayEvents.OnEnemyDestroy += IncreaseScore;
        AutoSaveLoadController.OnAutoLoad += Load;

        Load();
    }
    private void OnDisable()
    {
        GamePlayEvents.OnEnemyDestroy -= IncreaseScore;
        AutoSaveLoadController.OnAutoLoad -= Load;
    }

    /// <summary>
    /// Saving on every increase keeps stored data no more than one kill behind.
    /// </summary>
    void IncreaseScore(int score)
    {
        dataManager.currentScore += score;
        if (dataManager.currentScore > dataManager.highScore)
            dataManager.highScore = dataManager.currentScore;

        Save();
    }

    void Save()
    {
        Singleton<ManagerPlayerPrefs>.instance.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(dataManager));
    }
    void Load()
    {
        string json = Singleton<ManagerPlayerPrefs>.instance.GetString(KEY_PLAYER_PREFS, string.Empty);
        // A missing entry or an empty JSON object resets both scores to zero instead of parsing.
        if (json != string.Empty && json != "{}")
        {
            // Values are parsed into a scratch object and copied field by field, so dataManager
            // keeps its identity.
            _ManagerScore saved = new _ManagerScore();
            JsonUtility.FromJsonOverwrite(json, saved);

            dataManager.currentScore = saved.currentScore;
            dataManager.highScore = saved.highScore;
        }
        else
        {
            LoadDefault();
        }
    }
    void LoadDefault()
    {
        dataManager.currentScore = 0;
        dataManager.highScore = 0;
    }
}
