/*
 * Request for claiming a box reward, with three optional int fields, nType, nGrade and nOpt, on
 * tags 1 to 3. Each one left at zero is omitted, so an all-default request serializes to zero
 * bytes.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    //req_fetch_time_box_reward (请求领取宝箱奖励)
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_fetch_time_box_reward")]
    public partial class req_fetch_time_box_reward : global::ProtoBuf.IExtensible
    {
        private int _nType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        /// <summary>
        /// nGrade has no same-named field in rec_fetch_time_box_reward. That reply carries nType
        /// and nOpt, and returns nID instead.
        /// </summary>
        private int _nGrade;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nGrade
        {
            get { return _nGrade; }
            set { _nGrade = value; }
        }
        /// <summary>
        /// nOpt is a signed int, so negative values are allowed but encode as ten-byte varints.
        /// </summary>
        private int _nOpt;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
