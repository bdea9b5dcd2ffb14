/*
 * Declares the protobuf-net message contract req_create_role, with a string at tag 1, an unsigned
 * int at tag 2 and a string at tag 3.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_create_role")]
    public class req_create_role : global::ProtoBuf.IExtensible
    {
        public req_create_role() {}
        
        private string _nName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }
        /// <summary>
        /// Unsigned here, while CFetchFriendInf declares its own nSex as int. For 0 to 2147483647,
        /// both encode to identical varint bytes.
        /// </summary>
        private uint _nSex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }
        /// <summary>
        /// Another optional string. Left at "", it is skipped, so a message with only the name set
        /// carries just tag 1.
        /// </summary>
        private string _nUID = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
