/*
 * Declares rec_mint_finish, a protobuf-net message with no declared fields: it encodes to zero
 * bytes, and any fields a peer sends are kept only in the extension object.
 */
using System;
using ProtoBuf;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_mint_finish")]
	public class rec_mint_finish : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
