/*
 * Declares the empty protobuf-net message contract req_energy_fetch_list. It serializes to zero
 * bytes and keeps any incoming fields in its extension store.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_energy_fetch_list")]
    public class req_energy_fetch_list : global::ProtoBuf.IExtensible
    {
        public req_energy_fetch_list() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
