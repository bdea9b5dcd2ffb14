/*
 * Declares protobuf-net message contracts, mostly req_/rec_ pairs plus CLukyBoxInf, which
 * rec_open_turningtable nests as a repeated sub-message. Each ProtoMember number is the field tag
 * on the wire, so tags, not property names or declaration order, decide whether both ends agree.
 * Same-named members do not always share a tag across a pair. Scalars are optional varints, and a
 * field absent from the input leaves its backing field at the C# zero value. Every class keeps
 * unrecognised tags in a lazily created extension object so they can be written back out.
 */
namespace protobuf
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// A single optional int at tag 1; because 0 equals the declared default, an instance whose
    /// nToolID is still 0 serializes to an empty message.
    /// </summary>
    [ProtoContractAttribute(Name="req_obtain_tool"), Serializable]
    public class req_obtain_tool : IExtensible
    {
        private int _nToolID;
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so a read-then-write round
        /// trip does not drop them; it stays null until GetExtensionObject is called with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nToolID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nToolID
        {
            get
            {
                return this._nToolID;
            }
            set
            {
                this._nToolID = value;
            }
        }

        /// <summary>
        /// protobuf-net reaches the unknown-field store through this method. The ref lets the
        /// helper allocate into the private field on first use, and with createIfMissing false it
        /// returns null when nothing has been stored yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nToolID is tag 2 here but tag 1 in req_obtain_tool, so values must be copied between the two
    /// by property, and bytes of one cannot be parsed as the other.
    /// </summary>
    [ProtoContractAttribute(Name="rec_obtain_tool"), Serializable]
    public class rec_obtain_tool : IExtensible
    {
        private uint _nCode;
        private int _nToolID;
        private IExtension extensionObject;

        /// <summary>
        /// A uint in TwosComplement format is a plain varint: a code of 5 takes one byte (0x05),
        /// and 300 takes two (0xAC 0x02).
        /// </summary>
        [DefaultValueAttribute(0L), ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement)]
        public uint nCode
        {
            get
            {
                return this._nCode;
            }
            set
            {
                this._nCode = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(2, IsRequired=false, Name="nToolID", DataFormat=DataFormat.TwosComplement)]
        public int nToolID
        {
            get
            {
                return this._nToolID;
            }
            set
            {
                this._nToolID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Tag 1 holds a ulong varint of one to ten bytes: ids below 128 fit in one byte, while an id
    /// with the top bit set needs all ten.
    /// </summary>
    [ProtoContractAttribute(Name="req_open_craps"), Serializable]
    public class req_open_craps : IExtensible
    {
        private ulong _nTargetID;
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nTargetID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0f)]
        public ulong nTargetID
        {
            get
            {
                return this._nTargetID;
            }
            set
            {
                this._nTargetID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only an unsigned nCode at tag 1; here it is a uint, while the luky box and turning
    /// table replies use int.
    /// </summary>
    [ProtoContractAttribute(Name="rec_open_craps"), Serializable]
    public class rec_open_craps : IExtensible
    {
        private uint _nCode;
        private IExtension extensionObject;

        [DefaultValueAttribute(0L), ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement)]
        public uint nCode
        {
            get
            {
                return this._nCode;
            }
            set
            {
                this._nCode = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContractAttribute(Name="req_open_luky_box"), Serializable]
    public class req_open_luky_box : IExtensible
    {
        private int _nIndex;
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nIndex", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nIndex
        {
            get
            {
                return this._nIndex;
            }
            set
            {
                this._nIndex = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContractAttribute(Name="rec_open_luky_box"), Serializable]
    public class rec_open_luky_box : IExtensible
    {
        private int _nCode;
        private int _nID;
        private int _nIndex;
        private IExtension extensionObject;

        /// <summary>
        /// An int in TwosComplement format is sign-extended to 64 bits before varint encoding, so 1
        /// takes one byte but -1 takes ten.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nCode
        {
            get
            {
                return this._nCode;
            }
            set
            {
                this._nCode = value;
            }
        }

        [ProtoMemberAttribute(2, IsRequired=false, Name="nID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nID
        {
            get
            {
                return this._nID;
            }
            set
            {
                this._nID = value;
            }
        }

        /// <summary>
        /// This is tag 3, after nCode and nID; in req_open_luky_box the member with the same name
        /// is tag 1.
        /// </summary>
        [DefaultValueAttribute(0), ProtoMemberAttribute(3, IsRequired=false, Name="nIndex", DataFormat=DataFormat.TwosComplement)]
        public int nIndex
        {
            get
            {
                return this._nIndex;
            }
            set
            {
                this._nIndex = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members, so it serializes to zero bytes unless extension data was captured from
    /// an earlier read.
    /// </summary>
    [ProtoContractAttribute(Name="req_open_turningtable"), Serializable]
    public class req_open_turningtable : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One entry of rec_open_turningtable's list, written there as a length-prefixed sub-message.
    /// An entry with both ints at 0 encodes as zero bytes yet still counts as a list element.
    /// </summary>
    [ProtoContractAttribute(Name="CLukyBoxInf"), Serializable]
    public class CLukyBoxInf : IExtensible
    {
        private int _nBoxIndex;
        private int _nBoxID;
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nBoxIndex", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nBoxIndex
        {
            get
            {
                return this._nBoxIndex;
            }
            set
            {
                this._nBoxIndex = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(2, IsRequired=false, Name="nBoxID", DataFormat=DataFormat.TwosComplement)]
        public int nBoxID
        {
            get
            {
                return this._nBoxID;
            }
            set
            {
                this._nBoxID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContractAttribute(Name="rec_open_turningtable"), Serializable]
    public class rec_open_turningtable : IExtensible
    {
        private int _nCode;
        /// <summary>
        /// Created once and never replaced, so the getter never returns null. protobuf-net adds
        /// decoded entries to this list, so deserializing into an already filled instance appends
        /// to it.
        /// </summary>
        private readonly List<protobuf.CLukyBoxInf> _nBoxIndex = new List<protobuf.CLukyBoxInf>();
        private int _nEvent;
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nCode
        {
            get
            {
                return this._nCode;
            }
            set
            {
                this._nCode = value;
            }
        }

        /// <summary>
        /// Declared after the list field yet carries tag 2; the wire layout follows the tag
        /// numbers.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired=false, Name="nEvent", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nEvent
        {
            get
            {
                return this._nEvent;
            }
            set
            {
                this._nEvent = value;
            }
        }

        /// <summary>
        /// Getter-only and not packed: each CLukyBoxInf becomes its own tag-3 record in list order,
        /// and an empty list writes nothing.
        /// </summary>
        [ProtoMemberAttribute(3, Name="nBoxIndex", DataFormat=DataFormat.Default)]
        public List<protobuf.CLukyBoxInf> nBoxIndex
        {
            get
            {
                return this._nBoxIndex;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
