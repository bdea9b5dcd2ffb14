/*
 * Declares protobuf-net message contracts: plain classes whose properties carry ProtoMember tags,
 * so ProtoBuf's Serializer can turn each instance into protocol-buffer bytes and back. No class
 * holds logic. A caller fills the properties and serializes; on reading, each field is set from
 * the tag found in the bytes, and any optional field that is absent keeps its initial value. Most
 * classes come in req_/rec_ pairs sharing a suffix, plus a few rec_ types with no req_ partner and
 * CGirlPictureInf, the element type that rec_girlauth_inf carries in a list. Every class
 * implements IExtensible and keeps one extensionObject field, where fields with tags the class
 * does not declare are held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace protobuf
{
    /// <summary>
    /// Sends a repeated list of CGirlAuthRet under tag 1. The class has no scalar fields, so its
    /// encoded size grows only with that list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_girlauth_gmverify")]
    public class req_girlauth_gmverify : IExtensible
    {
        /// <summary>
        /// Starts null. ProtoBuf's Extensible helper creates it on first need and stores fields
        /// whose tags this class does not declare, so they survive a read-then-write round trip
        /// instead of being lost.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Readonly and created up front, so nRets is never null. Deserializing adds elements to
        /// this same list, and merging into an instance that already holds items appends to them
        /// rather than replacing them.
        /// </summary>
        private readonly List<CGirlAuthRet> _nRets = new List<CGirlAuthRet>();

        /// <summary>
        /// Only tag 1 travels on the wire, not the name. Renaming the property keeps compatibility
        /// with peers; changing the number breaks it. Each element is written as its own
        /// length-prefixed entry under the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"nRets", DataFormat = DataFormat.Default)]
        public List<CGirlAuthRet> nRets
        {
            get { return _nRets; }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. With createIfMissing false it returns the stored field as is, which stays
        /// null when no unknown fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries the same CGirlAuthRet list as req_girlauth_gmverify, but under tag 2, with a status
    /// at tag 1. Because the tag numbers differ, bytes written from one of the two types do not
    /// decode as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_girlauth_gmverify")]
    public class rec_girlauth_gmverify : IExtensible
    {
        private uint _nCode;

        private IExtension extensionObject;

        private readonly List<CGirlAuthRet> _nRets = new List<CGirlAuthRet>();

        /// <summary>
        /// TwosComplement on a uint gives a plain varint: values 0 to 127 fit in one byte, and 300
        /// takes two.
        /// </summary>
        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"nRets", DataFormat = DataFormat.Default)]
        public List<CGirlAuthRet> nRets
        {
            get { return _nRets; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds one bool at tag 1. With DefaultValue false and IsRequired false, a false value is not
    /// written, so a message whose nRet is false encodes to zero bytes and the reader leaves the
    /// field false.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_girlauth_notice")]
    public class rec_girlauth_notice : IExtensible
    {
        private bool _nRet;

        private IExtension extensionObject;

        [DefaultValue(false)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nRet", DataFormat = DataFormat.Default)]
        public bool nRet
        {
            get { return _nRet; }
            set { _nRet = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no fields, so it encodes to zero bytes unless unknown fields were read into its
    /// extension object. Any meaning lies only in which type the sender chose to send.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_girlauth_inf")]
    public class req_girlauth_inf : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Element type of rec_girlauth_inf.nPictures. One instance is decoded for each tag-2 entry in
    /// that list, each as a nested message with its own three tags.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CGirlPictureInf")]
    public class CGirlPictureInf : IExtensible
    {
        private ulong _nURL;

        private int _nPass;

        private IExtension extensionObject;

        private string _nRealUrl = "";

        /// <summary>
        /// A ulong under TwosComplement is a varint whose length follows the value, not the type
        /// width: small values take one or two bytes, while values at or above 2^63 need the full
        /// ten.
        /// </summary>
        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nURL", DataFormat = DataFormat.TwosComplement)]
        public ulong nURL
        {
            get { return _nURL; }
            set { _nURL = value; }
        }

        /// <summary>
        /// A signed int under TwosComplement is sign-extended to 64 bits, so -1 costs ten bytes. 0
        /// matches the DefaultValue and is not written at all.
        /// </summary>
        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nPass", DataFormat = DataFormat.TwosComplement)]
        public int nPass
        {
            get { return _nPass; }
            set { _nPass = value; }
        }

        /// <summary>
        /// Written as length-prefixed UTF-8 text under tag 3.
        /// </summary>
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nRealUrl", DataFormat = DataFormat.Default)]
        public string nRealUrl
        {
            get { return _nRealUrl; }
            set { _nRealUrl = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Combines a status at tag 1, a repeated list of nested CGirlPictureInf messages at tag 2 and
    /// a string at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_girlauth_inf")]
    public class rec_girlauth_inf : IExtensible
    {
        private uint _nCode;

        private IExtension extensionObject;

        /// <summary>
        /// The wire order of the entries is kept on read, so index i after decoding is the i-th
        /// picture the sender added. Getter-only, so callers fill it through Add rather than by
        /// assigning a new list.
        /// </summary>
        private readonly List<CGirlPictureInf> _nPictures = new List<CGirlPictureInf>();

        private string _nVoice = "";

        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"nPictures", DataFormat = DataFormat.Default)]
        public List<CGirlPictureInf> nPictures
        {
            get { return _nPictures; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nVoice", DataFormat = DataFormat.Default)]
        public string nVoice
        {
            get { return _nVoice; }
            set { _nVoice = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a ulong at tag 1 with a string at tag 2. rec_girlauth_upload, which shares the suffix,
    /// has only a status field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_girlauth_upload")]
    public class req_girlauth_upload : IExtensible
    {
        private ulong _nPic;

        private IExtension extensionObject;

        private string _nVoice = "";

        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPic", DataFormat = DataFormat.TwosComplement)]
        public ulong nPic
        {
            get { return _nPic; }
            set { _nPic = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nVoice", DataFormat = DataFormat.Default)]
        public string nVoice
        {
            get { return _nVoice; }
            set { _nVoice = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A single status at tag 1. The other fields of req_girlauth_upload have no counterpart here.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_girlauth_upload")]
    public class rec_girlauth_upload : IExtensible
    {
        private uint _nCode;

        private IExtension extensionObject;

        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One ulong at tag 1. Like the other ulong fields here, it is a varint, so its byte cost
    /// depends on its magnitude.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_given_flower")]
    public class req_given_flower : IExtensible
    {
        private ulong _nPlayerID;

        private IExtension extensionObject;

        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nPlayerID", DataFormat = DataFormat.TwosComplement)]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nCode here is int rather than the uint used by several other rec_ types. A negative code can
    /// therefore be represented, and it would encode in ten bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_given_flower")]
    public class rec_given_flower : IExtensible
    {
        private int _nCode;

        private int _nLeftFree;

        private int _nTimes;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        /// <summary>
        /// nLeftFree and nTimes are independent optional ints. A 0 in either one is skipped on
        /// write through its DefaultValue, so the reader cannot tell an explicit 0 from an absent
        /// field.
        /// </summary>
        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nLeftFree", DataFormat = DataFormat.TwosComplement)]
        public int nLeftFree
        {
            get { return _nLeftFree; }
            set { _nLeftFree = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nTimes", DataFormat = DataFormat.TwosComplement)]
        public int nTimes
        {
            get { return _nTimes; }
            set { _nTimes = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Two text fields and nothing else. This class does no parsing; the strings go onto the wire
    /// exactly as set.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_gm_code")]
    public class req_gm_code : IExtensible
    {
        private IExtension extensionObject;

        private string _nCmd = "";

        private string _nParam = "";

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCmd", DataFormat = DataFormat.Default)]
        public string nCmd
        {
            get { return _nCmd; }
            set { _nCmd = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nParam", DataFormat = DataFormat.Default)]
        public string nParam
        {
            get { return _nParam; }
            set { _nParam = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries nCmd at tag 2 next to the status and nRes. In req_gm_code the same property name
    /// sits at tag 1, so the two types' fields line up by name, not by number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_gm_code")]
    public class rec_gm_code : IExtensible
    {
        private uint _nCode;

        private IExtension extensionObject;

        private string _nCmd = "";

        private string _nRes = "";

        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nCmd", DataFormat = DataFormat.Default)]
        public string nCmd
        {
            get { return _nCmd; }
            set { _nCmd = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nRes", DataFormat = DataFormat.Default)]
        public string nRes
        {
            get { return _nRes; }
            set { _nRes = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A single ulong at tag 1 and no other fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_guessing")]
    public class req_guessing : IExtensible
    {
        private ulong _nTargetID;

        private IExtension extensionObject;


        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nTargetID", DataFormat = DataFormat.TwosComplement)]
        public ulong nTargetID
        {
            get { return _nTargetID; }
            set { _nTargetID = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A lone uint status. The reply carries no data beyond the code.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_guessing")]
    public class rec_guessing : IExtensible
    {
        private uint _nCode;

        private IExtension extensionObject;


        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nOpt is a signed int. Because its DefaultValue is 0, a req_guide with nOpt 0 sends an empty
    /// message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_guide")]
    public class req_guide : IExtensible
    {
        private int _nOpt;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nOpt", DataFormat = DataFormat.TwosComplement)]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Status only, typed int like rec_given_flower and unlike the uint codes of rec_guessing or
    /// rec_gm_code.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_guide")]
    public class rec_guide : IExtensible
    {
        private int _nCode;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Empty request. Its encoded bytes hold nothing but any extension fields it has picked up.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_have_gang_apply_msg")]
    public class req_have_gang_apply_msg : IExtensible
    {
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nHaveMsg is an int, not a bool, so any nonzero value is carried exactly as sent, while 0 is
    /// omitted on write.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_have_gang_apply_msg")]
    public class rec_have_gang_apply_msg : IExtensible
    {
        private int _nCode;

        private int _nHaveMsg;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nHaveMsg", DataFormat = DataFormat.TwosComplement)]
        public int nHaveMsg
        {
            get { return _nHaveMsg; }
            set { _nHaveMsg = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Empty request with the same shape as req_have_gang_apply_msg.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_hire_police")]
    public class req_hire_police : IExtensible
    {
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Status plus nTotalTime, both optional ints at tags 1 and 2. Each is left out of the bytes
    /// when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_hire_police")]
    public class rec_hire_police : IExtensible
    {
        private int _nCode;

        private int _nTotalTime;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nTotalTime", DataFormat = DataFormat.TwosComplement)]
        public int nTotalTime
        {
            get { return _nTotalTime; }
            set { _nTotalTime = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A rec_ type with no req_ partner, holding one ulong at tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_icon_time_out")]
    public class rec_icon_time_out : IExtensible
    {
        private ulong _nIcon;

        private IExtension extensionObject;

        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nIcon", DataFormat = DataFormat.TwosComplement)]
        public ulong nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The widest message here, with nine tagged fields: three strings on tags 1 to 3, then one
    /// ulong and five ints on tags 4 to 9. The tags, not the order of declaration in the class, fix
    /// the wire layout.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_invitation_msg")]
    public class rec_invitation_msg : IExtensible
    {
        private ulong _nIcon;

        private int _nSex;

        private int _nGirlPrivil;

        private int _nCup;

        private int _nStage;

        private int _nVip;

        private IExtension extensionObject;

        private string _nInvitorUID = "";

        private string _nName = "";

        private string _nRoomID = "";

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nInvitorUID", DataFormat = DataFormat.Default)]
        public string nInvitorUID
        {
            get { return _nInvitorUID; }
            set { _nInvitorUID = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nName", DataFormat = DataFormat.Default)]
        public string nName
        {
            get { return _nName; }
            set { _nName = value; }
        }

        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nRoomID", DataFormat = DataFormat.Default)]
        public string nRoomID
        {
            get { return _nRoomID; }
            set { _nRoomID = value; }
        }

        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nIcon", DataFormat = DataFormat.TwosComplement)]
        public ulong nIcon
        {
            get { return _nIcon; }
            set { _nIcon = value; }
        }

        /// <summary>
        /// nSex, nGirlPrivil, nCup, nStage and nVip are all optional ints defaulting to 0. Each
        /// zero is skipped on write, so a message with only the strings set carries none of these
        /// tags.
        /// </summary>
        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nSex", DataFormat = DataFormat.TwosComplement)]
        public int nSex
        {
            get { return _nSex; }
            set { _nSex = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nGirlPrivil", DataFormat = DataFormat.TwosComplement)]
        public int nGirlPrivil
        {
            get { return _nGirlPrivil; }
            set { _nGirlPrivil = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nCup", DataFormat = DataFormat.TwosComplement)]
        public int nCup
        {
            get { return _nCup; }
            set { _nCup = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nStage", DataFormat = DataFormat.TwosComplement)]
        public int nStage
        {
            get { return _nStage; }
            set { _nStage = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"nVip", DataFormat = DataFormat.TwosComplement)]
        public int nVip
        {
            get { return _nVip; }
            set { _nVip = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sends a repeated list of strings under tag 1 and no other field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_invitate_player")]
    public class req_invitate_player : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Each UID is written as its own tag-1 string. An empty list writes nothing, and the
        /// reader then leaves its own list empty.
        /// </summary>
        private readonly List<string> _nUID = new List<string>();

        [global::ProtoBuf.ProtoMember(1, Name = @"nUID", DataFormat = DataFormat.Default)]
        public List<string> nUID
        {
            get { return _nUID; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds two uint fields, the status at tag 1 and nCD at tag 2. Each is a varint, so a value of
    /// 300 costs two bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_invitate_player")]
    public class rec_invitate_player : IExtensible
    {
        private uint _nCode;

        private uint _nCD;

        private IExtension extensionObject;

        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public uint nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [DefaultValue(0L)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nCD", DataFormat = DataFormat.TwosComplement)]
        public uint nCD
        {
            get { return _nCD; }
            set { _nCD = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Uses tags 1 and 3 with no tag 2. A field 2 arriving from a peer has no member here, so it is
    /// kept in extensionObject instead of being dropped.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_invite_team")]
    public class req_invite_team : IExtensible
    {
        private int _nSceneID;

        private IExtension extensionObject;

        /// <summary>
        /// Getter-only and created up front, so it is never null. Decoding appends each tag-1
        /// string in wire order.
        /// </summary>
        private readonly List<string> _nTargetUID = new List<string>();

        [global::ProtoBuf.ProtoMember(1, Name = @"nTargetUID", DataFormat = DataFormat.Default)]
        public List<string> nTargetUID
        {
            get { return _nTargetUID; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"nSceneID", DataFormat = DataFormat.TwosComplement)]
        public int nSceneID
        {
            get { return _nSceneID; }
            set { _nSceneID = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"rec_invite_team")]
    public class rec_invite_team : IExtensible
    {
        private int _nCode;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nGangID is a ulong varint at tag 1 and nInvite an optional int at tag 2, omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"req_join_gang")]
    public class req_join_gang : IExtensible
    {
        private ulong _nGangID;

        private int _nInvite;

        private IExtension extensionObject;

        [DefaultValue(0f)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nGangID", DataFormat = DataFormat.TwosComplement)]
        public ulong nGangID
        {
            get { return _nGangID; }
            set { _nGangID = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nInvite", DataFormat = DataFormat.TwosComplement)]
        public int nInvite
        {
            get { return _nInvite; }
            set { _nInvite = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Returns nInvite as an int at tag 2, the same type and tag it has in req_join_gang, so the
    /// value can be copied across field for field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"rec_join_gang")]
    public class rec_join_gang : IExtensible
    {
        private int _nCode;

        private int _nInvite;

        private IExtension extensionObject;

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = DataFormat.TwosComplement)]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }

        [DefaultValue(0)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nInvite", DataFormat = DataFormat.TwosComplement)]
        public int nInvite
        {
            get { return _nInvite; }
            set { _nInvite = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
