/*
 * Declares req_log_event, a protobuf-net message whose single field, event_id, is a signed varint
 * at tag 1.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_log_event")]
	public class req_log_event : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An event_id of 0 is not written, which leaves an empty message; event_id = 7 encodes as
		/// the two bytes 0x08 0x07.
		/// </summary>
		private int _event_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int event_id
		{
			get { return _event_id; }
			set { _event_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
