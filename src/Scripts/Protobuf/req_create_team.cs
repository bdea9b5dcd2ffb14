/*
 * Declares the protobuf-net message contract req_create_team, with two ints at tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_create_team")]
    public class req_create_team : global::ProtoBuf.IExtensible
    {
        public req_create_team() {}
        
        private int _nChose;
        /// <summary>
        /// A two's-complement varint. A value of 0 is not written, so a reader cannot tell 0 from
        /// an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nChose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nChose
        {
            get { return _nChose; }
            set { _nChose = value; }
        }
        private int _nMode;
        /// <summary>
        /// Encoded the same way as tag 1. Setting both to 0 gives an empty message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nMode
        {
            get { return _nMode; }
            set { _nMode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags other than 1 and 2 met while reading are kept here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
