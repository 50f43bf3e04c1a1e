/*
 * Serializable labels and on/off icon names for one setting toggle.
 */
using System;

[Serializable]
public class SettingState {
    public UILabel icon;
    public UILabel state;
    public string nameOff;
    public string nameOn;
}
