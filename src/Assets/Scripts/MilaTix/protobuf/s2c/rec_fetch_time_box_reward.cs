/*
 * Defines the reply to a box-reward claim. rec_fetch_time_box_reward carries a result code, nType,
 * an ID, nOpt and a repeated list of CTimeBoxReward entries, each a type and value pair.
 * protobuf-net maps each property to the tag in its ProtoMember attribute, so tags, not names or
 * declaration order, fix the wire format. Each list entry is written as a length-delimited
 * CTimeBoxReward submessage.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    // 宝箱信息(共用)
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CTimeBoxReward")]
    public partial class CTimeBoxReward : global::ProtoBuf.IExtensible
    {
        private int _nType;
        /// <summary>
        /// Tag 1 with TwosComplement is plain varint encoding. A negative nType takes ten bytes,
        /// and a zero is skipped because it matches DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }

        private int _nVal;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nVal
        {
            get { return _nVal; }
            set { _nVal = value; }
        }
        /// <summary>
        /// protobuf-net keeps tags this contract does not declare here through IExtensible and
        /// writes them back when the instance is serialized again. The object is only created when
        /// GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 返回宝箱奖励
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_fetch_time_box_reward")]
    public partial class rec_fetch_time_box_reward : global::ProtoBuf.IExtensible
    {
        private int _nCode;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        private int _nType;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }

        private int _nID;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nID
        {
            get { return _nID; }
            set { _nID = value; }
        }

        /// <summary>
        /// nOpt and nType share names with req_fetch_time_box_reward, but the tag numbers in this
        /// reply differ from the request's (2 and 4 here, 1 and 3 there).
        /// </summary>
        private int _nOpt;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }

        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills it by adding decoded
        /// items. Deserializing into an instance that already holds entries appends to them rather
        /// than replacing them, and an empty list writes nothing.
        /// </summary>
        private readonly List<CTimeBoxReward> _nReward = new List<CTimeBoxReward>();
        /// <summary>
        /// Each element goes out as its own tag-5 length-delimited CTimeBoxReward submessage, in
        /// list order.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = @"nReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CTimeBoxReward> nReward
        {
            get { return _nReward; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
