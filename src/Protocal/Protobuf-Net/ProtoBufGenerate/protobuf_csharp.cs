/*
 * Declares protobuf-net message contracts: plain data classes whose attributes fix each field's
 * wire tag and encoding, with no logic of their own. The serializer reads the ProtoContract and
 * ProtoMember attributes by reflection and moves values in and out through the public properties.
 * Each class implements IExtensible over a private extensionObject, so fields with tags a class
 * does not declare are kept on read and written back on re-serialization. Four messages hold lists
 * of the small C-prefixed classes, which travel as nested repeated submessages, while the rest
 * carry only scalar and string fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace protobuf {
  /// <summary>
  /// The contract Name is the message name used for schema export, while the wire itself carries
  /// only tag numbers, so renaming the C# class leaves the encoding unchanged.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_sync_gang_inf")]
  public class rec_sync_gang_inf : IExtensible {
    private ulong _nGangID;
    private int _nGangDuty;
    /// <summary>
    /// Field declaration order does not matter on the wire: nPlayerID is declared third but encoded
    /// under tag 4, and nGangName under tag 3.
    /// </summary>
    private ulong _nPlayerID;
    /// <summary>
    /// Starting at an empty string means a message that never received tag 3 reads back as ""
    /// rather than null, provided the constructor runs during deserialization, as protobuf-net does
    /// by default.
    /// </summary>
    private string _nGangName = "";

    /// <summary>
    /// With IsRequired false, a value equal to this DefaultValue is not written, so an nGangID of 0
    /// adds no bytes and decodes back to 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"nGangID", DataFormat = DataFormat.TwosComplement)]
    public ulong nGangID
    {
      get { return _nGangID; }
      set { _nGangID = value; }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint: a duty of 5 is the tag byte 0x10 followed
    /// by 0x05, but any negative value is sign-extended to 64 bits and takes 10 bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"nGangDuty", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGangDuty
    {
      get { return _nGangDuty; }
      set { _nGangDuty = value; }
    }

    /// <summary>
    /// DataFormat.Default for a string means a length-delimited UTF-8 field; tag 3 with wire type 2
    /// gives the key byte (3&lt;&lt;3)|2 = 0x1A.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"nGangName", DataFormat = DataFormat.Default)]
    public string nGangName
    {
      get { return _nGangName; }
      set { _nGangName = value; }
    }

    /// <summary>
    /// Tag 4 must match whatever the peer uses for this field; changing the number, not the name,
    /// is what breaks compatibility with already encoded data.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    /// <summary>
    /// Holds unknown fields captured during deserialization; it stays null until the serializer or
    /// a caller asks for it with createIfMissing set.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which creates the store on demand when
    /// createIfMissing is true and otherwise may return null if nothing was captured.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no members, so it serializes to zero bytes; only the message type itself, chosen by
  /// the surrounding framing, carries meaning.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_team_match")]
  public class req_team_match : IExtensible {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single result value; a 0 is omitted on the wire, so a receiver cannot tell an
  /// explicit 0 from a missing field.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_team_match")]
  public class rec_team_match : IExtensible {
    private int _nCode;
    private IExtension extensionObject;
    /// <summary>
    /// Negative codes cost 10 bytes under TwosComplement, since the int is widened to 64 bits
    /// before varint encoding.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines an unsigned int, a string and an unsigned long under tags 1 to 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_test")]
  public class req_test : IExtensible {
    private uint _m_VAL1;
    private string _m_VAL2 = "";
    private ulong _m_VAL3;
    private IExtension extensionObject;

    /// <summary>
    /// As a uint, m_VAL1 never sign-extends: 300 encodes as key 0x08 then 0xAC 0x02.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"m_VAL1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint m_VAL1
    {
      get { return _m_VAL1; }
      set { _m_VAL1 = value; }
    }

    /// <summary>
    /// An empty m_VAL2 equals the default and is skipped entirely when writing.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"m_VAL2", DataFormat = DataFormat.Default)]
    public string m_VAL2
    {
      get { return _m_VAL2; }
      set { _m_VAL2 = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"m_VAL3", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong m_VAL3
    {
      get { return _m_VAL3; }
      set { _m_VAL3 = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single unsigned field; an m_OK of 0 produces an empty encoded message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_test")]
  public class rec_test : IExtensible {
    private uint _m_OK;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(uint))]
    [ProtoMember(1, IsRequired = false, Name=@"m_OK", DataFormat = DataFormat.TwosComplement)]
    public uint m_OK
    {
      get { return _m_OK; }
      set { _m_OK = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one 64-bit unsigned id under tag 1, encoded as a varint of up to 10 bytes for large
  /// values.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_throw_dirty")]
  public class req_throw_dirty : IExtensible {
    private ulong _nPlayerID;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both fields are signed ints under TwosComplement, so negatives in either one take 10 bytes
  /// each.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_throw_dirty")]
  public class rec_throw_dirty : IExtensible {
    private int _nCode;
    private int _nTotal;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nTotal", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTotal
    {
      get { return _nTotal; }
      set { _nTotal = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// nOpt is unsigned while nParam is free text; both are omitted when left at 0 and "".
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_tips_inf")]
  public class rec_tips_inf : IExtensible {
    private uint _nOpt;
    private string _nParam = "";
    private IExtension extensionObject;
    /// <summary>
    /// A uint here, unlike the int nOpt fields in other messages, so a value written by one and
    /// read into the other only agrees for non-negative numbers up to int.MaxValue.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = DataFormat.TwosComplement)]
    public uint nOpt
    {
      get { return _nOpt; }
      set { _nOpt = value; }
    }

    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"nParam", DataFormat = DataFormat.Default)]
    public string nParam
    {
      get { return _nParam; }
      set { _nParam = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Mixes unsigned nTimeLimit, 64-bit nCallerID and signed nOpt under tags 1, 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_turn_calling")]
  public class rec_turn_calling : IExtensible {
    private uint _nTimeLimit;
    private ulong _nCallerID;
    private int _nOpt;
    private IExtension extensionObject;

    /// <summary>
    /// nTimeLimit is a uint, so values above int.MaxValue are valid here and still fit in a 5-byte
    /// varint.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"nTimeLimit", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nTimeLimit
    {
      get { return _nTimeLimit; }
      set { _nTimeLimit = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nCallerID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nCallerID
    {
      get { return _nCallerID; }
      set { _nCallerID = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"nOpt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nOpt
    {
      get { return _nOpt; }
      set { _nOpt = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Has no fields, so encoding it writes nothing beyond whatever framing the caller adds.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_truning_table")]
  public class req_truning_table : IExtensible {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups three signed ints with one bool; each zero or false value is left out of the output.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_truning_table")]
  public class rec_truning_table : IExtensible {
    private int _nCode;
    private int _nEvent;
    private bool _nSucess;
    private int _nRepay;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nEvent", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nEvent
    {
      get { return _nEvent; }
      set { _nEvent = value; }
    }

    /// <summary>
    /// A bool under DataFormat.Default is a varint of 0 or 1; false matches the default and is not
    /// written, so only true appears on the wire, as key 0x18 then 0x01.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [ProtoMember(3, IsRequired = false, Name=@"nSucess", DataFormat = DataFormat.Default)]
    public bool nSucess
    {
      get { return _nSucess; }
      set { _nSucess = value; }
    }

    [ProtoMember(4, IsRequired = false, Name=@"nRepay", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nRepay
    {
      get { return _nRepay; }
      set { _nRepay = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single signed int total; values beyond int range cannot be carried by this field.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_update_jackpot")]
  public class rec_update_jackpot : IExtensible {
    private int _nTotalChips;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nTotalChips", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTotalChips
    {
      get { return _nTotalChips; }
      set { _nTotalChips = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Five signed int fields under tags 1 to 5; any subset left at 0 is simply absent from the
  /// encoding.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_update_package")]
  public class rec_update_package : IExtensible {
    private int _nOpt;
    private int _nItemID;
    private int _nCount;
    private int _nTick;
    private int _nSta;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nOpt
    {
      get { return _nOpt; }
      set { _nOpt = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nItemID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nItemID
    {
      get { return _nItemID; }
      set { _nItemID = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"nCount", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCount
    {
      get { return _nCount; }
      set { _nCount = value; }
    }

    [ProtoMember(4, IsRequired = false, Name=@"nTick", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTick
    {
      get { return _nTick; }
      set { _nTick = value; }
    }

    [ProtoMember(5, IsRequired = false, Name=@"nSta", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSta
    {
      get { return _nSta; }
      set { _nSta = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a uint nType with a 64-bit signed nValue and appears only as an element of
  /// rec_update_player.nUpdateInf.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CUpdateInf")]
  public class CUpdateInf : IExtensible {
    private uint _nType;
    private long _nValue;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nType
    {
      get { return _nType; }
      set { _nType = value; }
    }

    /// <summary>
    /// nValue is a long, so it can carry values an int field could not; a negative nValue still
    /// costs 10 bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"nValue", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long nValue
    {
      get { return _nValue; }
      set { _nValue = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a list of CUpdateInf entries, each encoded as its own length-delimited
  /// submessage.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_update_player")]
  public class rec_update_player : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// The list is readonly and created up front, so the property never returns null and the
    /// serializer fills it by adding elements rather than replacing it.
    /// </summary>
    private readonly List<CUpdateInf> _nUpdateInf = new List<CUpdateInf>();

    /// <summary>
    /// The only member is numbered 3, not 1; tags need not start at 1, but a peer must use 3 for
    /// the entries to be recognised. Without IsPacked, each entry repeats key 0x1A before its own
    /// length and bytes.
    /// </summary>
    [ProtoMember(3, Name=@"nUpdateInf", DataFormat = DataFormat.Default)]
    public List<CUpdateInf> nUpdateInf
    {
      // No setter exists, so callers add to or clear this list; deserializing into an instance
      // that already holds entries appends to them rather than replacing them.
      get { return _nUpdateInf; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One element of rec_update_play_sta: a 64-bit id under tag 1 and a signed int under tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CPlayerPlaySta")]
  public class CPlayerPlaySta : IExtensible {
    private ulong _nPlayerID;
    private int _nPlaySta;
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nPlaySta", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nPlaySta
    {
      get { return _nPlaySta; }
      set { _nPlaySta = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A list of CPlayerPlaySta submessages under tag 1; an empty list writes nothing and reads back
  /// as an empty list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_update_play_sta")]
  public class rec_update_play_sta : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Readonly and pre-created, so merging a second payload into the same object appends its
    /// entries after the existing ones.
    /// </summary>
    private readonly List<CPlayerPlaySta> _nPlayerInf = new List<CPlayerPlaySta>();

    [ProtoMember(1, Name=@"nPlayerInf", DataFormat = DataFormat.Default)]
    public List<CPlayerPlaySta> nPlayerInf
    {
      get { return _nPlayerInf; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One element of rec_update_rank, holding an unsigned nRank and a 64-bit nPlayerID; a rank of 0
  /// is omitted on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CGameRankInf")]
  public class CGameRankInf : IExtensible {
    private uint _nRank;
    private ulong _nPlayerID;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"nRank", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nRank
    {
      get { return _nRank; }
      set { _nRank = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each CGameRankInf is written as key 0x0A, a length, then its bytes; order in the list is
  /// preserved through encoding.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_update_rank")]
  public class rec_update_rank : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// Because the getter exposes this same instance, reusing a message object without clearing it
    /// carries the previous ranks forward.
    /// </summary>
    private readonly List<CGameRankInf> _nRankInf = new List<CGameRankInf>();

    [ProtoMember(1, Name=@"nRankInf", DataFormat = DataFormat.Default)]
    public List<CGameRankInf> nRankInf
    {
      get { return _nRankInf; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Five signed ints under tags 1 to 5, used as the element type of rec_task_update.nTaskInf.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CTaskUpdateInf")]
  public class CTaskUpdateInf : IExtensible {
    private int _nOpt;
    private int _nTaskID;
    private int _nSta;
    private int _nProce1;
    private int _nProce2;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nOpt
    {
      get { return _nOpt; }
      set { _nOpt = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nTaskID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTaskID
    {
      get { return _nTaskID; }
      set { _nTaskID = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"nSta", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSta
    {
      get { return _nSta; }
      set { _nSta = value; }
    }

    [ProtoMember(4, IsRequired = false, Name=@"nProce1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nProce1
    {
      get { return _nProce1; }
      set { _nProce1 = value; }
    }

    [ProtoMember(5, IsRequired = false, Name=@"nProce2", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nProce2
    {
      get { return _nProce2; }
      set { _nProce2 = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A list of CTaskUpdateInf submessages under tag 1, handled the same way as the other read-only
  /// list messages here.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_task_update")]
  public class rec_task_update : IExtensible {
    private IExtension extensionObject;
    /// <summary>
    /// The list is never null; receivers can iterate it directly even when no tag 1 entries
    /// arrived.
    /// </summary>
    private readonly List<CTaskUpdateInf> _nTaskInf = new List<CTaskUpdateInf>();

    [ProtoMember(1, Name=@"nTaskInf", DataFormat = DataFormat.Default)]
    public List<CTaskUpdateInf> nTaskInf
    {
      get { return _nTaskInf; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Carries a single string under tag 1; an empty nURL is not written at all.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_upload_picture")]
  public class req_upload_picture : IExtensible {
    private string _nURL = "";
    private IExtension extensionObject;

    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name=@"nURL", DataFormat = DataFormat.Default)]
    public string nURL
    {
      get { return _nURL; }
      set { _nURL = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An int result plus a 64-bit nPicID; both are absent from the bytes when zero.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_upload_picture")]
  public class rec_upload_picture : IExtensible {
    private int _nCode;
    private ulong _nPicID;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [ProtoMember(2, IsRequired = false, Name=@"nPicID", DataFormat = DataFormat.TwosComplement)]
    public ulong nPicID
    {
      get { return _nPicID; }
      set { _nPicID = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three signed ints under tags 1 to 3, all following the same skip-if-zero rule.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_use_tool")]
  public class req_use_tool : IExtensible {
    private int _nToolID;
    private int _nCount;
    private int _nParam;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nToolID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nToolID
    {
      get { return _nToolID; }
      set { _nToolID = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nCount", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCount
    {
      get { return _nCount; }
      set { _nCount = value; }
    }

    [ProtoMember(3, IsRequired = false, Name=@"nParam", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nParam
    {
      get { return _nParam; }
      set { _nParam = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Its nCode is a uint, whereas rec_team_match, rec_throw_dirty, rec_truning_table and
  /// rec_upload_picture declare nCode as int, so the same number can decode differently depending
  /// on which class reads it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_use_tool")]
  public class rec_use_tool : IExtensible {
    /// <summary>
    /// As unsigned, nCode values up to uint.MaxValue fit in at most 5 varint bytes.
    /// </summary>
    private uint _nCode;
    private int _nToolID;
    private string _nExt = "";
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }

    [ProtoMember(2, IsRequired = false, Name=@"nToolID", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nToolID
    {
      get { return _nToolID; }
      set { _nToolID = value; }
    }

    /// <summary>
    /// nExt defaults to "" and, like every string field here, is written as length-delimited UTF-8
    /// under its tag, 3, only when not empty.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"nExt", DataFormat = DataFormat.Default)]
    public string nExt
    {
      get { return _nExt; }
      set { _nExt = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
