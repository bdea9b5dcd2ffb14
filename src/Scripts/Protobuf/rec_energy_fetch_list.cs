/*
 * Declares two protobuf-net message contracts. CFetchFriendInf is a flat record of two strings and
 * four ints. rec_energy_fetch_list pairs an int at tag 1 with a repeated CFetchFriendInf at tag 2.
 * When rec_energy_fetch_list is read, each tag-2 entry is decoded as a nested CFetchFriendInf and
 * appended to the list. On write, each list element is emitted as its own length-prefixed
 * sub-message. CFetchFriendInf must stay a ProtoContract for that nesting to serialize.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CFetchFriendInf")]
    public class CFetchFriendInf : global::ProtoBuf.IExtensible
    {
        public CFetchFriendInf() {}
        
        /// <summary>
        /// A string here, whereas the tag-1 members of the other contracts in this namespace are
        /// numeric. Left at "", it is not written.
        /// </summary>
        private string _nUID = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nUID
        {
            get { return _nUID; }
            set { _nUID = value; }
        }
        private string _nName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }
        private int _nSex;
        /// <summary>
        /// The four ints at tags 3 to 6 are separate varints. Any left at 0 are skipped, so an
        /// entry carrying only strings costs no bytes for them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }
        private int _nIcon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }
        private int _nLevel;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nLevel
        {
            get { return _nLevel; }
            set { _nLevel = value; }
        }
        private int _nGirlPrivil;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nGirlPrivil
        {
            get { return _nGirlPrivil; }
            set { _nGirlPrivil = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each nested entry keeps its own extension store, so unknown tags inside one list item
        /// stay with that item.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_energy_fetch_list")]
    public class rec_energy_fetch_list : global::ProtoBuf.IExtensible
    {
        public rec_energy_fetch_list() {}
        
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        /// <summary>
        /// The list is created once and exposed only through a getter. protobuf-net adds decoded
        /// items to this existing instance, so merging a second stream into the same object appends
        /// rather than replaces. An empty list writes nothing and reads back as empty, not null.
        /// </summary>
        private readonly System.Collections.Generic.List<CFetchFriendInf> _nFriendInf = new System.Collections.Generic.List<CFetchFriendInf>();
        /// <summary>
        /// No IsRequired or DefaultValue applies to this repeated member. Elements are written
        /// unpacked, one tag-2 field per item, in list order; for example, three items produce
        /// three tag-2 fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"nFriendInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<CFetchFriendInf> nFriendInf
        {
            get { return _nFriendInf; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags at the outer level are stored here, separate from those of the nested
        /// entries.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
