/// <summary>
/// Declares enums for collection scope, invite responses, match send modes and types, photo sizes,
/// connection states, time spans, and turn-based match outcomes and statuses; no logic.
/// </summary>
public enum GK_CollectionType
{
    FRIENDS,
    /// <summary>
    /// GLOBAL = 1 restates the value it would already get after FRIENDS at 0.
    /// </summary>
    GLOBAL = 1
}
public enum GK_InviteRecipientResponse
{
    Accepted,
    Declined,
    Failed,
    Incompatible,
    UnableToConnect,
    NoAnswer
}
public enum GK_MatchSendDataMode
{
    RELIABLE,
    UNRELIABLE
}
public enum GK_MatchType
{
    TurnBased, RealTime
}
public enum GK_PhotoSize
{
    GKPhotoSizeSmall, GKPhotoSizeNormal
}
public enum GK_PlayerConnectionState
{
    Unknown,
    Connected,
    Disconnected
}

public enum GK_TimeSpan
{
    TODAY,
    WEEK,
    /// <summary>
    /// ALL_TIME = 2 likewise matches its implicit position.
    /// </summary>
    ALL_TIME = 2
}
public enum GK_TurnBasedMatchOutcome
{
    None,
    Quit,
    Won,
    Lost,
    Tied,
    TimeExpired,
    First,
    Second,
    Third,
    Fourth
}
public enum GK_TurnBasedMatchStatus
{
    Unknown,
    Open,
    Ended,
    Matching
}
public enum GK_TurnBasedParticipantStatus
{
    Unknown,
    Invited,
    Declined,
    Matching,
    Active,
    Done
}
