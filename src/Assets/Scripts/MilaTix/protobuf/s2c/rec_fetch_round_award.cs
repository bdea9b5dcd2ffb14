/*
 * Holds a protobuf-net message with one optional int, nCode, on tag 1. It also keeps a holder for
 * unknown fields, so they survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    //返回领取赛季奖励
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_fetch_round_award")]
    public partial class rec_fetch_round_award : global::ProtoBuf.IExtensible
    {
        private int _nCode;
        /// <summary>
        /// A zero nCode equals the DefaultValue and is not written, so a reader gets the same 0
        /// whether or not the sender set it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
