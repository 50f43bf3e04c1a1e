/// <summary>
/// A reward handed to the player when a mission, achievement or gift is claimed.
/// </summary>
public interface Rewards
{
	void Give();
}
