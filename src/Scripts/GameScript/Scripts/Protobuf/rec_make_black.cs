/*
 * Declares rec_make_black, a protobuf-net message that carries only the unsigned varint nCode
 * under tag 1; a zero nCode is not written, so the encoded message is then empty.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_make_black")]
	public class rec_make_black : global::ProtoBuf.IExtensible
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
		/// Holds any tags this class does not declare, so they are written out again when the same
		/// object is serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
