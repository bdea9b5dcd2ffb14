/*
 * Declares the protobuf-net message contract rec_create_gang, with two ints at tags 1 and 2, both
 * written as two's-complement varints.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_create_gang")]
    public class rec_create_gang : global::ProtoBuf.IExtensible
    {
        public rec_create_gang() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        /// <summary>
        /// On the wire, 0 here cannot be told apart from a missing field, because the default is
        /// skipped on write and left in place on read.
        /// </summary>
        private int _nGangID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags found while reading are parked here and written out again on the next
        /// serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
