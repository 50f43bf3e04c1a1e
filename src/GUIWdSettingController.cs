/*
 * Toggle button for one player setting, chosen by soundType: music, effects or notifications.
 * ChangeSetting flips the stored value in ManagerPlayerSettings. UpdateUI then reads it back and
 * repaints the icon text, the optional ON/OFF label and three colours.
 */
using UnityEngine;

public class GUIWdSettingController : MonoBehaviour {
    #region FIELDS
    /// <summary>
    /// Holds the on/off icon names and labels; state.state may be left unassigned, since UpdateUI
    /// checks it before use.
    /// </summary>
    public SettingState state;
    public SettingType soundType;
    public UISprite spBackground;
    public UISprite spBackgroundState;
    public UILabel lbTitle;
    #endregion

    #region UNITY
    private void OnEnable() {
        UpdateUI();
    }
    #endregion

    #region PUBLIC_METHODS
    public void ChangeSetting() {
        switch (soundType) {
            case SettingType.MUSIC:
                ManagerPlayerSettings.instance.MusicEnable = !ManagerPlayerSettings.instance.MusicEnable;
                // Only music refreshes the audio manager here; the effect and notification toggles
                // just store the new value through ManagerPlayerSettings.
                ManagerAudio.instance.UpdateAudio();
                break;

            case SettingType.EFFECTS:
                ManagerPlayerSettings.instance.EffectEnable = !ManagerPlayerSettings.instance.EffectEnable;
                break;
            case SettingType.NOTIFICATIONS:
                ManagerPlayerSettings.instance.NotificationsEnable = !ManagerPlayerSettings.instance.NotificationsEnable;
                break;
        }

        UpdateUI();
        ManagerAudio.instance.clipsController.PlayButtonClick();
    }
    #endregion

    #region PRIVATE_METHODS
    private void UpdateUI() {
        // Stays false for any soundType not handled below, which draws the off state.
        bool enabled = false;

        switch (soundType) {
            case SettingType.MUSIC:
                enabled = ManagerPlayerSettings.instance.MusicEnable;
                break;

            case SettingType.EFFECTS:
                enabled = ManagerPlayerSettings.instance.EffectEnable;
                break;
            case SettingType.NOTIFICATIONS:
                enabled = ManagerPlayerSettings.instance.NotificationsEnable;
                break;

        }

        // On uses GUIUtilsManager's itemBlue and the localized ON text for the label and both
        // sprites; off uses itemGrey and OFF.
        if (enabled) {
            state.icon.text = state.nameOn;
            if (state.state) {
                state.state.text = ManagerLanguage.instance.GetText("ON");
            }
            spBackground.color = GUIUtilsManager.instance.itemBlue;
            spBackgroundState.color = GUIUtilsManager.instance.itemBlue;
            lbTitle.color = GUIUtilsManager.instance.itemBlue;
        }
        else {
            state.icon.text = state.nameOff;
            if (state.state) {
                state.state.text = ManagerLanguage.instance.GetText("OFF");
            }
            spBackground.color = GUIUtilsManager.instance.itemGrey;
            spBackgroundState.color = GUIUtilsManager.instance.itemGrey;
            lbTitle.color = GUIUtilsManager.instance.itemGrey;
        }
    }
    #endregion
}
