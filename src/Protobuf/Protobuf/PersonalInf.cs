/*
 * Declares the protobuf-net contract rec_get_personal_inf, a flat record of unsigned, signed and
 * 64-bit counters, several strings, two flags and two integer lists. protobuf-net reads the
 * attributes to map each property to a numbered wire field. Any scalar still equal to its declared
 * default (0, false or "") is left out of the output, so a reader sees that same default. The two
 * lists are read-only and change only through their contents, and any field with a tag this class
 * does not declare is kept in the extension object so it survives a read-then-write round trip.
 * Nothing here needs calls in any particular order.
 */
namespace protobuf
{
  /// <summary>
  /// The contract name labels the message type, but each field is matched on the wire only by its
  /// ProtoMember number. A property can be renamed freely, but changing or reusing a number breaks
  /// existing senders and readers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_personal_inf")]
  public class rec_get_personal_inf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds the value behind nCode; it is 0 on a new instance and stays 0 when the incoming data
    /// has no field 1.
    /// </summary>
    private uint _nCode;
    /// <summary>
    /// IsRequired = false together with DefaultValue(0) makes protobuf-net skip the field when it
    /// holds 0, so a reader cannot tell an explicit 0 from a missing field. TwosComplement writes
    /// the uint as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Starts as "" rather than null, so the getter gives an empty string on a fresh instance and
    /// after reading data that has no field 2.
    /// </summary>
    private string _nUID = "";
    /// <summary>
    /// Strings are length-delimited: a value "ab" goes out as key 0x12 (tag 2 shifted left 3, wire
    /// type 2), length 0x02, then the two UTF-8 bytes. An empty string matches DefaultValue("") and
    /// is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private string _nAccount = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nAccount
    {
      get { return _nAccount; }
      set { _nAccount = value; }
    }
    private string _nNick = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nNick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nNick
    {
      get { return _nNick; }
      set { _nNick = value; }
    }
    /// <summary>
    /// nPlayerID is a string in this message, while req_get_picture_inf and req_get_player_inf
    /// carry a field of the same name as ulong. Code that moves the value between them has to
    /// convert it.
    /// </summary>
    private string _nPlayerID = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private uint _nSex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    private uint _nLevel;
    /// <summary>
    /// Worked number: nLevel = 300 is written as key 0x38 (7 &lt;&lt; 3) followed by the varint
    /// bytes 0xAC 0x02. nLevel = 0 writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private uint _nWin;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nWin
    {
      get { return _nWin; }
      set { _nWin = value; }
    }
    private uint _nCup;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCup
    {
      get { return _nCup; }
      set { _nCup = value; }
    }
    /// <summary>
    /// A 64-bit unsigned varint takes 1 to 10 bytes depending on size; values under 128 take one
    /// byte.
    /// </summary>
    private ulong _nIcon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    /// <summary>
    /// The getter-only, readonly list cannot be replaced, only filled or cleared. Field 11 is not
    /// marked packed, so each element goes out with its own key and varint. Reading into an
    /// instance that already holds items adds to them: [5] merged with incoming [7, 8] becomes [5,
    /// 7, 8].
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _nTools = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(11, Name=@"nTools", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> nTools
    {
      get { return _nTools; }
    }
  
    private uint _nGold;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nGold
    {
      get { return _nGold; }
      set { _nGold = value; }
    }
    private uint _nExp;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nExp
    {
      get { return _nExp; }
      set { _nExp = value; }
    }
    private uint _nEnergy;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nEnergy
    {
      get { return _nEnergy; }
      set { _nEnergy = value; }
    }
    private uint _nEnergyLimit;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nEnergyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nEnergyLimit
    {
      get { return _nEnergyLimit; }
      set { _nEnergyLimit = value; }
    }
    private uint _nNext;
    /// <summary>
    /// Tags from 16 upward need a two-byte key: field 16 as varint gives 16 &lt;&lt; 3 = 128,
    /// written 0x80 0x01. Tags 1 to 15 fit in one key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nNext", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nNext
    {
      get { return _nNext; }
      set { _nNext = value; }
    }
    /// <summary>
    /// nBeans is a signed 64-bit value in TwosComplement rather than ZigZag form, so any negative
    /// amount is written as a full 10-byte varint, while small positive amounts stay short.
    /// </summary>
    private long _nBeans;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nBeans
    {
      get { return _nBeans; }
      set { _nBeans = value; }
    }
    private uint _nFlower;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"nFlower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nFlower
    {
      get { return _nFlower; }
      set { _nFlower = value; }
    }
    /// <summary>
    /// Signed int fields here also use TwosComplement: -1 is sign-extended to 64 bits and takes 10
    /// bytes on the wire, where ZigZag would have taken one.
    /// </summary>
    private int _nProtector;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nProtector", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nProtector
    {
      get { return _nProtector; }
      set { _nProtector = value; }
    }
    private int _nDirtyStay;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"nDirtyStay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDirtyStay
    {
      get { return _nDirtyStay; }
      set { _nDirtyStay = value; }
    }
    private int _nDirty;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"nDirty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDirty
    {
      get { return _nDirty; }
      set { _nDirty = value; }
    }
    /// <summary>
    /// Bools default to false, which is never written. true goes out as varint 1 under key 0xB0
    /// 0x01 for tag 22.
    /// </summary>
    private bool _nFirstModify = default(bool);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"nFirstModify", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nFirstModify
    {
      get { return _nFirstModify; }
      set { _nFirstModify = value; }
    }
    private int _nGuardHireTimes;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"nGuardHireTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGuardHireTimes
    {
      get { return _nGuardHireTimes; }
      set { _nGuardHireTimes = value; }
    }
    /// <summary>
    /// nTeamID is an unsigned 64-bit identifier, written only when it is not 0.
    /// </summary>
    private ulong _nTeamID;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nTeamID
    {
      get { return _nTeamID; }
      set { _nTeamID = value; }
    }
    private int _nMedal;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nMedal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nMedal
    {
      get { return _nMedal; }
      set { _nMedal = value; }
    }
    private int _nTimes;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"nTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTimes
    {
      get { return _nTimes; }
      set { _nTimes = value; }
    }
    private int _nTeamMarks;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"nTeamMarks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTeamMarks
    {
      get { return _nTeamMarks; }
      set { _nTeamMarks = value; }
    }
    private int _nCurDiamond;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"nCurDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCurDiamond
    {
      get { return _nCurDiamond; }
      set { _nCurDiamond = value; }
    }
    private int _nVoice;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"nVoice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVoice
    {
      get { return _nVoice; }
      set { _nVoice = value; }
    }
    /// <summary>
    /// nGangID is ulong here but int in rec_get_player_inf, so an ID above int.MaxValue cannot be
    /// copied into that message without overflow.
    /// </summary>
    private ulong _nGangID;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nGangID
    {
      get { return _nGangID; }
      set { _nGangID = value; }
    }
    private string _nGangName = "";
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nGangName
    {
      get { return _nGangName; }
      set { _nGangName = value; }
    }
    private int _nDuty;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"nDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDuty
    {
      get { return _nDuty; }
      set { _nDuty = value; }
    }
    private int _nActivity;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"nActivity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nActivity
    {
      get { return _nActivity; }
      set { _nActivity = value; }
    }
    private bool _nActReward = default(bool);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"nActReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nActReward
    {
      get { return _nActReward; }
      set { _nActReward = value; }
    }
    private int _nGirlPrivil;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    private int _nTotalFreeStage;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"nTotalFreeStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTotalFreeStage
    {
      get { return _nTotalFreeStage; }
      set { _nTotalFreeStage = value; }
    }
    /// <summary>
    /// The property keeps its spelling nToayVoteForce; only tag 37 matters on the wire.
    /// </summary>
    private int _nToayVoteForce;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"nToayVoteForce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nToayVoteForce
    {
      get { return _nToayVoteForce; }
      set { _nToayVoteForce = value; }
    }
    private int _nStage;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage; }
      set { _nStage = value; }
    }
    /// <summary>
    /// Same pattern as nTools: a non-packed repeated int field that grows on merge. Negative
    /// entries each take 10 bytes because of TwosComplement.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _nRewardStage = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(39, Name=@"nRewardStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> nRewardStage
    {
      get { return _nRewardStage; }
    }
  
    private int _nVip;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVip
    {
      get { return _nVip; }
      set { _nVip = value; }
    }
    private int _nVipExp;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"nVipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVipExp
    {
      get { return _nVipExp; }
      set { _nVipExp = value; }
    }
    private int _nVipKick;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"nVipKick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVipKick
    {
      get { return _nVipKick; }
      set { _nVipKick = value; }
    }
    /// <summary>
    /// Holds any fields whose tags this class does not declare, so they are written back out when
    /// the instance is reserialized. It stays null until protobuf-net asks for it with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface member. Extensible.GetExtensionObject creates the
    /// store on first use when createIfMissing is true and otherwise returns the current value,
    /// which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
