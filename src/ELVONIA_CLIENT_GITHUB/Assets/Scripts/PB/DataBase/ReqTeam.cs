/*
 * Declares protobuf-net contracts of three shapes. Some are flat records of strings and varints
 * (CFriendsInf, CRespPictureInf, rec_team_invition), some wrap a repeated list of records, strings
 * or ids, and some are small req_/rec_ pairs carrying an option, a target or player id and a code.
 * Field tags, not declaration order, fix the wire layout. Same-named members such as nOpt and
 * nPlayerID sit at different tags in different messages, so data moves between types only through
 * properties. List properties are getter-only, pre-created and filled by appending during
 * deserialization, and every class keeps unrecognised tags in a lazily created extension object.
 */
namespace protobuf
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    /// <summary>
    /// Tags run 1 to 6 and then 8. A field that a sender writes at tag 7 maps to no property and is
    /// kept in the extension object rather than discarded.
    /// </summary>
    [ProtoContractAttribute(Name="CFriendsInf"), Serializable]
    public class CFriendsInf : IExtensible
    {
        /// <summary>
        /// Strings go on the wire as length-prefixed UTF-8. An empty value equals the default and
        /// is not written, so the reader keeps this initializer's empty string.
        /// </summary>
        private string _nUID = "";
        private string _nName = "";
        private ulong _nIcon;
        private int _nSex;
        private int _nGirlPrivil;
        private int _nLevel;
        private int _nStage;
        private IExtension extensionObject;

        [DefaultValueAttribute(""), ProtoMemberAttribute(1, IsRequired=false, Name="nUID", DataFormat=DataFormat.Default)]
        public string nUID
        {
            get
            {
                return this._nUID;
            }
            set
            {
                this._nUID = value;
            }
        }

        [DefaultValueAttribute(""), ProtoMemberAttribute(2, IsRequired=false, Name="nName", DataFormat=DataFormat.Default)]
        public string nName
        {
            get
            {
                return this._nName;
            }
            set
            {
                this._nName = value;
            }
        }

        /// <summary>
        /// A ulong varint; an icon value below 128 costs one byte plus the tag byte.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired=false, Name="nIcon", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0f)]
        public ulong nIcon
        {
            get
            {
                return this._nIcon;
            }
            set
            {
                this._nIcon = value;
            }
        }

        /// <summary>
        /// A signed int varint: values 1 to 127 take one byte, 0 is omitted as the default, and any
        /// negative value takes ten bytes.
        /// </summary>
        [ProtoMemberAttribute(4, IsRequired=false, Name="nSex", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nSex
        {
            get
            {
                return this._nSex;
            }
            set
            {
                this._nSex = value;
            }
        }

        [ProtoMemberAttribute(5, IsRequired=false, Name="nGirlPrivil", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nGirlPrivil
        {
            get
            {
                return this._nGirlPrivil;
            }
            set
            {
                this._nGirlPrivil = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(6, IsRequired=false, Name="nLevel", DataFormat=DataFormat.TwosComplement)]
        public int nLevel
        {
            get
            {
                return this._nLevel;
            }
            set
            {
                this._nLevel = value;
            }
        }

        /// <summary>
        /// This member is tag 8, not 7; changing the number would make it unreadable by a peer that
        /// writes nStage at 8.
        /// </summary>
        [DefaultValueAttribute(0), ProtoMemberAttribute(8, IsRequired=false, Name="nStage", DataFormat=DataFormat.TwosComplement)]
        public int nStage
        {
            get
            {
                return this._nStage;
            }
            set
            {
                this._nStage = value;
            }
        }

        /// <summary>
        /// The same lazy unknown-field hook as the other contracts; for this class it is also where
        /// a tag-7 field ends up.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps one repeated list of CFriendsInf. With no entries it encodes as zero bytes, and a
    /// reader then sees an empty list, not null.
    /// </summary>
    [ProtoContractAttribute(Name="rec_push_friends_list"), Serializable]
    public class rec_push_friends_list : IExtensible
    {
        /// <summary>
        /// Readonly and pre-created, so callers add to it rather than assign it; deserializing into
        /// a reused instance appends after the old entries.
        /// </summary>
        private readonly List<protobuf.CFriendsInf> _nFriendList = new List<protobuf.CFriendsInf>();
        private IExtension extensionObject;

        /// <summary>
        /// Each friend is a separate length-prefixed tag-1 record, kept in list order.
        /// </summary>
        [ProtoMemberAttribute(1, Name="nFriendList", DataFormat=DataFormat.Default)]
        public List<protobuf.CFriendsInf> nFriendList
        {
            get
            {
                return this._nFriendList;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members, so reading one yields no data, and any fields sent with it go only to
    /// the extension object.
    /// </summary>
    [ProtoContractAttribute(Name="rec_push_personal_msg"), Serializable]
    public class rec_push_personal_msg : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContractAttribute(Name="rec_push_world_msg"), Serializable]
    public class rec_push_world_msg : IExtensible
    {
        /// <summary>
        /// Two independent repeated string lists. protobuf-net routes each incoming record by its
        /// tag, so entries of tag 1 and tag 2 may interleave on the wire.
        /// </summary>
        private readonly List<string> _nMsg = new List<string>();
        private readonly List<string> _nGangMsg = new List<string>();
        private IExtension extensionObject;

        /// <summary>
        /// Every element is its own tag-1 record, and empty strings are included as zero-length
        /// entries, so the element count survives a round trip.
        /// </summary>
        [ProtoMemberAttribute(1, Name="nMsg", DataFormat=DataFormat.Default)]
        public List<string> nMsg
        {
            get
            {
                return this._nMsg;
            }
        }

        /// <summary>
        /// The same encoding at tag 2, independent of nMsg, so the two lists can differ in length.
        /// </summary>
        [ProtoMemberAttribute(2, Name="nGangMsg", DataFormat=DataFormat.Default)]
        public List<string> nGangMsg
        {
            get
            {
                return this._nGangMsg;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Sends a list of ulong ids at tag 1 and nothing else.
    /// </summary>
    [ProtoContractAttribute(Name="req_query_picture_url"), Serializable]
    public class req_query_picture_url : IExtensible
    {
        private readonly List<ulong> _nID = new List<ulong>();
        private IExtension extensionObject;

        /// <summary>
        /// The list is not packed, so each id costs a key byte plus its varint: three ids below 128
        /// take six bytes, and an empty list writes none.
        /// </summary>
        [ProtoMemberAttribute(1, Name="nID", DataFormat=DataFormat.TwosComplement)]
        public List<ulong> nID
        {
            get
            {
                return this._nID;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Pairs a ulong id at tag 1 with a string at tag 2, so a reader can match each entry to an id
    /// by value rather than by list position.
    /// </summary>
    [ProtoContractAttribute(Name="CRespPictureInf"), Serializable]
    public class CRespPictureInf : IExtensible
    {
        private ulong _nID;
        private string _nRealUrl = "";
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0f)]
        public ulong nID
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
        /// Empty by default and then left off the wire, so an entry without a URL reads back as the
        /// empty string.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired=false, Name="nRealUrl", DataFormat=DataFormat.Default), DefaultValueAttribute("")]
        public string nRealUrl
        {
            get
            {
                return this._nRealUrl;
            }
            set
            {
                this._nRealUrl = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// nCode at tag 1 plus a repeated list of CRespPictureInf records at tag 2.
    /// </summary>
    [ProtoContractAttribute(Name="rec_query_picture_url"), Serializable]
    public class rec_query_picture_url : IExtensible
    {
        private int _nCode;
        /// <summary>
        /// Elements are whole CRespPictureInf records, each with its own nID and nRealUrl. The list
        /// is readonly, never null, and appended to on read.
        /// </summary>
        private readonly List<protobuf.CRespPictureInf> _nRealUrl = new List<protobuf.CRespPictureInf>();
        private IExtension extensionObject;

        /// <summary>
        /// A signed int code; 0 is the default and is omitted, so a reply with code 0 and no
        /// entries encodes as zero bytes.
        /// </summary>
        [DefaultValueAttribute(0), ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMemberAttribute(2, Name="nRealUrl", DataFormat=DataFormat.Default)]
        public List<protobuf.CRespPictureInf> nRealUrl
        {
            get
            {
                return this._nRealUrl;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one uint nOpt at tag 1 as a plain varint, so no value of it ever needs more than
    /// five bytes.
    /// </summary>
    [ProtoContractAttribute(Name="req_quit_game"), Serializable]
    public class req_quit_game : IExtensible
    {
        private uint _nOpt;
        private IExtension extensionObject;

        [ProtoMemberAttribute(1, IsRequired=false, Name="nOpt", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0L)]
        public uint nOpt
        {
            get
            {
                return this._nOpt;
            }
            set
            {
                this._nOpt = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same layout as req_quit_game, with a uint nCode at tag 1 in place of nOpt.
    /// </summary>
    [ProtoContractAttribute(Name="rec_quit_game"), Serializable]
    public class rec_quit_game : IExtensible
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

    /// <summary>
    /// nOpt is tag 1 and nPlayerID is tag 2 here; rec_quit_gang shifts them to 2 and 3 behind
    /// nCode, so the two layouts are not interchangeable.
    /// </summary>
    [ProtoContractAttribute(Name="req_quit_gang"), Serializable]
    public class req_quit_gang : IExtensible
    {
        private int _nOpt;
        private ulong _nPlayerID;
        private IExtension extensionObject;

        /// <summary>
        /// Unlike req_quit_game's uint nOpt, this one is a signed int, so a negative option encodes
        /// as ten bytes.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired=false, Name="nOpt", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nOpt
        {
            get
            {
                return this._nOpt;
            }
            set
            {
                this._nOpt = value;
            }
        }

        [DefaultValueAttribute(0f), ProtoMemberAttribute(2, IsRequired=false, Name="nPlayerID", DataFormat=DataFormat.TwosComplement)]
        public ulong nPlayerID
        {
            get
            {
                return this._nPlayerID;
            }
            set
            {
                this._nPlayerID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Repeats both request members at tags 2 and 3 after nCode at tag 1, so copying from a
    /// req_quit_gang must go property by property.
    /// </summary>
    [ProtoContractAttribute(Name="rec_quit_gang"), Serializable]
    public class rec_quit_gang : IExtensible
    {
        private int _nCode;
        private int _nOpt;
        private ulong _nPlayerID;
        private IExtension extensionObject;

        [DefaultValueAttribute(0), ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMemberAttribute(2, IsRequired=false, Name="nOpt", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nOpt
        {
            get
            {
                return this._nOpt;
            }
            set
            {
                this._nOpt = value;
            }
        }

        /// <summary>
        /// A ulong varint as in req_quit_gang, but at tag 3 here.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired=false, Name="nPlayerID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0f)]
        public ulong nPlayerID
        {
            get
            {
                return this._nPlayerID;
            }
            set
            {
                this._nPlayerID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds the same two member names as req_quit_gang in the reverse tag order: nPlayerID at 1
    /// and nOpt at 2.
    /// </summary>
    [ProtoContractAttribute(Name="rec_quit_player"), Serializable]
    public class rec_quit_player : IExtensible
    {
        private ulong _nPlayerID;
        private int _nOpt;
        private IExtension extensionObject;

        [DefaultValueAttribute(0f), ProtoMemberAttribute(1, IsRequired=false, Name="nPlayerID", DataFormat=DataFormat.TwosComplement)]
        public ulong nPlayerID
        {
            get
            {
                return this._nPlayerID;
            }
            set
            {
                this._nPlayerID = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(2, IsRequired=false, Name="nOpt", DataFormat=DataFormat.TwosComplement)]
        public int nOpt
        {
            get
            {
                return this._nOpt;
            }
            set
            {
                this._nOpt = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One ulong nTargetID at tag 1, the same layout as req_open_craps.
    /// </summary>
    [ProtoContractAttribute(Name="req_quit_team"), Serializable]
    public class req_quit_team : IExtensible
    {
        private ulong _nTargetID;
        private IExtension extensionObject;

        [DefaultValueAttribute(0f), ProtoMemberAttribute(1, IsRequired=false, Name="nTargetID", DataFormat=DataFormat.TwosComplement)]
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
    /// Ten optional members on contiguous tags 1 to 10: one string, two ulongs and seven ints. Any
    /// int or string left at 0 or empty equals its default and is omitted, so an invitation with
    /// few set members stays short.
    /// </summary>
    [ProtoContractAttribute(Name="rec_team_invition"), Serializable]
    public class rec_team_invition : IExtensible
    {
        /// <summary>
        /// Length-prefixed UTF-8; because of the empty initializer, a reader that gets no tag 1
        /// sees the empty string, not null.
        /// </summary>
        private string _nInvitorName = "";
        private ulong _nTeamID;
        private ulong _nInvitorIcon;
        private int _nInvitorSex;
        private int _nGirlPrivil;
        private int _nInvitorCup;
        private int _nSceneID;
        private int _nMode;
        private int _nStage;
        private int _nVip;
        private IExtension extensionObject;

        [DefaultValueAttribute(""), ProtoMemberAttribute(1, IsRequired=false, Name="nInvitorName", DataFormat=DataFormat.Default)]
        public string nInvitorName
        {
            get
            {
                return this._nInvitorName;
            }
            set
            {
                this._nInvitorName = value;
            }
        }

        /// <summary>
        /// nTeamID at tag 2 and nInvitorIcon at tag 3 are ulong varints of up to ten bytes each.
        /// </summary>
        [DefaultValueAttribute(0f), ProtoMemberAttribute(2, IsRequired=false, Name="nTeamID", DataFormat=DataFormat.TwosComplement)]
        public ulong nTeamID
        {
            get
            {
                return this._nTeamID;
            }
            set
            {
                this._nTeamID = value;
            }
        }

        [ProtoMemberAttribute(3, IsRequired=false, Name="nInvitorIcon", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0f)]
        public ulong nInvitorIcon
        {
            get
            {
                return this._nInvitorIcon;
            }
            set
            {
                this._nInvitorIcon = value;
            }
        }

        /// <summary>
        /// Seven signed int members run from here at tag 4 through nVip at tag 10. Each is a
        /// sign-extended varint, so a negative value costs ten bytes apiece while 1 to 127 cost
        /// one.
        /// </summary>
        [ProtoMemberAttribute(4, IsRequired=false, Name="nInvitorSex", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nInvitorSex
        {
            get
            {
                return this._nInvitorSex;
            }
            set
            {
                this._nInvitorSex = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(5, IsRequired=false, Name="nGirlPrivil", DataFormat=DataFormat.TwosComplement)]
        public int nGirlPrivil
        {
            get
            {
                return this._nGirlPrivil;
            }
            set
            {
                this._nGirlPrivil = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(6, IsRequired=false, Name="nInvitorCup", DataFormat=DataFormat.TwosComplement)]
        public int nInvitorCup
        {
            get
            {
                return this._nInvitorCup;
            }
            set
            {
                this._nInvitorCup = value;
            }
        }

        [ProtoMemberAttribute(7, IsRequired=false, Name="nSceneID", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nSceneID
        {
            get
            {
                return this._nSceneID;
            }
            set
            {
                this._nSceneID = value;
            }
        }

        [ProtoMemberAttribute(8, IsRequired=false, Name="nMode", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nMode
        {
            get
            {
                return this._nMode;
            }
            set
            {
                this._nMode = value;
            }
        }

        /// <summary>
        /// nStage is tag 9 here but tag 8 in CFriendsInf, while nGirlPrivil is tag 5 in both.
        /// </summary>
        [ProtoMemberAttribute(9, IsRequired=false, Name="nStage", DataFormat=DataFormat.TwosComplement), DefaultValueAttribute(0)]
        public int nStage
        {
            get
            {
                return this._nStage;
            }
            set
            {
                this._nStage = value;
            }
        }

        [DefaultValueAttribute(0), ProtoMemberAttribute(10, IsRequired=false, Name="nVip", DataFormat=DataFormat.TwosComplement)]
        public int nVip
        {
            get
            {
                return this._nVip;
            }
            set
            {
                this._nVip = value;
            }
        }

        /// <summary>
        /// Any tag outside 1 to 10 that arrives with this message is held here so it can be written
        /// back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
