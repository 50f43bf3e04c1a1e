/// <summary>
/// One in-game message: id is the language key of its title, icon the glyph shown beside it.
/// </summary>
public class MessageNotification
{
	public string id;
	public string icon;

	public MessageNotification(string id, string icon)
	{
		this.id = id;
		this.icon = icon;
	}
}
