/*
 * Declares rec_join_player, a flat protobuf-net message of twenty optional fields under tags 1 to
 * 20, mixing numbers, strings and flags. Each property is a plain get/set over a private field
 * with no checks, so any value is stored and sent as it is. protobuf-net matches fields by tag
 * number, so the tags and data formats must stay in step with the peer's schema. Values equal to
 * their declared default (0, false or "") are not written, and absent fields keep their initial
 * values when reading.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	/// <summary>
	/// The contract Name is the message name protobuf-net uses when it exports a schema; it is not
	/// part of the bytes on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_join_player")]
	public class rec_join_player : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 15 get one-byte keys, so nIndex = 5 at tag 1 encodes as 0x08 0x05, two bytes
		/// in all.
		/// </summary>
		private uint _nIndex;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nIndex
		{
			get { return _nIndex; }
			set { _nIndex = value; }
		}
		/// <summary>
		/// Strings start as "", so a reader that never receives tag 2 returns an empty string
		/// rather than null; a non-empty value is written as UTF-8 with a length prefix.
		/// </summary>
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		private ulong _nIcon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}
		private uint _nTool;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nTool
		{
			get { return _nTool; }
			set { _nTool = value; }
		}
		private ulong _nPlayerID;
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
		private uint _nCup;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCup
		{
			get { return _nCup; }
			set { _nCup = value; }
		}
		/// <summary>
		/// nCurChips is a signed long, so any negative amount costs ten bytes as a sign-extended
		/// varint, while zero is not sent.
		/// </summary>
		private long _nCurChips;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nCurChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long nCurChips
		{
			get { return _nCurChips; }
			set { _nCurChips = value; }
		}
		private uint _nSex;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		private int _nGirlPrivil;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		private uint _nLevel;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nLevel
		{
			get { return _nLevel; }
			set { _nLevel = value; }
		}
		/// <summary>
		/// A bool under DataFormat.Default is a varint 0 or 1; because false is the default, only
		/// true is written, as key 0x60 followed by 0x01 for tag 12.
		/// </summary>
		private bool _nDirty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nDirty", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nDirty
		{
			get { return _nDirty; }
			set { _nDirty = value; }
		}
		private int _nPlaySta;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nPlaySta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nPlaySta
		{
			get { return _nPlaySta; }
			set { _nPlaySta = value; }
		}
		private int _nTeamID;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nTeamID
		{
			get { return _nTeamID; }
			set { _nTeamID = value; }
		}
		private int _nVoice;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nVoice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nVoice
		{
			get { return _nVoice; }
			set { _nVoice = value; }
		}
		/// <summary>
		/// From tag 16 on, keys take two bytes: for a varint at tag 16 the key is (16 &lt;&lt; 3) =
		/// 128, written as 0x80 0x01.
		/// </summary>
		private ulong _nGangID;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nGangID
		{
			get { return _nGangID; }
			set { _nGangID = value; }
		}
		/// <summary>
		/// nGangName at tag 17 is length-delimited, so its key is (17 &lt;&lt; 3) | 2 = 138,
		/// written as 0x8A 0x01 before the length and the UTF-8 bytes.
		/// </summary>
		private string _nGangName = "";
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nGangName
		{
			get { return _nGangName; }
			set { _nGangName = value; }
		}
		private int _nGangDuty;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nGangDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGangDuty
		{
			get { return _nGangDuty; }
			set { _nGangDuty = value; }
		}
		private int _nStage;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nStage
		{
			get { return _nStage; }
			set { _nStage = value; }
		}
		/// <summary>
		/// nDiceTool holds the highest tag, 20. A new field needs an unused tag number, because a
		/// tag a peer already reads under another type or meaning would be decoded as that field.
		/// </summary>
		private uint _nDiceTool;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"nDiceTool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nDiceTool
		{
			get { return _nDiceTool; }
			set { _nDiceTool = value; }
		}
		/// <summary>
		/// Created lazily to hold the bytes of any tag not declared above, such as a tag 21, so
		/// they are written back when this object is serialized again; GetExtensionObject(false)
		/// returns null until something has been stored.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
