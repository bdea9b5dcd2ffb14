/*
 * Holds the row types for the VIP, wheel and wheel-box configuration tables, each paired with a
 * ConfigBase subclass that passes "id" to its base. The VIP row parses its JSON text columns only
 * when asked. GetPrivilegeData turns privilege into key/value pairs, and GetGiftData turns gift
 * into nested int lists through parseArrayTwo and parseIntList. Each result is cached in a field
 * on the first call. The count properties look up the VIP row for the player's current level and
 * cache one privilege value each.
 */
using System.Collections.Generic;
using System;
using LitJson;
[Serializable]
public class Configtb_vipLine
{
    //id
    public int id;
    //名称
    public string name;
    //充值金额
    public int RMB;
    //vip特权
    public string privilege;
    //本级礼盒
    public string gift;


	/// <summary>
	/// Null means not yet parsed. After the first GetPrivilegeData call it is never null again, so
	/// each row parses its privilege text once.
	/// </summary>
	KeyValue<int,int>[] _privilege_data ;
	public KeyValue<int,int>[] GetPrivilegeData ()
	{
		if (_privilege_data == null) {
			if (!string.IsNullOrEmpty (privilege)) {
				JsonData jsondata = JsonMapper.ToObject (privilege);
				// Each element must be a two-item array whose items convert to int:
				// "[[1,5],[2,3]]" gives (1,5) and (2,3). An empty or non-array value skips the
				// loop and falls through to the empty array below.
				if (jsondata.IsArray && jsondata.Count != 0) {
					_privilege_data = new KeyValue<int, int>[jsondata.Count];
					for (int i = 0; i < jsondata.Count; i++)
					{
						_privilege_data [i] = new KeyValue<int,int>((int)jsondata [i] [0], (int)jsondata [i] [1]);
					}
				}
			}
			// An empty array, not null, is cached for empty or unusable text, so callers can loop
			// without a null check and the text is not parsed again.
			if (_privilege_data == null)
				_privilege_data = new KeyValue<int, int> [0];
		}
		return _privilege_data;
	}

	/// <summary>
	/// Filled on the first GetGiftData call; an empty gift string caches an empty list.
	/// </summary>
	List<List<int>> _gift_data;
	public List<List<int>> GetGiftData(){
				if (_gift_data == null)
			_gift_data = parseArrayTwo (gift);
		return _gift_data;
	}

	List<int> parseIntList(string str)
	{
		List<int> listResult = new List<int>();
		if (!string.IsNullOrEmpty (str)) {
			JsonData _json = JsonMapper.ToObject (str);
			if (_json.Count != 0) {
				for (int i = 0; i < _json.Count; i++) {
					// Each element is turned into text and parsed, so "[1,2]" yields 1 and 2. An
					// element whose text is not an integer makes int.Parse throw FormatException.
					listResult.Add (int.Parse (_json [i] + ""));
				}
			}
		}

		return listResult;
	}

	public List< List<int> > parseArrayTwo(string str)
	{
		List< List<int> > arrayTwo = new List< List<int> >();
		if (!string.IsNullOrEmpty (str)) {
			JsonData _json = JsonMapper.ToObject (str);
			if (_json.Count != 0) {
				for (int i = 0; i < _json.Count; i++) {
 					// Each inner element is written back to JSON text and parsed on its own, so
 					// "[[1,2],[3]]" yields [[1,2],[3]].
 					arrayTwo.Add(parseIntList (JsonMapper.ToJson(_json [i])));
				}
			}
		}

		return arrayTwo;
	}

	/// <summary>
	/// -1 means not yet looked up. Each count property stores its result in its field once and does
	/// not look it up again, so a later change of the player's VIP level is not seen by this
	/// instance.
	/// </summary>
	int _count_force = -1;
	int _count_stage = -1;
	int _count_credit = -1;
	int _count_active = -1;
	int _count_fund = -1;
	int _count_rem = -1;

	public int countForce {
		get {
			if (_count_force == -1) {
				// The lookup uses the player's current VIP level rather than this row's own
				// privilege text. A missing row or a missing privilege key leaves the count at 0.
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.force) {
							_count_force = vipData [i].value;
							return _count_force;
						}
					}
				}
				_count_force = 0;
			}
			return _count_force;
		}
	}

	public int countStage {
		get {
			if (_count_stage == -1) {
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.stageCount) {
							_count_stage = vipData [i].value;
							return _count_stage;
						}
					}
				}
				_count_stage = 0;
			}
			return _count_stage;
		}
	}

	public int countCredit {
		get {
			if (_count_credit == -1) {
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.CreditCount) {
							_count_credit = vipData [i].value;
							return _count_credit;
						}
					}
				}
				_count_credit = 0;
			}
			return _count_credit;
		}
	}

	public int countActive {
		get {
			if (_count_active == -1) {
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.ActiveCount) {
							_count_active = vipData [i].value;
							return _count_active;
						}
					}
				}
				_count_active = 0;
			}
			return _count_active;
		}
	}

	public int countFund {
		get {
			if (_count_fund == -1) {
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.FundCount) {
							_count_fund = vipData [i].value;
							return _count_fund;
						}
					}
				}
				_count_fund = 0;
			}
			return _count_fund;
		}
	}

	public int countRem {
		get {
			if (_count_rem == -1) {
				Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip> ().GetLine (PlayerSystem.playerData.nVip);
				if (vipLine != null) {
					KeyValue<int, int>[] vipData = vipLine.GetPrivilegeData ();
					for (int i = 0; i < vipData.Length; i++) {
						if (vipData [i].key == (int)VipPrivilegeType.cleanCount) {
							_count_rem = vipData [i].value;
							return _count_rem;
						}
					}
				}
				_count_rem = 0;
			}
			return _count_rem;
		}
	}
}

/// <summary>
/// The private constructor means code outside this class cannot create instances with new.
/// </summary>
public class Configtb_vip:ConfigBase<Configtb_vipLine>
{
	private Configtb_vip() : base("id"){}
}

[Serializable]
public class Configtb_wheelLine
{
    //ID
    public int id;
    //名称
    public string name;
    //操作指引
    public string option;
    //结果图标
    public string icon;
    //位置
    public int location;
}

public class Configtb_wheel:ConfigBase<Configtb_wheelLine>
{
	private Configtb_wheel() : base("id"){}
}

[Serializable]
public class Configtb_wheel_boxLine
{
    //ID
    public int id;
    //类型
    public int type;
    //数量
    public int number;
    //图标
    public string icon;
    //品质
    public int quality;
}

public class Configtb_wheel_box:ConfigBase<Configtb_wheel_boxLine>
{
	private Configtb_wheel_box() : base("id"){}
}

public class MoneyName
{
    public EnumMoney type;
    public string name;
    public string icon;
}
