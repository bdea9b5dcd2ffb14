/*
 * Declares the protobuf-net message contract req_do_picture, with an unsigned 64-bit value at tag
 * 1, an int at tag 2 and an unsigned 64-bit value at tag 4.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_do_picture")]
    public class req_do_picture : global::ProtoBuf.IExtensible
    {
        public req_do_picture() {}
        
        private ulong _nURL;
        /// <summary>
        /// Despite its name, this is a ulong varint, not a string. Values below 2^63 fit in at most
        /// nine bytes, and 0 is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nURL", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nURL
        {
            get { return _nURL; }
            set { _nURL = value; }
        }
        private int _nOpt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }
        private ulong _nPlayerID;
        /// <summary>
        /// Declared at tag 4, and no member uses tag 3. A tag-3 field in an incoming stream lands
        /// in the extension store instead of a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
