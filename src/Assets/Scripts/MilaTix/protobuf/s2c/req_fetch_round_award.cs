/*
 * An empty protobuf-net request with no fields of its own. It serializes to zero bytes unless
 * unknown fields were captured in its extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    //req_fetch_round_award (请求领取赛季奖励)
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_fetch_round_award")]
    public partial class req_fetch_round_award : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
