/*
 * Declares protobuf-net message contracts for relation lists, friend lists and player records,
 * each a plain data holder with no behavior beyond storing property values. A ProtoBuf.Serializer
 * call reads the ProtoMember attributes to write each property as a tagged field, and on read it
 * creates an instance and fills it through the same properties. Two reply types nest the record
 * types as repeated sub-messages, and two request types carry no fields at all. Every class keeps
 * an extension slot, so fields it does not declare survive a read-then-write round trip. Tag
 * numbers and wire types, not property names, decide whether both ends agree on the bytes.
 */
namespace protobuf
{
	/// <summary>
	/// The ProtoContract Name is the message name used for schema output. On the wire only the
	/// field numbers below are written, so renaming the class or a property leaves the bytes
	/// unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CRelationsListInf")]
	public class CRelationsListInf : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The deserializer calls this parameterless constructor before it fills properties. The
		/// field initializers, not the constructor body, supply the starting values.
		/// </summary>
		public CRelationsListInf() {}
		
		/// <summary>
		/// Each scalar field starts at the value its DefaultValue attribute names. With IsRequired
		/// false, the serializer omits a field whose value equals that default, so an empty nUID is
		/// sent as nothing and reads back as this initializer. Changing only the initializer or
		/// only the attribute would make an omitted field read back differently from what the
		/// sender held.
		/// </summary>
		private string _nUID = "";
		/// <summary>
		/// Tag 1 with DataFormat.Default on a string is a length-delimited UTF-8 field. The key is
		/// (1&lt;&lt;3)|2 = 0x0A, followed by the byte length and then the bytes, so "ab" becomes
		/// 0A 02 61 62.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		private string _nMarks = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nMarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nMarks
		{
			get { return _nMarks; }
			set { _nMarks = value; }
		}
		private int _nLevel = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint. After the key 0x20, 300 becomes AC 02.
		/// Any negative value, such as -1, is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nLevel
		{
			get { return _nLevel; }
			set { _nLevel = value; }
		}
		private int _nSex = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		private int _nCups = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nCups", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCups
		{
			get { return _nCups; }
			set { _nCups = value; }
		}
		private int _nSta = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSta
		{
			get { return _nSta; }
			set { _nSta = value; }
		}
		private string _nRetInf = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nRetInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nRetInf
		{
			get { return _nRetInf; }
			set { _nRetInf = value; }
		}
		private ulong _nIcon = default(ulong);
		/// <summary>
		/// Values up to ulong.MaxValue encode as up to ten varint bytes. A peer that reads this tag
		/// as a signed 64-bit field would see values of 2^63 and above as negative.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}
		private int _nGirlPrivil = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		/// <summary>
		/// The list is created once and exposed without a setter, so deserialization adds decoded
		/// ints to this same instance. A message without tag 11 leaves the list empty rather than
		/// null. Elements are written unpacked, one key per element, and callers change the list by
		/// clearing or adding to it in place.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _nSubscribe = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"nSubscribe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> nSubscribe
		{
			get { return _nSubscribe; }
		}
	  
