/*
 * Declares protobuf-net message contracts: classes whose names start with req_ carry parameters,
 * those starting with rec_ mostly carry an nCode plus data, and the C-prefixed classes appear as
 * entries inside the rec_ lists. Each property is bound to a wire tag by its ProtoMember
 * attribute, so the tag number, not the property name or its order in the class, decides how bytes
 * pair up with the peer. An optional field whose value equals its DefaultValue is left off the
 * wire and, when absent on read, keeps its initializer, so zero or empty and missing look alike.
 * Every class also holds an extension store so fields with undeclared tags survive a read and
 * rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protobuf
{
	#region Class/Enum

	#endregion

	#region Struct

	#region CTargetFactoryInf

	//野心工厂
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTargetFactoryInf")]
	public class CTargetFactoryInf : global::ProtoBuf.IExtensible
	{
		//放假ID
		private string _nUID = "";
		/// <summary>
		/// Tag 1 in this message; changing the number breaks reading bytes written under the old
		/// one. The DefaultValue matches the initializer, so an empty UID is not written and a
		/// message without tag 1 reads back as empty, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nUID")]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}

		//姓名
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nName")]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}

		//女神头像
		private int _nIcon = default(int);
		/// <summary>
		/// int with TwosComplement is written as a plain varint with no zigzag step: icon 5 takes
		/// one byte, 200 takes two, and a negative value would take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}

		//性别
		private int _nSex = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}

		//是否是女神特权
		private int _nGirlPrivil = default(int);
		/// <summary>
		/// Privilege flag kept as an int rather than a bool, so any integer can arrive here; 0 is
		/// the default and is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}

		//工厂等级
		private int _nFactroyLevel = default(int);
		/// <summary>
		/// Level 0 equals the DefaultValue and is never written, so a level of 0 and a missing tag
		/// 6 cannot be told apart by the receiver.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nFactroyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nFactroyLevel
		{
			get { return _nFactroyLevel; }
			set { _nFactroyLevel = value; }
		}

		//今日被偷的豆豆数
		private long _nBeans = default(long);
		/// <summary>
		/// long varint: a count of 300 encodes in two bytes, and only very large or negative counts
		/// reach the ten-byte maximum.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long nBeans
		{
			get { return _nBeans; }
			set { _nBeans = value; }
		}

		//被偷伤害值
		private int _nDamage = default(int);
		/// <summary>
		/// Same int encoding as the other counters; a damage of 0 is omitted from the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nDamage
		{
			get { return _nDamage; }
			set { _nDamage = value; }
		}
		/// <summary>
		/// Store for fields read under tags this class does not declare; it stays null until
		/// protobuf-net asks for it with createIfMissing set, so a message holding only known
		/// fields carries no extra buffer.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation, reachable only through the interface, which
		/// protobuf-net calls to keep and replay unknown fields. Extensible.GetExtensionObject
		/// builds the store through the ref argument when createIfMissing is true and otherwise
		/// returns whatever is already there.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_get_steal_target_inf

	//野心工厂可偷取列表
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_steal_target_inf")]
	public class rec_get_steal_target_inf : global::ProtoBuf.IExtensible
	{
		//结果码
		private int _nCode = default(int);
		/// <summary>
		/// Result code at tag 1; 0 is the default and is not written, so a reply that sets 0 and
		/// one that leaves it unset produce the same bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}

		//野心列表
		private readonly global::System.Collections.Generic.List<CTargetFactoryInf> _nTargetInf = new global::System.Collections.Generic.List<CTargetFactoryInf>();
		/// <summary>
		/// Repeated sub-message at tag 2: each CTargetFactoryInf is written as its own
		/// length-prefixed entry under tag 2, in list order, and an empty list writes nothing.
		/// Lists take neither IsRequired nor DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"nTargetInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CTargetFactoryInf> nTargetInf
		{
			// Getter only: the list is created once per instance and protobuf-net fills it by
			// adding entries, so deserializing into an instance that already holds entries appends
			// to them instead of replacing them; reuse an instance only after clearing the list.
			get { return _nTargetInf; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_get_task_award

	//获得任务奖励
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_task_award")]
	public class req_get_task_award : global::ProtoBuf.IExtensible
	{
		//任务ID
		private int _nTaskID = default(int);
		/// <summary>
		/// The sole payload of this request; task ID 0 is not written, so a request for task 0
		/// serializes to zero bytes, the same as an empty request.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nTaskID
		{
			get { return _nTaskID; }
			set { _nTaskID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_get_task_award

	//获得任务奖励
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_task_award")]
	public class rec_get_task_award : global::ProtoBuf.IExtensible
	{
		//结果码
		private int _nCode = default(int);
		/// <summary>
		/// Only field of this reply; a code of 0 yields an empty message on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_get_task_list

	//获得任务列表
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_task_list")]
	public class req_get_task_list : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With no declared fields, this request serializes to zero bytes unless unknown fields
		/// were captured into the extension store by an earlier read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region CTaskInf

	/// <summary>
	/// Entry type of rec_get_task_list.nTaskList, one per task, identified by nTaskID, with a
	/// status and two progress counters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTaskInf")]
	public class CTaskInf : global::ProtoBuf.IExtensible
	{
		//任务ID
		private int _nTaskID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nTaskID
		{
			get { return _nTaskID; }
			set { _nTaskID = value; }
		}

		//任务状态,0:未开始，1:进行中，2:已完成
		private int _nSta = default(int);
		/// <summary>
		/// State 0 is also the wire default, so a task in that state sends no tag 2 bytes; states 1
		/// and 2 take one byte each, and values outside 0 to 2 are not rejected here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSta
		{
			get { return _nSta; }
			set { _nSta = value; }
		}

		//进度1
		private int _nProce1 = default(int);
		/// <summary>
		/// nProce1 and nProce2 are separate counters at tags 3 and 4; nothing in this class relates
		/// one to the other or to nSta.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nProce1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nProce1
		{
			get { return _nProce1; }
			set { _nProce1 = value; }
		}

		//进度2
		private int _nProce2 = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nProce2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nProce2
		{
			get { return _nProce2; }
			set { _nProce2 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

	#region rec_get_task_list

	//获得任务列表
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_task_list")]
	public class rec_get_task_list : global::ProtoBuf.IExtensible
	{
		//结果码
		private int _nCode = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}

		//任务列表
		private readonly global::System.Collections.Generic.List<CTaskInf> _nTaskList = new global::System.Collections.Generic.List<CTaskInf>();
		/// <summary>
		/// Same repeated pattern as nTargetInf: one length-prefixed CTaskInf per entry under tag 2,
		/// nothing written when the list is empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"nTaskList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CTaskInf> nTaskList
		{
			get { return _nTaskList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_get_team_inf

	//请求玩家组队
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_team_inf")]
	public class req_get_team_inf : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Empty request: only the message type itself, plus any captured extension data, goes on
		/// the wire.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region CTeamerInf

	/// <summary>
	/// Entry type of rec_get_team_inf.nTeamInf. Unlike CTargetFactoryInf it uses uint for sex and
	/// level, ulong for icon and a ulong player ID, so these values cannot be negative and copying
	/// between the two classes needs explicit conversions.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTeamerInf")]
	public class CTeamerInf : global::ProtoBuf.IExtensible
	{
		//玩家ID
		private ulong _nPlayerID = default(ulong);
		/// <summary>
		/// ulong varint: small IDs take one or two bytes, while IDs at or above 2^63 take the full
		/// ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}

		//名字
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nName")]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}

		//性别
		private uint _nSex = default(uint);
		/// <summary>
		/// uint varint; because the type is unsigned, a negative value cannot be stored, unlike the
		/// int nSex in CTargetFactoryInf.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}

		//头像
		private ulong _nIcon = default(ulong);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}

		//是否女神特权
		private int _nGirlPrivil = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}

		//等级
		private uint _nLevel = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nLevel
		{
			get { return _nLevel; }
			set { _nLevel = value; }
		}

		//玩家的玩具
		private uint _nTool = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nTool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTool
		{
			get { return _nTool; }
			set { _nTool = value; }
		}

		//是不是队长，方便玩家操作加速功能
		private bool _nLeader = default(bool);
		/// <summary>
		/// bool with Default format is a one-byte varint 0 or 1; false equals the DefaultValue, so
		/// only leaders send tag 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nLeader
		{
			get { return _nLeader; }
			set { _nLeader = value; }
		}

		//奶牛铺位置
		private int _nLv = default(int);
		/// <summary>
		/// int at tag 9, distinct from nLevel at tag 6; the two are separate fields despite similar
		/// names.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nLv
		{
			get { return _nLv; }
			set { _nLv = value; }
		}

		//玩家阶段
		private int _nStage = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nStage
		{
			get { return _nStage; }
			set { _nStage = value; }
		}
		
		//VIP等级
		private int _nVip = 0;
		/// <summary>
		/// Initialized with the literal 0 instead of default(int); both are the same value, and
		/// DefaultValue(0) boxes an int matching the property type, so VIP level 0 is skipped on
		/// write like the other zero fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int nVip
		{
			get { return _nVip; }
			set { _nVip = value; }
		}

		/// <summary>
		/// Per-instance store for undeclared tags, created on demand by the method below.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_get_team_inf

	//请求玩家组队
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_team_inf")]
	public class rec_get_team_inf : global::ProtoBuf.IExtensible
	{
		//结果码
		private int _nCode = default(int);
		/// <summary>
		/// Result code at tag 1; 0 is omitted from the bytes like every other default here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}

		//队伍ID
		private ulong _nTeamID = default(ulong);
		/// <summary>
		/// Team ID at tag 2; a reply that omits it reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nTeamID
		{
			get { return _nTeamID; }
			set { _nTeamID = value; }
		}

		//队伍信息
		private readonly global::System.Collections.Generic.List<CTeamerInf> _nTeamInf = new global::System.Collections.Generic.List<CTeamerInf>();
		/// <summary>
		/// Repeated CTeamerInf entries under tag 3, in list order; each member is a separate
		/// length-prefixed sub-message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"nTeamInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CTeamerInf> nTeamInf
		{
			// Getter only, filled by appending during deserialization, so entries accumulate if
			// the same instance is read into twice without clearing.
			get { return _nTeamInf; }
		}

		//攻击那种类型的门，1:厕所，2:游戏机厅
		private int _nMode = default(int);
		/// <summary>
		/// Only 1 and 2 are listed above; a reply without tag 4 reads back as 0, which matches
		/// neither listed door type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nMode
		{
			get { return _nMode; }
			set { _nMode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_get_time_box_detail

	//获取宝箱界面道具列表
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_time_box_detail")]
	public class req_get_time_box_detail : global::ProtoBuf.IExtensible
	{
		//类型:0每日宝箱，1升级化妆间宝箱，2升级女仆房宝箱，3升级妹子卧室宝箱，4升级咖啡厅宝箱，5升级办公室宝箱，6升级舞池宝箱
		private int _nType = default(int);
		/// <summary>
		/// This class's only field uses tag 5, not 1, so the peer must write nType under tag 5;
		/// CTimeBoxInf carries the same type codes under tag 3, since tag numbers are scoped to
		/// each message. Type 0 (daily box) is the default and is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nType
		{
			get { return _nType; }
			set { _nType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_get_time_box_detail

	//返回宝箱界面道具列表
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_time_box_detail")]
	public class rec_get_time_box_detail : global::ProtoBuf.IExtensible
	{

		//结果码
		private int _nCode = default(int);
		
		/// <summary>
		/// Only a result code is declared, so this reply carries no box contents of its own; any
		/// other tags the peer sends land in the extension store.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_get_time_box_inf

	//获得宝箱前3个信息
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_time_box_inf")]
	public class req_get_time_box_inf : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Empty request; its bytes are empty unless extension data was kept from an earlier read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

	#region CTimeBoxInf

	//计时宝箱类型
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTimeBoxInf")]
	public class CTimeBoxInf : global::ProtoBuf.IExtensible
	{
		//距离打开状态的宝箱剩余时间，0:已开，其他为时间，单位为秒
		private int _nLeftTime = default(int);
		/// <summary>
		/// Seconds as an int varint: 0 means already open and, being the default, is not sent, so
		/// an opened box has no tag 1 at all; one hour left is 3600, which encodes in two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nLeftTime
		{
			get { return _nLeftTime; }
			set { _nLeftTime = value; }
		}

		//0未开，1未开且已经点击激活，2已开
		private int _nSta = default(int);
		/// <summary>
		/// Three states, 0 to 2; state 0 is the default, so an unopened box that has not been
		/// activated sends no tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSta
		{
			get { return _nSta; }
			set { _nSta = value; }
		}

		//类型:0每日宝箱，1升级化妆间宝箱，2升级女仆房宝箱，3升级妹子卧室宝箱，4升级咖啡厅宝箱，5升级办公室宝箱，6升级舞池宝箱
		private int _nType = default(int);
		/// <summary>
		/// Same type codes as req_get_time_box_detail.nType, but at tag 3 in this message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nType
		{
			get { return _nType; }
			set { _nType = value; }
		}

		//组标签,如有,则服务器限制唯一，客户端缓存相同组的宝箱康奈斯归到一组显示，0号组不显示组内顺序
		private int _nID = default(int);
		/// <summary>
		/// Group 0 is the default and is omitted, so a box in group 0 and one sent without tag 4
		/// read back the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nID
		{
			get { return _nID; }
			set { _nID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_get_time_box_inf

	//返回宝箱信息
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_time_box_inf")]
	public class rec_get_time_box_inf : global::ProtoBuf.IExtensible
	{
		//结果码
		private int _nCode = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}

		//返回宝箱信息
		private readonly global::System.Collections.Generic.List<CTimeBoxInf> _nTimeBox = new global::System.Collections.Generic.List<CTimeBoxInf>();
		/// <summary>
		/// Repeated CTimeBoxInf under tag 2; an empty reply list sends nothing, and reading into a
		/// reused instance appends.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"nTimeBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CTimeBoxInf> nTimeBox
		{
			get { return _nTimeBox; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region req_girlauth_gmget

	//请求图片原始信息
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_girlauth_gmget")]
	public class req_girlauth_gmget : global::ProtoBuf.IExtensible
	{
		//页数
		private int _nPage = default(int);
		/// <summary>
		/// Page number as a signed int; page 0 and an unset page produce the same bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nPage
		{
			get { return _nPage; }
			set { _nPage = value; }
		}

		//1:未审核,2:已审核
		private int _nType = default(int);
		/// <summary>
		/// Only 1 and 2 are listed; leaving it unset sends 0, which matches neither.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nType
		{
			get { return _nType; }
			set { _nType = value; }
		}

		//PlayerID 0代表全部
		private ulong _nPlayerID = default(ulong);
		/// <summary>
		/// Since 0 is both the default and the value for every player, a request that never sets
		/// this field asks for all players.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region CGirlAuthInf

	/// <summary>
	/// Entry type of rec_girlauth_gmget.nGirls, one per uploaded picture.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CGirlAuthInf")]
	public class CGirlAuthInf : global::ProtoBuf.IExtensible
	{
		//玩家ID
		private ulong _nPlayerID = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}

		//图片ID
		private ulong _nPic = default(ulong);
		/// <summary>
		/// Picture ID as a ulong varint, while the voice ID below is a string, so the two
		/// identifiers are handled differently on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nPic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPic
		{
			get { return _nPic; }
			set { _nPic = value; }
		}

		//语音ID
		private string _nVoice = "";
		/// <summary>
		/// String at tag 3; an empty voice ID equals the DefaultValue and is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nVoice")]
		[global::System.ComponentModel.DefaultValue("")]
		public string nVoice
		{
			get { return _nVoice; }
			set { _nVoice = value; }
		}

		//上传时间
		private uint _nTime = default(uint);
		/// <summary>
		/// Unsigned varint: any value up to 2^32−1 fits in at most five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTime
		{
			get { return _nTime; }
			set { _nTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region rec_girlauth_gmget

	//请求图片原始信息
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_girlauth_gmget")]
	public class rec_girlauth_gmget : global::ProtoBuf.IExtensible
	{
		//1:未审核,2:已审核
		private int _nType = default(int);
		/// <summary>
		/// Same 1 and 2 meanings as the request's nType, but stored at tag 1 here instead of tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nType
		{
			get { return _nType; }
			set { _nType = value; }
		}

		/// <summary>
		/// Repeated CGirlAuthInf at tag 2, getter-only like the other lists, so deserialization
		/// appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CGirlAuthInf> _nGirls = new global::System.Collections.Generic.List<CGirlAuthInf>();
		[global::ProtoBuf.ProtoMember(2, Name = @"nGirls", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CGirlAuthInf> nGirls
		{
			get { return _nGirls; }
		}

		//当前页数
		private uint _nCurPage = default(uint);
		/// <summary>
		/// Unsigned here although the request's nPage is a signed int; a negative page from the
		/// request has no matching value in this field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nCurPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCurPage
		{
			get { return _nCurPage; }
			set { _nCurPage = value; }
		}

		//总页数
		private uint _nTotalPage = default(uint);
		/// <summary>
		/// nTotalPage and nTotalCnt arrive as separate fields; nothing here derives one from the
		/// other, so both are used exactly as the peer sent them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nTotalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTotalPage
		{
			get { return _nTotalPage; }
			set { _nTotalPage = value; }
		}

		//总记录数
		private uint _nTotalCnt = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nTotalCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTotalCnt
		{
			get { return _nTotalCnt; }
			set { _nTotalCnt = value; }
		}

		//当日提交数
		private uint _nTodaySubmitCnt = default(uint);
		/// <summary>
		/// Tags 6 to 9 hold four independent counters, today's and total submissions and passes; a
		/// count of 0 is not sent and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nTodaySubmitCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTodaySubmitCnt
		{
			get { return _nTodaySubmitCnt; }
			set { _nTodaySubmitCnt = value; }
		}

		//总的提交数
		private uint _nTotalSubmitCnt = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nTotalSubmitCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTotalSubmitCnt
		{
			get { return _nTotalSubmitCnt; }
			set { _nTotalSubmitCnt = value; }
		}

		//当日通过数
		private uint _nTodayPassCnt = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nTodayPassCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTodayPassCnt
		{
			get { return _nTodayPassCnt; }
			set { _nTodayPassCnt = value; }
		}

		//总的通过数
		private uint _nTotalPassCnt = default(uint);
		/// <summary>
		/// uint varint like the other counters; no relation such as total being at least today's
		/// count is enforced by this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nTotalPassCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTotalPassCnt
		{
			get { return _nTotalPassCnt; }
			set { _nTotalPassCnt = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion

	#region CGirlAuthRet

	//返回图片审核结果
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CGirlAuthRet")]
	public class CGirlAuthRet : global::ProtoBuf.IExtensible
	{

		//玩家ID
		private ulong _nPlayerID = default(ulong);
		/// <summary>
		/// Player ID at tag 1, the same tag and type as in CGirlAuthInf.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}

		//审核结果
		private int _nRet = default(int);
		/// <summary>
		/// The result values are not listed here; 0 is the default and is omitted, so a result of 0
		/// and a missing tag 2 read back alike.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nRet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nRet
		{
			get { return _nRet; }
			set { _nRet = value; }
		}
		/// <summary>
		/// Holds undeclared tags for this result message, like the other classes' stores.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

	#endregion





	#endregion

}
