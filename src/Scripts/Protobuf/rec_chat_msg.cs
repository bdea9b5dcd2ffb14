/*
 * Declares the protobuf-net message contract rec_chat_msg, with an unsigned 64-bit value at tag 1,
 * an int at tag 2 and a string at tag 3. Each is optional and is omitted from output while it
 * holds its default.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_chat_msg")]
    public class rec_chat_msg : global::ProtoBuf.IExtensible
    {
        public rec_chat_msg() {}
        
        private ulong _nPlayerID;
        /// <summary>
        /// Unsigned, so the varint needs no sign handling. Values below 2^63 fit in at most nine
        /// bytes, and larger ones take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }
        private int _nType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; }
        }
        private string _nMsg = "";
        /// <summary>
        /// A null assigned here is not written, so a reader sees the "" initial value instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nMsg
        {
            get { return _nMsg; }
            set { _nMsg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
