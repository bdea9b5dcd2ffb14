/*
 * Declares req_modify_inf and rec_modify_inf, two protobuf-net messages of optional fields: the
 * first holds a string, two signed ints and a ulong, the second an int and a bool. Any field equal
 * to its default is left out, so a req_modify_inf with only nName set encodes just tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_modify_inf")]
	public class req_modify_inf : global::ProtoBuf.IExtensible
	{
		private string _nName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nName
		{
			get { return _nName; }
			set { _nName = value; }
		}
		/// <summary>
		/// nSex is a signed int here, while rec_join_player carries nSex as a uint, so a value
		/// passed between the two needs an explicit cast.
		/// </summary>
		private int _nSex;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		/// <summary>
		/// nIcon is a ulong varint, so 1000 at tag 3 encodes as 0x18 0xE8 0x07.
		/// </summary>
		private ulong _nIcon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nIcon
		{
			get { return _nIcon; }
			set { _nIcon = value; }
		}
		private int _nGirlPrivil;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_modify_inf")]
	public class rec_modify_inf : global::ProtoBuf.IExtensible
	{
		private int _nCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// nFirstModify is written only when true, so an instance with nCode 0 and nFirstModify
		/// false encodes to zero bytes.
		/// </summary>
		private bool _nFirstModify;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFirstModify", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool nFirstModify
		{
			get { return _nFirstModify; }
			set { _nFirstModify = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
