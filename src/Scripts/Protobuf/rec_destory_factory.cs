/*
 * Declares the protobuf-net message contract rec_destory_factory, with four ints at tags 1 to 4
 * and a bool at tag 5. All five are optional, so a serialized instance contains only the members
 * that differ from 0 or false. A reader sees any absent member at its default.
 */
using System;
using ProtoBuf;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_destory_factory")]
    public class rec_destory_factory : global::ProtoBuf.IExtensible
    {
        public rec_destory_factory() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        /// <summary>
        /// Each of the four ints is a separate varint field. With all of them at 0 and the bool
        /// false, the message is empty.
        /// </summary>
        private int _nFail;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFail
        {
            get { return _nFail; }
            set { _nFail = value; }
        }
        private int _nGold;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGold
        {
            get { return _nGold; }
            set { _nGold = value; }
        }
        private int _nBeans;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nBeans
        {
            get { return _nBeans; }
            set { _nBeans = value; }
        }
        /// <summary>
        /// The explicit default(bool) initializer matches the DefaultValue attribute. False is
        /// therefore never written, and true costs two bytes: one for the tag and one for the
        /// value.
        /// </summary>
        private bool _nDouble = default(bool);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nDouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nDouble
        {
            get { return _nDouble; }
            set { _nDouble = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields with tags outside 1 to 5 are stored here when read, rather than dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
