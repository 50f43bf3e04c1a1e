/// <summary>
/// Something that counts real time; ManagerTime hands it the seconds gone each frame.
/// </summary>
public interface ITimeable
{
	void AddTime(double timeAmount);
}
