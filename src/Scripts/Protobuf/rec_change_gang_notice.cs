using System;
using ProtoBuf;

namespace protobuf
{
    /// <summary>
    /// Declares the protobuf-net message contract rec_change_gang_notice, with an int at tag 1 and
    /// a length-prefixed UTF-8 string at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_change_gang_notice")]
    public class rec_change_gang_notice : global::ProtoBuf.IExtensible
    {
        public rec_change_gang_notice() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        /// <summary>
        /// Starts as the empty string, so a missing tag 2 reads back as "" rather than null. An
        /// empty value equals the declared default and is left off the wire.
        /// </summary>
        private string _nGangNotice = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nGangNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nGangNotice
        {
            get { return _nGangNotice; }
            set { _nGangNotice = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives protobuf-net a lazily created store for tags this class does not declare, so those
        /// fields survive a read and are written back on the next serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
