/*
 * Defines protobuf-net message contracts that map C# properties to numbered protocol-buffer
 * fields; the Name in each ProtoContract, not the class name, is the message name the contract
 * declares. Requests named req_ carry an id, a selector or nothing, and several rec_ classes put
 * an nCode at tag 1 and then repeat the request's values at later tags. Each scalar is backed by a
 * private field that starts at the value given in DefaultValue, so an untouched member is left out
 * of the output and reads back as that same value. rec_gang_apply_msg nests a repeated list of
 * ApplyMsg entries, and every class keeps an extension store so fields it does not declare survive
 * a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protobuf
{
  /// <summary>
  /// With nCode at 0 and nFuns false, both fields equal their defaults, so the message serializes
  /// to zero bytes, and decoding empty input gives back an instance holding those same defaults.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_follow")]
  public class rec_follow : IExtensible
  {
    /// <summary>
    /// Starts at the value named in DefaultValue below, so a new instance and a decoded message
    /// that lacks tag 1 both read 0.
    /// </summary>
    private uint _nCode = default(uint);
    /// <summary>
    /// Tag 1 is written as a varint, 7 bits per byte: for example, 200 becomes the key byte 0x08
    /// (field 1 shifted left 3, wire type 0) followed by 0xC8 0x01.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    /// <summary>
    /// bool at tag 2 is written as the varint 1 when true; false matches DefaultValue and is not
    /// written at all.
    /// </summary>
    private bool _nFuns = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"nFuns", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool nFuns
    {
      get { return _nFuns;}
      set { _nFuns = value; }
    }
    /// <summary>
    /// Holds any fields read from the wire whose tags this class does not declare, so reserializing
    /// the object writes them back instead of dropping them.
    /// </summary>
    private IExtension extensionObject;
      /// <summary>
      /// Explicit IExtensible member that protobuf-net calls; when createIfMissing is true it
      /// creates the store in the field above on first need, and later calls reuse that store.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one ulong id at tag 1; an id of 0 equals the default and is omitted, so on the wire it
  /// cannot be told apart from an id that was never set.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gamereport")]
  public class req_gamereport : IExtensible
  {
    private ulong _nPlayerID = default(ulong);
    /// <summary>
    /// ulong varints grow with magnitude: 1000000 needs 3 bytes, and values near the 64-bit maximum
    /// need 10.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a uint nCode; a receiver reads 0 both when the sender wrote 0 and when the field was
  /// absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gamereport")]
  public class rec_gamereport : IExtensible
  {
    private uint _nCode = default(uint);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs the ulong id at tag 1 with a name string at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gamereportresult")]
  public class req_gamereportresult : IExtensible
  {
    private ulong _nPlayerID = default(ulong);
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }

    /// <summary>
    /// Starts as the empty string to match DefaultValue(""), so an empty name is omitted; other
    /// text is written length-delimited as UTF-8, e.g. "ab" becomes key 0x12 (field 2, wire type
    /// 2), length 2, then the two bytes.
    /// </summary>
    private string _nPlayerName = "";
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nPlayerName
    {
      get { return _nPlayerName;}
      set { _nPlayerName = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same id and name as req_gamereportresult but one tag higher, with nCode at tag 1, so
  /// bytes of one type must not be parsed as the other: the request's tag-1 id would land in nCode.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gamereportresult")]
  public class rec_gamereportresult : IExtensible
  {
    private uint _nCode = default(uint);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    /// <summary>
    /// Tag 2 here, against tag 1 for the same id in req_gamereportresult.
    /// </summary>
    private ulong _nPlayerID = default(ulong);
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }

    /// <summary>
    /// Tag 3; the same empty-string default rule applies as in the request.
    /// </summary>
    private string _nPlayerName = "";
    [ProtoMember(3, IsRequired = false, Name=@"nPlayerName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nPlayerName
    {
      get { return _nPlayerName;}
      set { _nPlayerName = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single uint at tag 1 and has no nCode field.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gambel_sta")]
  public class rec_gambel_sta : IExtensible
  {
    /// <summary>
    /// 0 is omitted on the wire like the other uint defaults.
    /// </summary>
    private uint _nGambleSta = default(uint);
    [ProtoMember(1, IsRequired = false, Name=@"nGambleSta", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint nGambleSta
    {
      get { return _nGambleSta;}
      set { _nGambleSta = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single ulong id at tag 1; an id of 0 is not written.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_agree_apply")]
  public class req_gang_agree_apply : IExtensible
  {
    private ulong _nPlayerID = default(ulong);
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply shape for req_gang_agree_apply: an int nCode at tag 1 and the same ulong id moved to tag
  /// 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_agree_apply")]
  public class rec_gang_agree_apply : IExtensible
  {
    /// <summary>
    /// Signed int with TwosComplement: a negative value such as -1 is sign-extended to 64 bits and
    /// takes ten bytes, 0 is omitted, and values 1 to 127 take one byte after the key.
    /// </summary>
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    private ulong _nPlayerID = default(ulong);
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so it serializes to zero bytes unless the extension store picked up data from
  /// an earlier read.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_apply_msg")]
  public class req_gang_apply_msg : IExtensible
  {
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Element type of rec_gang_apply_msg.nApplyMsg; its tags run 1, 2, 3 and 5 to 12 with 4 unused,
  /// so a peer that writes tag 4 has that value kept in the extension store rather than in a
  /// property.
  /// </summary>
  [Serializable, ProtoContract(Name=@"ApplyMsg")]
  public class ApplyMsg : IExtensible
  {
    /// <summary>
    /// Empty default, so an empty name is omitted.
    /// </summary>
    private string _nName = "";
    [ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName;}
      set { _nName = value; }
    }

    /// <summary>
    /// A string, while nPlayerId at tag 7 is a ulong; these are separate fields and nothing in this
    /// class ties their values together.
    /// </summary>
    private string _nUID = "";
    [ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID;}
      set { _nUID = value; }
    }

    private int _nLevel = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"nLevel", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel;}
      set { _nLevel = value; }
    }

    /// <summary>
    /// Tag 5 follows tag 3 directly.
    /// </summary>
    private int _nSex = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"nSex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex;}
      set { _nSex = value; }
    }

    /// <summary>
    /// ulong varint; 0 is omitted.
    /// </summary>
    private ulong _nBeans = default(ulong);
    [ProtoMember(6, IsRequired = false, Name=@"nBeans", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nBeans
    {
      get { return _nBeans;}
      set { _nBeans = value; }
    }

    /// <summary>
    /// Note the spelling nPlayerId here against nPlayerID in the req_ and rec_ classes; the Name in
    /// the attribute follows the property as written.
    /// </summary>
    private ulong _nPlayerId = default(ulong);
    [ProtoMember(7, IsRequired = false, Name=@"nPlayerId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerId
    {
      get { return _nPlayerId;}
      set { _nPlayerId = value; }
    }

    /// <summary>
    /// Stored as ulong and written as a varint like the other ids.
    /// </summary>
    private ulong _nIcon = default(ulong);
    [ProtoMember(8, IsRequired = false, Name=@"nIcon", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nIcon
    {
      get { return _nIcon;}
      set { _nIcon = value; }
    }

    /// <summary>
    /// int at tag 9; negative values cost ten bytes as with nCode.
    /// </summary>
    private int _nGirlPrivil = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"nGirlPrivil", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil;}
      set { _nGirlPrivil = value; }
    }

    /// <summary>
    /// int at tag 10, omitted when 0.
    /// </summary>
    private int _nInvite = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"nInvite", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nInvite
    {
      get { return _nInvite;}
      set { _nInvite = value; }
    }

    /// <summary>
    /// int at tag 11, omitted when 0.
    /// </summary>
    private int _nStage = default(int);
    [ProtoMember(11, IsRequired = false, Name=@"nStage", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage;}
      set { _nStage = value; }
    }

    /// <summary>
    /// Highest tag in ApplyMsg; adding a field means picking an unused number such as 4 or 13 and
    /// above, never reusing one already listed.
    /// </summary>
    private int _nVip = default(int);
    [ProtoMember(12, IsRequired = false, Name=@"nVip", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nVip
    {
      get { return _nVip;}
      set { _nVip = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply that pairs an int nCode with any number of ApplyMsg entries.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_apply_msg")]
  public class rec_gang_apply_msg : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }
    /// <summary>
    /// Readonly with a getter only: protobuf-net adds decoded entries to this existing list, so
    /// merging bytes into an instance that already holds entries appends to them rather than
    /// replacing them, and senders fill it with Add.
    /// </summary>
    private readonly List<ApplyMsg> _nApplyMsg = new List<ApplyMsg>();
    /// <summary>
    /// Repeated field with no DefaultValue: each entry is written as its own length-delimited tag-2
    /// record in list order, an empty list writes nothing, and a reader gets an empty list rather
    /// than null.
    /// </summary>
    [ProtoMember(2, Name=@"nApplyMsg", DataFormat = DataFormat.Default)]
    public List<ApplyMsg> nApplyMsg
    {
      get { return _nApplyMsg; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two fields: the ulong target id at tag 1 and an int nDuty at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_change_duty")]
  public class req_gang_change_duty : IExtensible
  {
    private ulong _nChangeUid = default(ulong);
    [ProtoMember(1, IsRequired = false, Name=@"nChangeUid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nChangeUid
    {
      get { return _nChangeUid;}
      set { _nChangeUid = value; }
    }

    /// <summary>
    /// Signed int; the code here places no range on it.
    /// </summary>
    private int _nDuty = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"nDuty", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nDuty
    {
      get { return _nDuty;}
      set { _nDuty = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with the int nCode at tag 1 and the request's two values shifted to tags 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_change_duty")]
  public class rec_gang_change_duty : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    /// <summary>
    /// Tag 2, one higher than in req_gang_change_duty.
    /// </summary>
    private ulong _nChangeUid = default(ulong);
    [ProtoMember(2, IsRequired = false, Name=@"nChangeUid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nChangeUid
    {
      get { return _nChangeUid;}
      set { _nChangeUid = value; }
    }

    /// <summary>
    /// Tag 3, one higher than in req_gang_change_duty.
    /// </summary>
    private int _nDuty = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"nDuty", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nDuty
    {
      get { return _nDuty;}
      set { _nDuty = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single ulong id at tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_invite")]
  public class req_gang_invite : IExtensible
  {
    private ulong _nPlayerID = default(ulong);
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// int nCode at tag 1 and the id at tag 2, in the same shape as rec_gang_agree_apply and
  /// rec_gang_refuse_apply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_invite")]
  public class rec_gang_invite : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    private ulong _nPlayerID = default(ulong);
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fieldless request; its bytes are empty unless extension data was captured.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_lvl_info")]
  public class req_gang_lvl_info : IExtensible
  {
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Eight int fields at tags 1 to 8; every one defaults to 0 and is omitted when 0, so a reply
  /// that writes only nCode leaves the other seven reading 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_lvl_info")]
  public class rec_gang_lvl_info : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    /// <summary>
    /// int at tag 2, omitted when 0.
    /// </summary>
    private int _nLvl = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"nLvl", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLvl
    {
      get { return _nLvl;}
      set { _nLvl = value; }
    }

    /// <summary>
    /// int at tag 3, omitted when 0.
    /// </summary>
    private int _nFinanceLvl = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"nFinanceLvl", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nFinanceLvl
    {
      get { return _nFinanceLvl;}
      set { _nFinanceLvl = value; }
    }

    /// <summary>
    /// int at tag 4, omitted when 0.
    /// </summary>
    private int _nDevelopmentLvl = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"nDevelopmentLvl", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nDevelopmentLvl
    {
      get { return _nDevelopmentLvl;}
      set { _nDevelopmentLvl = value; }
    }

    /// <summary>
    /// A 32-bit signed int; the code attaches no unit to it.
    /// </summary>
    private int _nLvlupTime = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"nLvlupTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLvlupTime
    {
      get { return _nLvlupTime;}
      set { _nLvlupTime = value; }
    }

    /// <summary>
    /// int at tag 6, omitted when 0.
    /// </summary>
    private int _nLvlupType = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"nLvlupType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLvlupType
    {
      get { return _nLvlupType;}
      set { _nLvlupType = value; }
    }

    /// <summary>
    /// int at tag 7, omitted when 0.
    /// </summary>
    private int _nFee = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"nFee", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nFee
    {
      get { return _nFee;}
      set { _nFee = value; }
    }

    /// <summary>
    /// int at tag 8, the last field in this class.
    /// </summary>
    private int _nFund = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"nFund", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nFund
    {
      get { return _nFund;}
      set { _nFund = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only nLvlType at tag 1; rec_gang_lvl_up repeats it at tag 2 and adds nTime at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_lvl_up")]
  public class req_gang_lvl_up : IExtensible
  {
    private int _nLvlType = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nLvlType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLvlType
    {
      get { return _nLvlType;}
      set { _nLvlType = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply holding nCode, the level type and an int time.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_lvl_up")]
  public class rec_gang_lvl_up : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    /// <summary>
    /// Tag 2 here against tag 1 in req_gang_lvl_up.
    /// </summary>
    private int _nLvlType = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"nLvlType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nLvlType
    {
      get { return _nLvlType;}
      set { _nLvlType = value; }
    }

    /// <summary>
    /// int at tag 3; the code gives it no unit.
    /// </summary>
    private int _nTime = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"nTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nTime
    {
      get { return _nTime;}
      set { _nTime = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as req_gang_agree_apply: one ulong id at tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_gang_refuse_apply")]
  public class req_gang_refuse_apply : IExtensible
  {
    private ulong _nPlayerID = default(ulong);
    [ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// int nCode at tag 1 and the id at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_gang_refuse_apply")]
  public class rec_gang_refuse_apply : IExtensible
  {
    private int _nCode = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode;}
      set { _nCode = value; }
    }

    private ulong _nPlayerID = default(ulong);
    [ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID;}
      set { _nPlayerID = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two int fields at tags 1 and 2 and no nCode; both read 0 when absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"rec_get_dirty_inf")]
  public class rec_get_dirty_inf : IExtensible
  {
    private int _nDirtyStay = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"nDirtyStay", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nDirtyStay
    {
      get { return _nDirtyStay;}
      set { _nDirtyStay = value; }
    }

    private int _nDirty = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"nDirty", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int nDirty
    {
      get { return _nDirty;}
      set { _nDirty = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fieldless request, so its serialized form is empty unless unknown fields were read into the
  /// extension store.
  /// </summary>
  [Serializable, ProtoContract(Name=@"req_get_activity_inf")]
  public class req_get_activity_inf : IExtensible
  {
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
