/*
 * Declares the protobuf-net contract rec_get_login_reward_inf, with a varint int nCode at tag 1
 * and a repeated int list nLoginReward at tag 3. Tag 2 is not declared, so a tag-2 field arriving
 * on the wire is kept in the extension object rather than mapped to a property.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_login_reward_inf")]
        public class rec_get_login_reward_inf : global::ProtoBuf.IExtensible
        {
            public rec_get_login_reward_inf() {}
            
            private int _nCode;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCode
            {
              get { return _nCode; }
              set { _nCode = value; }
            }
            private readonly global::System.Collections.Generic.List<int> _nLoginReward = new global::System.Collections.Generic.List<int>();
            /// <summary>
            /// The list is not packed, so each element gets its own one-byte key 24 (tag 3, wire
            /// type 0); the list [5, 7] encodes as 24 5 24 7.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, Name=@"nLoginReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> nLoginReward
            {
              get { return _nLoginReward; }
            }
        
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
