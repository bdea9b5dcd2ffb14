/// <summary>
/// Holds one string array in its data field and has no behavior of its own.
/// </summary>
public class CDChatLocalData
{
	public string[] data;
}
