/*
 * A singleton for text lookup. OnEnable creates a LanguageController, Start loads the player's
 * language file, and GetText forwards keys to it.
 */
using UnityEngine;

public class ManagerLanguage : Singleton<ManagerLanguage>
{
    
    public LanguageController manager;

    void OnEnable()
    {
        manager  = new LanguageController();
    }

    // Use this for initialization
    void Start ()
    {
        manager.LoadLanguageFile(ManagerPlayerSettings.instance.language);
    }
	
	public string GetText (string key)
    {
        return manager.GetText(key);
    }
}