		private int _nFollows = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nFollows", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nFollows
		{
			get { return _nFollows; }
			set { _nFollows = value; }
		}
		private int _nFans = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nFans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nFans
		{
			get { return _nFans; }
			set { _nFans = value; }
		}
		private bool _nFriend = default(bool);
		/// <summary>
		/// A bool is a varint of 0 or 1. With key (14&lt;&lt;3)|0 = 0x70, true is sent as 70 01,
		/// and false is left out entirely.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nFriend
		{
			get { return _nFriend; }
			set { _nFriend = value; }
		}
		private bool _nJoin = default(bool);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nJoin
		{
			get { return _nJoin; }
			set { _nJoin = value; }
		}
		private bool _nFollow = default(bool);
		/// <summary>
		/// Tags 16 and above need a two-byte key. For tag 16 as a varint field, 16&lt;&lt;3 = 128,
		/// which encodes as 80 01, while tags 1 to 15 fit in one key byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nFollow
		{
			get { return _nFollow; }
			set { _nFollow = value; }
		}
		private int _nLv = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nLv
		{
			get { return _nLv; }
			set { _nLv = value; }
		}
		private string _nIP = "";
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nIP
		{
			get { return _nIP; }
			set { _nIP = value; }
		}
		private int _nStage = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nStage
		{
			get { return _nStage; }
			set { _nStage = value; }
		}
		private int _nVip = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nVip
		{
			get { return _nVip; }
			set { _nVip = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, and protobuf-net
		/// writes them back when the instance is serialized again. GetExtensionObject creates the
		/// holder lazily, only when createIfMissing is true. The explicit interface implementation
		/// keeps it off the public surface.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply carrying nCode, a page of CRelationsListInf records and two paging counters. Each
	/// record is a nested message, written as a length-delimited tag-2 field that holds a full
	/// CRelationsListInf encoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_follow")]
	public class rec_get_follow : global::ProtoBuf.IExtensible
	{
		public rec_get_follow() {}
		
		/// <summary>
		/// nCode is unsigned here but signed in rec_get_friend_list. Both are varints, so the two
		/// encodings match only for non-negative values.
		/// </summary>
		private uint _nCode = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// DataFormat.Default on a list of contract types writes each element as its own
		/// length-prefixed sub-message under tag 2, in list order. An element whose fields all hold
		/// defaults encodes as 12 00. On read, elements are appended to the existing list, so
		/// merging into a reused instance adds to what is already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CRelationsListInf> _nRelationList = new global::System.Collections.Generic.List<CRelationsListInf>();
		[global::ProtoBuf.ProtoMember(2, Name=@"nRelationList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CRelationsListInf> nRelationList
		{
			get { return _nRelationList; }
		}
	  
		/// <summary>
		/// nCurPage and nTotalPage are taken as sent. Nothing here checks that the current page
		/// lies within the total, and both read as 0 when omitted.
		/// </summary>
		private int _nCurPage = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCurPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCurPage
		{
			get { return _nCurPage; }
			set { _nCurPage = value; }
		}
		private int _nTotalPage = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTotalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nTotalPage
		{
			get { return _nTotalPage; }
			set { _nTotalPage = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request with no fields, so it serializes to zero bytes. Its message type has to be conveyed
	/// outside these bytes, and any bytes received for it are kept only in the extension slot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_friend_list")]
	public class req_get_friend_list : global::ProtoBuf.IExtensible
	{
		public req_get_friend_list() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Per-friend record nested in rec_get_friend_list. It shares nUID and nName at tags 1 and 2
	/// with CRelationsListInf, but nIcon, nSex and nGirlPrivil sit at 3, 4 and 5 here instead of 9,
	/// 5 and 10. The two types' bytes are therefore not interchangeable.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CFriendObjInf")]
	public class CFriendObjInf : global::ProtoBuf.IExtensible
	{
		public CFriendObjInf() {}
		
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		private ulong _nIcon = default(ulong);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}
		private int _nSex = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		private int _nGirlPrivil = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		/// <summary>
		/// Tag 6 is an int here and in CRelationsListInf, where it is nCups. Decoding one type's
		/// bytes as the other would therefore move that value across without any error.
		/// </summary>
		private int _nNice = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nNice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nNice
		{
			get { return _nNice; }
			set { _nNice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply holding nCode and the friend list. Unlike rec_get_follow, it carries no paging fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_get_friend_list")]
	public class rec_get_friend_list : global::ProtoBuf.IExtensible
	{
		public rec_get_friend_list() {}
		
		private int _nCode = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// Follows the same rules as nRelationList: one tag-2 sub-message per friend, appended on
		/// read, and an empty list when none arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CFriendObjInf> _nFriendList = new global::System.Collections.Generic.List<CFriendObjInf>();
		[global::ProtoBuf.ProtoMember(2, Name=@"nFriendList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CFriendObjInf> nFriendList
		{
			get { return _nFriendList; }
		}
	  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Another field-less request. Its empty encoding is byte-for-byte identical to
	/// req_get_friend_list, so the two can only be told apart outside the payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_get_gamble_inf")]
	public class req_get_gamble_inf : global::ProtoBuf.IExtensible
	{
		public req_get_gamble_inf() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The largest record here, mixing identifiers (nIndex, nPlayerID, nUID) with display data,
	/// counters and flags. Tags run without gaps from 1 to 29, and tags 16 to 29 each cost a
	/// two-byte key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CPlayerInf")]
	public class CPlayerInf : global::ProtoBuf.IExtensible
	{
		public CPlayerInf() {}
		
		private uint _nIndex = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nIndex
		{
			get { return _nIndex; }
			set { _nIndex = value; }
		}
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		private ulong _nIcon = default(ulong);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}
		private uint _nTool = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTool
		{
			get { return _nTool; }
			set { _nTool = value; }
		}
		/// <summary>
		/// nPlayerID is a numeric varint at tag 5 and nUID is a string at tag 6. Each is omitted on
		/// its own when it holds its default, so either can arrive without the other.
		/// </summary>
		private ulong _nPlayerID = default(ulong);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		private uint _nCup = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCup
		{
			get { return _nCup; }
			set { _nCup = value; }
		}
		/// <summary>
		/// nCurChips is a signed 64-bit varint without ZigZag. A value of 1000 takes two bytes (E8
		/// 07), while -1 takes ten.
		/// </summary>
		private long _nCurChips = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nCurChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long nCurChips
		{
			get { return _nCurChips; }
			set { _nCurChips = value; }
		}
		/// <summary>
		/// nSta, and further down nSex and nLevel, are uint here but int in CRelationsListInf. As
		/// varints, non-negative values encode identically either way.
		/// </summary>
		private uint _nSta = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nSta
		{
			get { return _nSta; }
			set { _nSta = value; }
		}
		private uint _nRank = default(uint);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nRank
		{
			get { return _nRank; }
			set { _nRank = value; }
		}
		private uint _nCallingLeft = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nCallingLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCallingLeft
		{
			get { return _nCallingLeft; }
			set { _nCallingLeft = value; }
		}
		/// <summary>
		/// The repeated nCurPoint uses tag 21 although it sits between tags 11 and 12 in the class.
		/// protobuf-net orders members by tag number, not declaration order, so moving this
		/// property leaves the encoding unchanged, but renumbering it would change it. Like the
		/// other lists, it is unpacked, appended on read and never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _nCurPoint = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(21, Name=@"nCurPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> nCurPoint
		{
			get { return _nCurPoint; }
		}
	  
		/// <summary>
		/// nDouble, nOut, nDirty and nFlower are each sent only when true. A receiver that merges
		/// an update into an existing CPlayerInf keeps a stored true when the update omits the
		/// field, so an update cannot reset any of these flags to false.
		/// </summary>
		private bool _nDouble = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nDouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nDouble
		{
			get { return _nDouble; }
			set { _nDouble = value; }
		}
		private uint _nSex = default(uint);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		private int _nGirlPrivil = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		private uint _nLevel = default(uint);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nLevel
		{
			get { return _nLevel; }
			set { _nLevel = value; }
		}
		private bool _nOut = default(bool);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nOut
		{
			get { return _nOut; }
			set { _nOut = value; }
		}
		private bool _nDirty = default(bool);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nDirty", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nDirty
		{
			get { return _nDirty; }
			set { _nDirty = value; }
		}
		/// <summary>
		/// nPlaySta is a signed int, unlike the uint nSta at tag 9, so a negative nPlaySta costs
		/// ten bytes on the wire.
		/// </summary>
		private int _nPlaySta = default(int);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nPlaySta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nPlaySta
		{
			get { return _nPlaySta; }
			set { _nPlaySta = value; }
		}
		private bool _nFlower = default(bool);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nFlower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nFlower
		{
			get { return _nFlower; }
			set { _nFlower = value; }
		}
		private int _nTeamID = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nTeamID
		{
			get { return _nTeamID; }
			set { _nTeamID = value; }
		}
		private int _nConWins = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"nConWins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nConWins
		{
			get { return _nConWins; }
			set { _nConWins = value; }
		}
		private int _nVoice = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"nVoice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nVoice
		{
			get { return _nVoice; }
			set { _nVoice = value; }
		}
		/// <summary>
		/// nGangID, nGangName and nGangDuty travel as independent fields at tags 24 to 26. Each is
		/// dropped when it holds its default, so a receiver may get a name without an ID or the
		/// reverse.
		/// </summary>
		private ulong _nGangID = default(ulong);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nGangID
		{
			get { return _nGangID; }
			set { _nGangID = value; }
		}
		private string _nGangName = "";
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nGangName
		{
			get { return _nGangName; }
			set { _nGangName = value; }
		}
		private int _nGangDuty = default(int);
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"nGangDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGangDuty
		{
			get { return _nGangDuty; }
			set { _nGangDuty = value; }
		}
		private int _nStage = default(int);
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nStage
		{
			get { return _nStage; }
			set { _nStage = value; }
		}
		private int _nVip = default(int);
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nVip
		{
			get { return _nVip; }
			set { _nVip = value; }
		}
		/// <summary>
		/// nDiceTool takes the last used tag, 29. Every number from 1 to 29 is already taken, so a
		/// new field must use 30 or above to avoid clashing with what the peer already decodes.
		/// </summary>
		private uint _nDiceTool = default(uint);
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"nDiceTool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nDiceTool
		{
			get { return _nDiceTool; }
			set { _nDiceTool = value; }
		}
		/// <summary>
		/// Same unknown-field slot as in the other contracts. Any tag outside 1 to 29 that arrives
		/// here is stored and re-emitted when this instance is serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
