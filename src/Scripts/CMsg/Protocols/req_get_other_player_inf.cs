/*
 * Declares two protobuf-net contracts: req_get_other_player_inf, with a ulong nPlayerID and a
 * string nUID, and the much larger rec_get_other_player_inf, which carries scalars, strings, bools
 * and one repeated long list. Both classes use the names nPlayerID and nUID, but at different tags
 * (1 and 2 in the first, 9 and 3 in the second), so the two layouts can only be compared by tag.
 * Tags in the second class skip 13 to 21, 23 and 28, and fields with those tags go to the
 * extension object instead of being dropped.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace protobuf{
        /// <summary>
        /// Both fields are optional on the wire; a payload carrying neither yields nPlayerID 0 and
        /// an empty nUID, and nothing here requires one or the other to be set.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_other_player_inf")]
        public class req_get_other_player_inf : global::ProtoBuf.IExtensible
        {
            public req_get_other_player_inf() {}
            
            private ulong _nPlayerID;
            /// <summary>
            /// A ulong under TwosComplement is an unsigned varint: one byte for 0 to 127 and up to
            /// ten bytes for the largest values; for example, 300 encodes as the two bytes 172 2.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(ulong))]
            public ulong nPlayerID
            {
              get { return _nPlayerID; }
              set { _nPlayerID = value; }
            }
            private string _nUID = "";
            /// <summary>
            /// Defaults to an empty string, so a payload holding only nPlayerID still reads back
            /// with a non-null nUID.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nUID
            {
              get { return _nUID; }
              set { _nUID = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Kept per instance, so unknown fields read into one object are not shared with
            /// another.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// Every field is a plain backing field with no validation, and any tag absent from the
        /// payload leaves its C# default: 0, false or an empty string.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_other_player_inf")]
        public class rec_get_other_player_inf : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// protobuf-net creates instances through this parameterless constructor when reading,
            /// so it must stay if constructors with parameters are added.
            /// </summary>
            public rec_get_other_player_inf() {}
            
            private uint _nCode;
            /// <summary>
            /// Typed uint here, unlike the int nCode in the other contracts of this namespace, so
            /// comparisons against it are unsigned.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(uint))]
            public uint nCode
            {
              get { return _nCode; }
              set { _nCode = value; }
            }
            private string _nName = "";
            /// <summary>
            /// nName, nUID, nIP, nGangName, nSign and nSignVoice all start as empty strings and are
            /// skipped on write while empty.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nName
            {
              get { return _nName; }
              set { _nName = value; }
            }
            private string _nUID = "";
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nUID
            {
              get { return _nUID; }
              set { _nUID = value; }
            }
            private int _nLevel;
            /// <summary>
            /// Int fields under TwosComplement cost one byte for 0 to 127 and two bytes for 128 to
            /// 16383; for example, an nLevel of 200 is the bytes 200 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nLevel
            {
              get { return _nLevel; }
              set { _nLevel = value; }
            }
            private ulong _nIcon;
            /// <summary>
            /// nIcon, nPlayerID and nGangID are ulong varints, taking up to ten bytes each but only
            /// one byte when the value is below 128.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(ulong))]
            public ulong nIcon
            {
              get { return _nIcon; }
              set { _nIcon = value; }
            }
            private int _nSex;
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nSex
            {
              get { return _nSex; }
              set { _nSex = value; }
            }
            private int _nGirlPrivil;
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nGirlPrivil
            {
              get { return _nGirlPrivil; }
              set { _nGirlPrivil = value; }
            }
            private int _nCurTools;
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nCurTools", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCurTools
            {
              get { return _nCurTools; }
              set { _nCurTools = value; }
            }
            private ulong _nPlayerID;
            /// <summary>
            /// Same ulong shape as req_get_other_player_inf.nPlayerID, but at tag 9 instead of tag
            /// 1.
            /// </summary>
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(ulong))]
            public ulong nPlayerID
            {
              get { return _nPlayerID; }
              set { _nPlayerID = value; }
            }
            private bool _nFollow;
            /// <summary>
            /// Bools are written as a one-byte varint 0 or 1 after key 80 (tag 10, wire type 0);
            /// false equals the default and is omitted.
            /// </summary>
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool nFollow
            {
              get { return _nFollow; }
              set { _nFollow = value; }
            }
            private bool _nBlack;
            /// <summary>
            /// nFollow, nBlack, nChat and nFuns share this encoding, so only true values reach the
            /// wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool nBlack
            {
              get { return _nBlack; }
              set { _nBlack = value; }
            }
            private bool _nChat;
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool nChat
            {
              get { return _nChat; }
              set { _nChat = value; }
            }
            private readonly global::System.Collections.Generic.List<long> _nAchievment = new global::System.Collections.Generic.List<long>();
            /// <summary>
            /// Tag 22 is above 15, so its key, 176, needs two varint bytes (176 1); because the
            /// list is unpacked, every long element repeats that two-byte key, and a negative
            /// element adds ten bytes after it.
            /// </summary>
            [global::ProtoBuf.ProtoMember(22, Name=@"nAchievment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<long> nAchievment
            {
              get { return _nAchievment; }
            }
            
            private string _nIP = "";
            /// <summary>
            /// protobuf-net writes fields in ascending tag order, so tag 24 follows the repeated
            /// tag 22 on output, while readers accept fields in any order.
            /// </summary>
            [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nIP
            {
              get { return _nIP; }
              set { _nIP = value; }
            }
            private ulong _nGangID;
            /// <summary>
            /// Tags from 16 upward, including this 25, take two-byte keys, so each of these fields
            /// costs one byte more when present than a field with a tag from 1 to 15.
            /// </summary>
            [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(ulong))]
            public ulong nGangID
            {
              get { return _nGangID; }
              set { _nGangID = value; }
            }
            private string _nGangName = "";
            [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nGangName
            {
              get { return _nGangName; }
              set { _nGangName = value; }
            }
            private int _nDuty;
            [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"nDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nDuty
            {
              get { return _nDuty; }
              set { _nDuty = value; }
            }
            private int _nLikes;
            [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"nLikes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nLikes
            {
              get { return _nLikes; }
              set { _nLikes = value; }
            }
            private int _nMyLikes;
            [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"nMyLikes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nMyLikes
            {
              get { return _nMyLikes; }
              set { _nMyLikes = value; }
            }
            private int _nFollowCnt;
            [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"nFollowCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nFollowCnt
            {
              get { return _nFollowCnt; }
              set { _nFollowCnt = value; }
            }
            private int _nFansCnt;
            [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"nFansCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nFansCnt
            {
              get { return _nFansCnt; }
              set { _nFansCnt = value; }
            }
            private string _nSign = "";
            [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"nSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nSign
            {
              get { return _nSign; }
              set { _nSign = value; }
            }
            private string _nSignVoice = "";
            [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"nSignVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string nSignVoice
            {
              get { return _nSignVoice; }
              set { _nSignVoice = value; }
            }
            private int _nVoiceTimes;
            [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"nVoiceTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nVoiceTimes
            {
              get { return _nVoiceTimes; }
              set { _nVoiceTimes = value; }
            }
            private long _nBeans;
            /// <summary>
            /// A long under TwosComplement is sign-extended, so a negative nBeans always takes ten
            /// bytes, while 0 to 127 takes one.
            /// </summary>
            [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(long))]
            public long nBeans
            {
              get { return _nBeans; }
              set { _nBeans = value; }
            }
            private int _nSta;
            /// <summary>
            /// nSta is tag 37 here, versus 4 and 5 in the mail contracts; each contract numbers its
            /// tags independently of the others.
            /// </summary>
            [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nSta
            {
              get { return _nSta; }
              set { _nSta = value; }
            }
            private bool _nFuns;
            [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"nFuns", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool nFuns
            {
              get { return _nFuns; }
              set { _nFuns = value; }
            }
            private int _nStage;
            [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nStage
            {
              get { return _nStage; }
              set { _nStage = value; }
            }
            private int _nVip;
            [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nVip
            {
              get { return _nVip; }
              set { _nVip = value; }
            }
            private int _nCurDiceTools;
            /// <summary>
            /// The highest tag in the message is 41; a new field needs an unused tag, because
            /// reusing an existing number would make old payloads decode into the wrong property.
            /// </summary>
            [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"nCurDiceTools", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCurDiceTools
            {
              get { return _nCurDiceTools; }
              set { _nCurDiceTools = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// Holds any fields whose tags are not declared above, so writing an instance back out
            /// re-emits them alongside the declared ones.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
