/*
 * Declares req_make_black, a protobuf-net message with a signed varint nOpt at tag 1 and a string
 * nUID at tag 2, both optional.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_make_black")]
	public class req_make_black : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the unsigned nCode in rec_make_black, nOpt is a signed int, so a negative value
		/// can be stored here, and it encodes in ten bytes.
		/// </summary>
		private int _nOpt;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nOpt
		{
			get { return _nOpt; }
			set { _nOpt = value; }
		}
		private string _nUID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
