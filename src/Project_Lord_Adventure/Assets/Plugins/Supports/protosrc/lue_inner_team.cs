/*
 * Declares protobuf-net message contracts for the team votes named in the existing comments: a
 * kick-out request carrying a player id and an option, result-code replies, a vote status message,
 * a notification naming two players, and an empty dissolve-vote request with its code reply. Each
 * class is a plain property bag. protobuf-net reads the ProtoContract and ProtoMember attributes
 * to map each property to a numbered wire field. Each class also keeps an extension object, so
 * fields it does not declare survive a decode and re-encode. No class shares state with another or
 * needs calls in any order.
 */
namespace protobuf
{
    /// <summary>
    /// 投票踢出成员
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_vote_kick_out")]
    public class req_vote_kick_out : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The parameterless constructor lets protobuf-net create the instance before it fills the
        /// fields from the wire.
        /// </summary>
        public req_vote_kick_out() {}

        private ulong _nPlayerID;
        /// <summary>
        /// The wire identifies values by the field number, not by the property name. Renumbering 1
        /// or 2 breaks decoding against a peer that still uses the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint rather than a zigzag one, so a negative nOpt costs
        /// ten bytes on the wire.
        /// </summary>
        private int _nOpt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }
        /// <summary>
        /// Extensible.GetExtensionObject creates this lazily, only when createIfMissing is true. It
        /// holds any fields that this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_vote_kick_out")]
    public class rec_vote_kick_out : global::ProtoBuf.IExtensible
    {
        public rec_vote_kick_out() {}

        /// <summary>
        /// Because of the DefaultValue attribute, protobuf-net omits a zero code when it writes. An
        /// absent field reads back as zero, so zero and missing look the same.
        /// </summary>
        private int _nCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_vote_msg")]
    public class rec_vote_msg : global::ProtoBuf.IExtensible
    {
        public rec_vote_msg() {}

        /// <summary>
        /// A bool is written as a varint 0 or 1, and false matches its DefaultValue, so it is left
        /// off the wire entirely.
        /// </summary>
        private bool _nRet;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nRet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool nRet
        {
            get { return _nRet; }
            set { _nRet = value; }
        }

        private int _nCnt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCnt
        {
            get { return _nCnt; }
            set { _nCnt = value; }
        }

        private int _nOpt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }

        /// <summary>
        /// Fields 4 and 5 are both ulong ids and differ only by number. Swapping their tags would
        /// silently exchange the two players.
        /// </summary>
        private ulong _nTargetID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nTargetID
        {
            get { return _nTargetID; }
            set { _nTargetID = value; }
        }

        private ulong _nPlayerID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayerID
        {
            get { return _nPlayerID; }
            set { _nPlayerID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_vote_notify")]
    public class rec_vote_notify : global::ProtoBuf.IExtensible
    {
        public rec_vote_notify() {}

        /// <summary>
        /// The notification carries two ids, nPlayer and nTarget, under numbers 1 and 2. These
        /// differ from the property names used in rec_vote_msg, so mapping code must not assume the
        /// names match.
        /// </summary>
        private ulong _nPlayer;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nPlayer
        {
            get { return _nPlayer; }
            set { _nPlayer = value; }
        }

        private ulong _nTarget;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nTarget
        {
            get { return _nTarget; }
            set { _nTarget = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// 投票解散队伍
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_vote")]
    public class req_vote : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No fields are declared, so an encoded instance is zero bytes long apart from any
        /// extension data.
        /// </summary>
        public req_vote() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"rec_vote")]
    public class rec_vote : global::ProtoBuf.IExtensible
    {
        public rec_vote() { }

        private int _nCode;
        /// <summary>
        /// The reply code sits at field 1, the same number and format as in rec_vote_kick_out, so
        /// both replies decode the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
