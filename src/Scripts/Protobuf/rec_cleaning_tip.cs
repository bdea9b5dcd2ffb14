/*
 * Declares the empty protobuf-net message contract rec_cleaning_tip. It serializes to zero bytes,
 * and any fields met while reading are kept only in the extension store.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_cleaning_tip")]
    public class rec_cleaning_tip : global::ProtoBuf.IExtensible
    {
        public rec_cleaning_tip() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
