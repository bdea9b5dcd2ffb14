/*
 * Declares rec_make_offline, a protobuf-net message with one signed int, nResult, at tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_make_offline")]
	public class rec_make_offline : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A negative nResult is sign-extended to 64 bits under TwosComplement and takes ten bytes
		/// on the wire, while zero is left out entirely.
		/// </summary>
		private int _nResult;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nResult
		{
			get { return _nResult; }
			set { _nResult = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
