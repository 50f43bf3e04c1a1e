/// <summary>
/// Declares shared enums, callback delegates and two interfaces for ads, billing, currency,
/// achievements, daily missions and rewards, audio groups and logging channels. No logic runs here;
/// these types only fix the vocabulary that other classes exchange. Some enums pin explicit values,
/// so their integers matter when stored or compared. For example, CurrencyType puts ALL at -2 and
/// NOT_FOUND at -1, which leaves HARD at 0, and AdvScene starts at NONE = -1.
/// </summary>
public enum ADS_TYPE
{
    DISCOUNT_PRICE,
    GIVE_CURRENCY
}
public enum ADS_TYPE_CONTROLLER
{
    NONE,ADMOB,CUSTOM
}
public enum AdsState
{
    NONE,ADS_SHOWING,
    ADS_CLOSED
}
public enum AdvScene
{
    NONE = -1,
    LOADING_START,
    LOADING,
    LOADING_NOT_SAVE
}
public delegate void ChangeGunCallBack(int position);
public delegate void ChangeNotificationsCallBack(bool enabled);
public delegate void CloudReadData(string data);
public delegate void CurrencyBalanceChangedCallBack(CurrencyType currency);
public delegate void DoActionCallBack();
public delegate void DoPurchase();
public delegate void DoSomethingOnCloseAds();
public delegate void DoTutorialActionCallBack();
public delegate void EnemyDestroyCallBack(int score);
public enum BundlePurchaseItemType
{
    /// <summary>
    /// Numbering starts at SUIT = 1, so GUN is 2, THROWABLE 3 and ENEMY 4; a default value of 0
    /// matches no member.
    /// </summary>
    SUIT=1,
    GUN,
    THROWABLE,
    ENEMY
}
public enum CurrencyType
{
    ALL = -2,
    NOT_FOUND = -1,
    HARD,
}
public enum GoodType
{
    HEALTH,COIN
}
public enum CurrencyPackType
{
    NONE,STARTER,BASIC,MEDIUM,BIG,MEGA,ULTIMATED
}
public enum CurrencyNoConsumbileType
{
    NONE,ADS
}
public enum IOSDateTimePickerMode
{
    /// <summary>
    /// Also starts at 1, so 0 is not a named mode.
    /// </summary>
    Time=1,
    Date,
    DateAndTime,
    CountdownTimer
}
/// <summary>
/// AchievementStatus and DailyMissionStatus have the same three states with the same values, 0 to
/// 2.
/// </summary>
[System.Serializable]
public enum AchievementStatus
{
    INCOMPLETE = 0,
    COMPLETE,
    CLAIMED
}
public enum AchievementType
{
    NONE = 0,
    SHOOT ,
    SHOOT_THROWABLE,
    COLLECTED_COINS,
    COLLECTED_HEALTH,
    DESTROY_ENEMY
}
public enum AudioGroup
{
    MASTER = 0,
    MUSIC,
    FX,
    GAMEPLAY_FX,
    UI
}

public enum AudioGroup_Gameplay
{
    NONE = 0,
    GAMEPLAY_ENEMY_FX,
    GAMEPLAY_ASTEROID_FX,
    GAMEPLAY_PICKED_FX
}

public enum CHANNELS
{
    DEFAULT,
    SUCCESS,
    WARNING,
    ERROR,
    DEBUG_1,
    DEBUG_2,
    DEBUG_3,
    DEBUG_4,
    DEBUG_5,
    DEBUG_6,
    DEBUG_7,
    DEBUG_8,
    DEBUG_9,
    SCENES,
    BILLING,
    TIME,
    SOCIAL,
    CLOUD,
    PLAYER_PREFS,
    ADS
}
[System.Serializable]
public enum DailyMissionStatus
{
    INCOMPLETE = 0,
    COMPLETE,
    CLAIMED
}
/// <summary>
/// Repeats AchievementType's values 0 to 5 and adds WATCH_VIDEOS as 6, so casting between the two
/// keeps its meaning only below 6.
/// </summary>
public enum DailyMissionType
{
    NONE = 0,
    SHOOT, 
    SHOOT_THROWABLE,  
    COLLECTED_COINS,
    COLLECTED_HEALTH, 
    DESTROY_ENEMY,  
    WATCH_VIDEOS 
}
public enum DailyRewardCategory
{
    CAT_1,
    CAT_2,
    CAT_3,
    CAT_4,
}

[System.Serializable]
public enum DailyRewardStatus
{
    /// <summary>
    /// UNASIGNED is the 0 value, so a default-initialised status reads as unassigned.
    /// </summary>
    UNASIGNED=0,
    WAITING,
    CURRENT,
    CLAIMED
}
public enum ENEMY_TYPE
{
    ZOMBIE
}

public interface IAds
{
    void OnEnable();
    void OnDisable();
    void LoadAdBanner();
    void ShowAdBanner();
    void HideAdBanner();
    void LoadAdVideo();
    void ShowAdVideo();
    /// <summary>
    /// The close callback is passed at load time, while the matching show method takes no argument.
    /// </summary>
    void LoadAdVideoWithPostProcess(DoSomethingOnCloseAds doSomethingOnCloseAds);
    void ShowAdVideoWithPostProcess();
}

public interface IBillingGain
{
    void Give();
}
