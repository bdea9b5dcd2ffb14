/*
 * Declares req_get_personal_center_inf, a protobuf-net contract with the same field types and tags
 * as req_get_other_player_inf: a ulong nPlayerID at tag 1 and a string nUID at tag 2. As a result,
 * the two produce identical bytes for equal values.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_personal_center_inf")]
        public class req_get_personal_center_inf : global::ProtoBuf.IExtensible
        {
            public req_get_personal_center_inf() {}
            
            private ulong _nPlayerID;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(ulong))]
            public ulong nPlayerID
            {
              get { return _nPlayerID; }
              set { _nPlayerID = value; }
            }
            private string _nUID = "";
            /// <summary>
            /// An empty nUID is the default and is not written, so an instance with only nPlayerID
            /// set encodes to just its tag-1 key and varint.
            /// </summary>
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
