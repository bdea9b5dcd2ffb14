/// <summary>
/// Plain holder of four string fields: uuid, msgid, idx and ext.
/// </summary>
public class CDLinkEvt
{
	public string uuid;

	public string msgid;

	public string idx;

	public string ext;
}
