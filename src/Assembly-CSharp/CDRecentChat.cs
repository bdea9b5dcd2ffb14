/// <summary>
/// Holds one recent-chat entry. The constructor sets the peer's profile fields and lets vip default
/// to 0, which leaves content null and unread at zero until other code sets them.
/// </summary>
public class CDRecentChat
{
	public string uid;

	public string nick;

	public uint sex;

	public int girlVIP;

	public int stage;

	public ulong icon;

	public int vip;

	public string location;

	public string content;

	public int unread;

	public ulong player_id;

	public CDRecentChat(string uid, string nick, uint sex, ulong icon, string location, ulong player_id, int girlVIP, int stage, int vip = 0)
	{
		this.uid = uid;
		this.nick = nick;
		this.sex = sex;
		this.girlVIP = girlVIP;
		this.icon = icon;
		this.location = location;
		this.player_id = player_id;
		this.stage = stage;
		this.vip = vip;
	}
}
