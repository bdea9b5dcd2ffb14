/// <summary>
/// Plain data holder: an option command type, text content and a duration.
/// </summary>
public class CDCallData
{
	public EGameOptCmd type;

	public string content;

	public int duration;
}
