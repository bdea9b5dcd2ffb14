/*
 * Declares four protobuf-net messages, req_login_game, rec_login_game, req_login_gateway and
 * rec_login_gateway, each a flat set of optional string and varint fields with no logic of its
 * own. A caller fills in the properties, and protobuf-net writes only the ones that differ from
 * their defaults; on reading, missing fields stay at 0, false or "". The classes share no state,
 * and each keeps its own extension object for fields it does not declare. Tag numbers restart at 1
 * in each class, because a tag only has meaning inside its own message.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_login_game")]
	public class req_login_game : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// nOpt is unsigned, and under TwosComplement it is a plain varint, so 1 encodes as 0x08
		/// 0x01 and 200 as 0x08 0xC8 0x01.
		/// </summary>
		private uint _nOpt;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nOpt
		{
			get { return _nOpt; }
			set { _nOpt = value; }
		}
		/// <summary>
		/// Strings in these messages are written as length-prefixed UTF-8, so a five-character
		/// ASCII nUID at tag 2 takes 0x12, then 0x05, then five bytes.
		/// </summary>
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		/// <summary>
		/// nWebParam and the string fields after it default to "", so reading a message that lacks
		/// them gives empty strings, not null.
		/// </summary>
		private string _nWebParam = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nWebParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nWebParam
		{
			get { return _nWebParam; }
			set { _nWebParam = value; }
		}
		private string _nDidInf = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nDidInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nDidInf
		{
			get { return _nDidInf; }
			set { _nDidInf = value; }
		}
		private string _nDist = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nDist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nDist
		{
			get { return _nDist; }
			set { _nDist = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// rec_login_game numbers its own fields from tag 1 again, and its nUID sits at tag 5, so the
	/// same property name can map to different tags in different messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_login_game")]
	public class rec_login_game : global::ProtoBuf.IExtensible
	{
		private uint _nCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// nToken is a ulong varint, so even values up to 2^64 - 1 take at most ten bytes.
		/// </summary>
		private ulong _nToken;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nToken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nToken
		{
			get { return _nToken; }
			set { _nToken = value; }
		}
		/// <summary>
		/// nGatewayAddr is stored exactly as received; nothing here parses its contents.
		/// </summary>
		private string _nGatewayAddr = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGatewayAddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nGatewayAddr
		{
			get { return _nGatewayAddr; }
			set { _nGatewayAddr = value; }
		}
		/// <summary>
		/// nCreateRole is sent only when true, so false and absent decode to the same value.
		/// </summary>
		private bool _nCreateRole;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nCreateRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nCreateRole
		{
			get { return _nCreateRole; }
			set { _nCreateRole = value; }
		}
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		private string _nAccount = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nAccount
		{
			get { return _nAccount; }
			set { _nAccount = value; }
		}
		private string _nLoginChat = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nLoginChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nLoginChat
		{
			get { return _nLoginChat; }
			set { _nLoginChat = value; }
		}
		/// <summary>
		/// Each of the four classes keeps its own extension slot, and unknown tags read into one
		/// instance are written out again only from that same instance.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_login_gateway")]
	public class req_login_gateway : global::ProtoBuf.IExtensible
	{
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		/// <summary>
		/// nCToken is an unsigned 64-bit varint at tag 2, so for example 1 encodes as 0x10 0x01.
		/// </summary>
		private ulong _nCToken;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCToken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nCToken
		{
			get { return _nCToken; }
			set { _nCToken = value; }
		}
		/// <summary>
		/// nHmac is carried as an ordinary string field; this type only stores it and does no
		/// computing or checking of its own.
		/// </summary>
		private string _nHmac = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nHmac", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nHmac
		{
			get { return _nHmac; }
			set { _nHmac = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// rec_login_gateway holds four unsigned varints, and all of them are omitted when zero, so an
	/// all-default instance encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_login_gateway")]
	public class rec_login_gateway : global::ProtoBuf.IExtensible
	{
		private uint _nCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		private ulong _nPlayerID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		private uint _nGameSta;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGameSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nGameSta
		{
			get { return _nGameSta; }
			set { _nGameSta = value; }
		}
		/// <summary>
		/// nMode at tag 4 is written with the key 0x20 when it is non-zero.
		/// </summary>
		private uint _nMode;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint nMode
		{
			get { return _nMode; }
			set { _nMode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
