/*
 * Declares req_match_game and rec_match_game, two protobuf-net messages whose properties are plain
 * get/set wrappers over private fields. Both carry a nMode, a string nRoomID and an int nChose,
 * but under different tag numbers: nRoomID, for example, is tag 6 in req_match_game and tag 3 in
 * rec_match_game. Values equal to their defaults are left out when writing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_match_game")]
	public class req_match_game : global::ProtoBuf.IExtensible
	{
		private uint _nMode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nMode
		{
			get { return _nMode; }
			set { _nMode = value; }
		}
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		/// <summary>
		/// nChip is unsigned, so it cannot hold a negative amount; values up to 127 take one byte
		/// after the key 0x18.
		/// </summary>
		private uint _nChip;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nChip
		{
			get { return _nChip; }
			set { _nChip = value; }
		}
		/// <summary>
		/// nFollowerUID is optional like the rest, so an empty string and an absent field read back
		/// the same.
		/// </summary>
		private string _nFollowerUID = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nFollowerUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nFollowerUID
		{
			get { return _nFollowerUID; }
			set { _nFollowerUID = value; }
		}
		/// <summary>
		/// nReback defaults to false and is written only when true, as key 0x28 followed by 0x01.
		/// </summary>
		private bool _nReback;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nReback", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nReback
		{
			get { return _nReback; }
			set { _nReback = value; }
		}
		/// <summary>
		/// nRoomID is a string here rather than a number, so whatever text is set is sent
		/// unchanged.
		/// </summary>
		private string _nRoomID = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nRoomID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nRoomID
		{
			get { return _nRoomID; }
			set { _nRoomID = value; }
		}
		/// <summary>
		/// nChose is signed: a value of -1 is encoded in ten bytes, while 0 is not written at all.
		/// </summary>
		private int _nChose;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nChose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nChose
		{
			get { return _nChose; }
			set { _nChose = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// rec_match_game renumbers the shared fields, with nCode at tag 1, nMode at tag 2, nRoomID at
	/// tag 3 and nChose at tag 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_match_game")]
	public class rec_match_game : global::ProtoBuf.IExtensible
	{
		private uint _nCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		private uint _nMode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nMode
		{
			get { return _nMode; }
			set { _nMode = value; }
		}
		private string _nRoomID = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nRoomID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nRoomID
		{
			get { return _nRoomID; }
			set { _nRoomID = value; }
		}
		private int _nChose;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nChose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nChose
		{
			get { return _nChose; }
			set { _nChose = value; }
		}
		/// <summary>
		/// As in req_match_game, this extension slot keeps tags the class does not declare, so they
		/// survive a read followed by a write of the same object.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
