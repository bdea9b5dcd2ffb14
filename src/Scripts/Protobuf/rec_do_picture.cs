/*
 * Declares the protobuf-net message contract rec_do_picture, with an int at tag 1, a bool at tag 2
 * and an int at tag 3, each optional.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_do_picture")]
    public class rec_do_picture : global::ProtoBuf.IExtensible
    {
        public rec_do_picture() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        /// <summary>
        /// The bool is a varint of 0 or 1. Only true is emitted, because false equals the declared
        /// default.
        /// </summary>
        private bool _nFirstVerified = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFirstVerified", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nFirstVerified
        {
            get { return _nFirstVerified; }
            set { _nFirstVerified = value; }
        }
        private int _nOpt;
        /// <summary>
        /// In this contract nOpt sits at tag 3, while req_do_picture puts its nOpt at tag 2. Tags
        /// are matched per contract, not by name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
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
