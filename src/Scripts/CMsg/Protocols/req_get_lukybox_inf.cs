/*
 * Declares req_get_lukybox_inf, a field-less protobuf-net contract whose serialized form is zero
 * bytes long.
 */
using UnityEngine;
using System;
using ProtoBuf;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_lukybox_inf")]
        public class req_get_lukybox_inf : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Holds any fields found on the wire, since the class declares no properties to
            /// receive them.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            
            public req_get_lukybox_inf() {}
            
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
