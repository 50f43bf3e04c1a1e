/*
 * Exposes player settings as properties backed by ManagerPlayerPrefs under fixed keys, so every
 * get reads the stored value and every set writes it at once. Music and effects default to on,
 * notifications to off and quality to HIGH. Language defaults to a name derived from the system
 * language. Enum settings are stored by name and parsed back, and changes to notifications and
 * font are announced through events. Start keeps the screen awake and pushes the stored language
 * into Localization.
 */
using System;
using UnityEngine;

public class ManagerPlayerSettings : Singleton<ManagerPlayerSettings>
{
    public delegate void ChangeFontCallBack();
    public static event ChangeNotificationsCallBack OnChangeNotifications;
    public event ChangeFontCallBack ChangeFontEvent;

    private const string KEY_ENABLED_MUSIC = "garbefen.zombie.survival.KEY_ENABLED_MUSIC";
    private const string KEY_ENABLED_EFFECTS = "garbefen.zombie.survival.KEY_ENABLED_EFFECTS";
    private const string KEY_AUDIO_GROUP = "garbefen.zombie.survival.KEY_AUDIO_GENERAL";
    private const string KEY_QUALITY = "garbefen.zombie.survival.KEY_QUALITY";
    private const string KEY_LANGUAGE = "garbefen.zombie.survival.KEY_LANGUAGE";
    private const string KEY_ENABLED_NOTIFICATIONS = "garbefen.zombie.survival.KEY_ENABLED_NOTIFICATIONS";

    public Font[] allFonts;
    public Font selectedFont;

    public bool MusicEnable
    {
        get { return ManagerPlayerPrefs.instance.GetBool(KEY_ENABLED_MUSIC, true); }
        set { ManagerPlayerPrefs.instance.SetBool(KEY_ENABLED_MUSIC, value); }
    }

    public bool EffectEnable
    {
        get { return ManagerPlayerPrefs.instance.GetBool(KEY_ENABLED_EFFECTS, true); }
        set { ManagerPlayerPrefs.instance.SetBool(KEY_ENABLED_EFFECTS, value); }
    }

    public void SetAudioGroupVol(AudioGroup audioGroup, float volNormalized)
    {
        // One key per group: the group's ToString is appended to the shared prefix.
        // GetAudioGroupVol builds the same key from AudioGroupController.audioGroup and falls back
        // to its initialVol.
        ManagerPlayerPrefs.instance.SetFloat(KEY_AUDIO_GROUP + audioGroup, volNormalized);
    }

    public float GetAudioGroupVol(AudioGroupController audioGroup)
    {
        return ManagerPlayerPrefs.instance.GetFloat(KEY_AUDIO_GROUP + audioGroup.audioGroup, audioGroup.initialVol);
    }


    private int nextFontIndex;

    public void ChangeFont()
    {
        // Takes the font at nextFontIndex, then advances with wraparound. With 3 fonts the picks
        // run 0, 1, 2, 0. allFonts must not be empty.
        selectedFont = allFonts[nextFontIndex];

        nextFontIndex++;

        if (nextFontIndex >= allFonts.Length)
        {
            nextFontIndex = 0;
        }

        LaunchChangeFontEvent();


        Resources.UnloadUnusedAssets();
    }

    private void LaunchChangeFontEvent()
    {
        if (ChangeFontEvent != null)
        {
            ChangeFontEvent();
        }
    }

    public Quality quality
    {
        get
        {
            string strQuality = ManagerPlayerPrefs.instance.GetString(KEY_QUALITY, Quality.HIGH.ToString());

            // Enum.Parse throws if the stored string is not a Quality name.
            return (Quality)Enum.Parse(typeof(Quality), strQuality);
        }
        set
        {
            ManagerPlayerPrefs.instance.SetString(KEY_QUALITY, value.ToString());
        }
    }

    public Language language
    {
        get
        {
            string strLanguage = ManagerPlayerPrefs.instance.GetString(KEY_LANGUAGE, GetCodeFromSystemLanguage());

            return (Language)Enum.Parse(typeof(Language), strLanguage);
        }
        set
        {
            ManagerPlayerPrefs.instance.SetString(KEY_LANGUAGE, value.ToString());
            // Reads language back through the getter, so Localization receives the value just
            // stored.
            Localization.language = language.ToString();
        }
    }

    public void NextLanguage()
    {

        // Wraps to the first value after the last. With 2 languages, index 1 becomes 2, which
        // exceeds total - 1, so 0 is set. This relies on Language values running from 0 to count -
        // 1.
        int total = Enum.GetValues(typeof(Language)).Length;
        int index = (int)language;
        index++;

        language = (Language) (index > total -1 ? 0 : index);

    }

    public bool NotificationsEnable
    {
        get
        {
            // Stored as 1 or 0; any stored value other than 1 reads as off.
            int enabled = ManagerPlayerPrefs.instance.GetInt(KEY_ENABLED_NOTIFICATIONS, 0);
            return enabled == 1;
        }
        set
        {
            int enabled = value ? 1 : 0;
            ManagerPlayerPrefs.instance.SetInt(KEY_ENABLED_NOTIFICATIONS, enabled);

            if (OnChangeNotifications != null)
            {
                // Listeners receive the value re-read from prefs, not value itself.
                OnChangeNotifications(NotificationsEnable);

            }
        }
    }

    public string GetCodeFromSystemLanguage()
    {
        SystemLanguage systemLanguage = Application.systemLanguage;
        string result = string.Empty;

        // The language getter parses the returned names as Language names; every system language
        // except Spanish maps to English.
        switch (systemLanguage)
        {
            case SystemLanguage.Spanish:
                result = "Spanish";
                break;
            case SystemLanguage.English:
                result = "English";
                break;
            default:
                result = "English";
                break;
        }
        return result;
    }


    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Localization.language = language.ToString();
    }

}
