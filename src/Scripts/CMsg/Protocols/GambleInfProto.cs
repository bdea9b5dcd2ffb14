using System;
using ProtoBuf;

namespace protobuf
{
    // 牌局信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_gamble_inf")]
    public class rec_get_gamble_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_gamble_inf() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        private readonly global::System.Collections.Generic.List<CPlayerInf> _nPlayerInf = new global::System.Collections.Generic.List<CPlayerInf>();
        [global::ProtoBuf.ProtoMember(2, Name=@"nPlayerInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CPlayerInf> nPlayerInf
        {
            get { return _nPlayerInf; }
        }
        // EnumGameStatus
        private uint _nGameSta = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGameSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nGameSta
        {
            get { return _nGameSta; }
            set { _nGameSta = value; }
        }
        // 当前叫的骰子个数
        private uint _nCurCraps = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nCurCraps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCurCraps
        {
            get { return _nCurCraps; }
            set { _nCurCraps = value; }
        }
        // 当前叫的点数
        private uint _nCurPoints = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nCurPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCurPoints
        {
            get { return _nCurPoints; }
            set { _nCurPoints = value; }
        }
        // 当前叫点玩家
        private ulong _nCalling = default(ulong);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nCalling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong nCalling
        {
            get { return _nCalling; }
            set { _nCalling = value; }
        }
        // 自己的骰子
        private readonly global::System.Collections.Generic.List<uint> _nCurPoint = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(7, Name=@"nCurPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> nCurPoint
        {
            get { return _nCurPoint; }
        }
        private int _nJackpot = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nJackpot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nJackpot
        {
            get { return _nJackpot; }
            set { _nJackpot = value; }
        }
        private int _nCurBottom = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nCurBottom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCurBottom
        {
            get { return _nCurBottom; }
            set { _nCurBottom = value; }
        }
        private uint _nCurRound = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nCurRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint nCurRound
        {
            get { return _nCurRound; }
            set { _nCurRound = value; }
        }
        private int _nCurStage = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nCurStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCurStage
        {
            get { return _nCurStage; }
            set { _nCurStage = value; }
        }
        private int _nPersonalCurRound = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nPersonalCurRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nPersonalCurRound
        {
            get { return _nPersonalCurRound; }
            set { _nPersonalCurRound = value; }
        }
        private int _nTodayTeamRound = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nTodayTeamRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nTodayTeamRound
        {
            get { return _nTodayTeamRound; }
            set { _nTodayTeamRound = value; }
        }
        private int _nRecordPointTimes = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nRecordPointTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRecordPointTimes
        {
            get { return _nRecordPointTimes; }
            set { _nRecordPointTimes = value; }
        }
        private int _nRecordPointRemainTime = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nRecordPointRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nRecordPointRemainTime
        {
            get { return _nRecordPointRemainTime; }
            set { _nRecordPointRemainTime = value; }
        }
        private int _nFlowerTimes = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nFlowerTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nFlowerTimes
        {
            get { return _nFlowerTimes; }
            set { _nFlowerTimes = value; }
        }
        private int _nLeftFlowerFree = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nLeftFlowerFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nLeftFlowerFree
        {
            get { return _nLeftFlowerFree; }
            set { _nLeftFlowerFree = value; }
        }
        private int _nThrowDirtyTotal = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nThrowDirtyTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nThrowDirtyTotal
        {
            get { return _nThrowDirtyTotal; }
            set { _nThrowDirtyTotal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 请求局奖励信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_round_award_inf")]
    public class req_get_round_award_inf : global::ProtoBuf.IExtensible
    {
        public req_get_round_award_inf() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_round_award_inf")]
    public class rec_get_round_award_inf : global::ProtoBuf.IExtensible
    {
        public rec_get_round_award_inf() {}

        private int _nCode = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCode
        {
            get { return _nCode; }
            set { _nCode = value; }
        }
        // Configtb_game_reward id
        private int _nAwardID = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nAwardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nAwardID
        {
            get { return _nAwardID; }
            set { _nAwardID = value; }
        }
        private int _nCur = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nCur
        {
            get { return _nCur; }
            set { _nCur = value; }
        }
        private int _nTotal = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nTotal
        {
            get { return _nTotal; }
            set { _nTotal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
