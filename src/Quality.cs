/// <summary>
/// Graphics quality, saved by name.
/// </summary>
public enum Quality
{
	HIGH
}
