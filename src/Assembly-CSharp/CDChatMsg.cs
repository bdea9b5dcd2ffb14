/*
 * Carries one chat message with its sender's profile fields, where msg_uid and channel are marked
 * NonSerialized. Three predicates classify the message by duration and id, with ids 1 to 99
 * counted as default entries.
 */
using System;

public class CDChatMsg
{
	[NonSerialized]
	public ulong msg_uid;

	[NonSerialized]
	public int channel;

	public ulong player_id;

	public string from_uid;

	public string to_uid;

	public string content;

	public int id;

	public int duration;

	public string vcode;

	public string nick;

	public uint sex;

	public int girlVIP;

	public int vip;

	public ulong icon;

	public int stage;

	public string location;

	public string special;

	/// <summary>
	/// Example: duration 5 with id 0 or 150 gives true, while id 42 gives false because it falls in
	/// the default range.
	/// </summary>
	public bool IsPlayerAudio()
	{
		return this.duration > 0 && (this.id == 0 || this.id >= 100);
	}

	public bool IsDefaultAudio()
	{
		return this.duration > 0 && this.id > 0 && this.id < 100;
	}

	public bool IsDefault()
	{
		return this.id > 0 && this.id < 100;
	}
}
