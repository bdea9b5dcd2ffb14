/*
 * Declares the message classes that protobuf-net turns into protocol buffer bytes and back, one
 * class per named contract, with each property bound to a fixed field tag and data format. Many
 * req_ and rec_ classes come in pairs that share a suffix. CActivityInf and CFactoryMintingInf
 * appear here only as list elements inside rec_activity_inf and rec_begin_mint. No class holds
 * logic: the serializer fills fields on read and reads them on write, so what must stay stable is
 * each member's tag number, data format and CLR type. Every class also implements IExtensible with
 * its own lazily created extension object, which keeps fields that the contract does not map.
 */
namespace protobuf
{
  /// <summary>
  /// rec_activity_close carries a single varint on tag 1. Because nID is optional with a default of
  /// 0, setting it to 0 writes nothing, so an empty payload and one with nID 0 decode the same way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_activity_close")]
  public class rec_activity_close : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls the parameterless constructor to create an instance before it fills the
    /// instance from the stream; every class here keeps one.
    /// </summary>
    public rec_activity_close() {}
    
    private uint _nID;
    /// <summary>
    /// The field key for tag 1 with the varint wire type is (1 &lt;&lt; 3) | 0 = 8. So nID = 300
    /// encodes as 0x08 0xAC 0x02: the low seven bits of 300 give 0x2C, which becomes 0xAC with the
    /// continuation bit set, followed by 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nID
    {
      get { return _nID; }
      set { _nID = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that match no member. It stays null until something asks for
    /// it with createIfMissing set, so a message with only known fields allocates nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation. It passes the field by ref so
    /// Extensible.GetExtensionObject can create and store the instance on first use; with
    /// createIfMissing false it returns the current value, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A contract with no members. Serializing a fresh instance yields zero bytes, and any fields a
  /// peer adds are kept only in the extension object. rec_activity_inf below has the matching
  /// suffix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_activity_inf")]
  public class req_activity_inf : global::ProtoBuf.IExtensible
  {
    public req_activity_inf() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Appears here only as the element type of rec_activity_inf.nActivities. Tags 1 to 4 match
  /// rec_activity_open in number and type, so the same bytes for those fields decode into either
  /// class; tags 5 and 6 exist only here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CActivityInf")]
  public class CActivityInf : global::ProtoBuf.IExtensible
  {
    public CActivityInf() {}
    
    private uint _nID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nID
    {
      get { return _nID; }
      set { _nID = value; }
    }
    /// <summary>
    /// The backing field starts as "" rather than null, and DefaultValue("") means an empty key is
    /// skipped on write. A receiver that sees no tag 2 leaves nKey as "".
    /// </summary>
    private string _nKey = "";
    /// <summary>
    /// Strings use the length-delimited wire type, so the key is (2 &lt;&lt; 3) | 2 = 0x12. nKey =
    /// "ab" encodes as 0x12 0x02 followed by the two UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nKey
    {
      get { return _nKey; }
      set { _nKey = value; }
    }
    private uint _nStartTime;
    /// <summary>
    /// The contract states no unit or epoch for nStartTime and nEndTime; whatever scale the sender
    /// uses passes through unchanged. A value of 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nStartTime
    {
      get { return _nStartTime; }
      set { _nStartTime = value; }
    }
    private uint _nEndTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nEndTime
    {
      get { return _nEndTime; }
      set { _nEndTime = value; }
    }
    private uint _nSta;
    /// <summary>
    /// The key for tag 5 is 0x28. After the key, a value up to 127 takes one byte and a value from
    /// 128 to 16383 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nSta
    {
      get { return _nSta; }
      set { _nSta = value; }
    }
    private uint _nPlayCnt;
    /// <summary>
    /// Tag 6 uses key 0x30. Like every scalar here, leaving nPlayCnt at 0 omits it from the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nPlayCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nPlayCnt
    {
      get { return _nPlayCnt; }
      set { _nPlayCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Wraps a list of CActivityInf on tag 1. Each element is written as its own length-delimited
  /// record with key 0x0A, so three activities produce three 0x0A entries, and an empty list writes
  /// nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_activity_inf")]
  public class rec_activity_inf : global::ProtoBuf.IExtensible
  {
    public rec_activity_inf() {}
    
    /// <summary>
    /// The list is created with the instance and exposed through a getter only. Deserialization
    /// adds elements to this same list, so callers fill it with Add. Merging into an instance that
    /// already has items appends after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CActivityInf> _nActivities = new global::System.Collections.Generic.List<CActivityInf>();
    /// <summary>
    /// There is no IsRequired or DefaultValue because a repeated field has no single default.
    /// Elements keep the order in which they appear on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"nActivities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CActivityInf> nActivities
    {
      get { return _nActivities; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// rec_activity_open shares tags 1 to 4 with CActivityInf but has no nSta or nPlayCnt. Bytes
  /// written from a CActivityInf and read as this class place tags 5 and 6 in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_activity_open")]
  public class rec_activity_open : global::ProtoBuf.IExtensible
  {
    public rec_activity_open() {}
    
    private uint _nID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nID
    {
      get { return _nID; }
      set { _nID = value; }
    }
    /// <summary>
    /// Assigning "" and leaving the field untouched serialize the same way, because the empty
    /// string equals the declared default.
    /// </summary>
    private string _nKey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nKey
    {
      get { return _nKey; }
      set { _nKey = value; }
    }
    private uint _nStartTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nStartTime
    {
      get { return _nStartTime; }
      set { _nStartTime = value; }
    }
    private uint _nEndTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nEndTime
    {
      get { return _nEndTime; }
      set { _nEndTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a list of strings on tag 1. Each entry is written as 0x0A, its byte length, then
  /// its UTF-8 bytes, so two three-byte entries take 2 × (1 + 1 + 3) = 10 bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_ask_for_help")]
  public class req_ask_for_help : global::ProtoBuf.IExtensible
  {
    public req_ask_for_help() {}
    
    /// <summary>
    /// Add entries to nUID rather than replacing the list. Duplicate entries are written and read
    /// back as separate items; nothing here removes them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _nUID = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> nUID
    {
      get { return _nUID; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three signed ints on tags 1 to 3. Under TwosComplement, a negative value such as -1 is
  /// sign-extended to 64 bits and takes ten bytes after the key, whereas a positive value under 128
  /// takes one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_ask_for_help")]
  public class rec_ask_for_help : global::ProtoBuf.IExtensible
  {
    public rec_ask_for_help() {}
    
    /// <summary>
    /// 0 is the default and is not written, so a reply whose nCode is 0 may arrive as an empty
    /// message and still read back with nCode 0.
    /// </summary>
    private int _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private int _nLeft;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLeft
    {
      get { return _nLeft; }
      set { _nLeft = value; }
    }
    private int _nPollute;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nPollute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nPollute
    {
      get { return _nPollute; }
      set { _nPollute = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A single ulong varint on tag 1. The largest value, 18446744073709551615, fills all ten varint
  /// bytes after the 0x08 key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_backup")]
  public class req_backup : global::ProtoBuf.IExtensible
  {
    public req_backup() {}
    
    /// <summary>
    /// nTargetID has the same ulong type as rec_backup_tips.nPlayer and nTarget, so values can be
    /// assigned between these fields without a cast.
    /// </summary>
    private ulong _nTargetID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nTargetID
    {
      get { return _nTargetID; }
      set { _nTargetID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A lone int nCode on tag 1. A reply holding only the default 0 serializes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_backup")]
  public class rec_backup : global::ProtoBuf.IExtensible
  {
    public rec_backup() {}
    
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
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two ulong fields and one int, with keys 0x08, 0x10 and 0x18 for tags 1, 2 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_backup_tips")]
  public class rec_backup_tips : global::ProtoBuf.IExtensible
  {
    public rec_backup_tips() {}
    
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
    /// <summary>
    /// Unlike the two ulong fields before it, nChips is signed, so it accepts a negative value,
    /// which costs ten bytes on the wire.
    /// </summary>
    private int _nChips;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nChips
    {
      get { return _nChips; }
      set { _nChips = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends one int, nType, on tag 1. With nType 0 the request body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_begin_mint")]
  public class req_begin_mint : global::ProtoBuf.IExtensible
  {
    public req_begin_mint() {}
    
    private int _nType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Used as the element type of rec_begin_mint.nMintingList. Its four fields use tags 1 to 4, and
  /// only the bool nBuy is not an int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CFactoryMintingInf")]
  public class CFactoryMintingInf : global::ProtoBuf.IExtensible
  {
    public CFactoryMintingInf() {}
    
    private int _nSta;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSta
    {
      get { return _nSta; }
      set { _nSta = value; }
    }
    /// <summary>
    /// nLeftTime is a signed int with no unit stated in the contract. A negative value would be
    /// carried as a ten-byte varint.
    /// </summary>
    private int _nLeftTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLeftTime
    {
      get { return _nLeftTime; }
      set { _nLeftTime = value; }
    }
    private int _nMintLvl;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nMintLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nMintLvl
    {
      get { return _nMintLvl; }
      set { _nMintLvl = value; }
    }
    /// <summary>
    /// A bool is a varint holding 0 or 1. nBuy = true writes 0x20 0x01, while false matches
    /// DefaultValue(false) and writes nothing.
    /// </summary>
    private bool _nBuy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool nBuy
    {
      get { return _nBuy; }
      set { _nBuy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nCode is on tag 1, nMintingList on tag 2 and nCacheGold on tag 3. protobuf-net accepts fields
  /// in any order on read, so list entries may come before or after the scalars.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_begin_mint")]
  public class rec_begin_mint : global::ProtoBuf.IExtensible
  {
    public rec_begin_mint() {}
    
    private int _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Each element is written as key 0x12, the element's length, then its encoded fields. An
    /// element whose four fields are all at their defaults is written as 0x12 0x00 and still adds
    /// one entry on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CFactoryMintingInf> _nMintingList = new global::System.Collections.Generic.List<CFactoryMintingInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nMintingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CFactoryMintingInf> nMintingList
    {
      get { return _nMintingList; }
    }
  
    private int _nCacheGold;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCacheGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCacheGold
    {
      get { return _nCacheGold; }
      set { _nCacheGold = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same wire shape as req_begin_mint: a lone int nType on tag 1. For the same value the
  /// two bodies are byte-for-byte identical; only the contract name differs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_begin_pot")]
  public class req_begin_pot : global::ProtoBuf.IExtensible
  {
    public req_begin_pot() {}
    
    private int _nType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Tag 2 is not assigned in this contract. A tag 2 field arriving on the wire matches no property
  /// and goes to the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_begin_pot")]
  public class rec_begin_pot : global::ProtoBuf.IExtensible
  {
    public rec_begin_pot() {}
    
    private int _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Uses tag 3 with key 0x18. For example, nCacheBeans = 150 encodes as 0x18 0x96 0x01.
    /// </summary>
    private int _nCacheBeans;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCacheBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCacheBeans
    {
      get { return _nCacheBeans; }
      set { _nCacheBeans = value; }
    }
    private int _nExp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nExp
    {
      get { return _nExp; }
      set { _nExp = value; }
    }
    /// <summary>
    /// Tag 5 uses key 0x28. nLevel, nExp and nCacheBeans are all omitted when 0.
    /// </summary>
    private int _nLevel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an int nType on tag 1 with a repeated string on tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_brocast_msg")]
  public class rec_brocast_msg : global::ProtoBuf.IExtensible
  {
    public rec_brocast_msg() {}
    
    private int _nType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    /// <summary>
    /// Strings keep their list order. An empty string inside the list is still written as 0x12 0x00
    /// and read back as an entry, unlike an empty scalar string, which is skipped.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _nMsg = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> nMsg
    {
      get { return _nMsg; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// One signed int on tag 1. nChip = 0 produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_buy_chips")]
  public class req_buy_chips : global::ProtoBuf.IExtensible
  {
    public req_buy_chips() {}
    
    private int _nChip;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nChip
    {
      get { return _nChip; }
      set { _nChip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// rec_buy_chips returns a single int nCode on tag 1, with the same encoding as the other int
  /// nCode replies.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_buy_chips")]
  public class rec_buy_chips : global::ProtoBuf.IExtensible
  {
    public rec_buy_chips() {}
    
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
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no members, so a fresh instance has an empty encoded body, the same as req_activity_inf
  /// and req_drop_operation. The contract it is read into decides its meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_buy_mint")]
  public class req_buy_mint : global::ProtoBuf.IExtensible
  {
    public req_buy_mint() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A lone int nCode; an explicit 0 and an absent field read back the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_buy_mint")]
  public class rec_buy_mint : global::ProtoBuf.IExtensible
  {
    public rec_buy_mint() {}
    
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
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries an int nID on tag 1 and a string nUID on tag 2 (key 0x12).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_buy_tool")]
  public class req_buy_tool : global::ProtoBuf.IExtensible
  {
    public req_buy_tool() {}
    
    private int _nID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nID
    {
      get { return _nID; }
      set { _nID = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Repeats nID and nUID from req_buy_tool, but on tags 2 and 3 after nCode on tag 1. The request
  /// and reply bytes are therefore not interchangeable, even though the member names match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_buy_tool")]
  public class rec_buy_tool : global::ProtoBuf.IExtensible
  {
    public rec_buy_tool() {}
    
    /// <summary>
    /// nCode is uint here, as in rec_calling and rec_cancel_match, while the other nCode members
    /// are int. Both types encode non-negative values identically, but a uint member cannot hold a
    /// negative code.
    /// </summary>
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private int _nID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nID
    {
      get { return _nID; }
      set { _nID = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    /// <summary>
    /// Tag 4 with the length-delimited wire type gives key 0x22. An empty name is skipped like the
    /// other string defaults.
    /// </summary>
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends two uint varints on tags 1 and 2 and two bools on tags 3 and 4. With every member at its
  /// default the body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_calling")]
  public class req_calling : global::ProtoBuf.IExtensible
  {
    public req_calling() {}
    
    private uint _nNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nNum
    {
      get { return _nNum; }
      set { _nNum = value; }
    }
    private uint _nTimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nTimes
    {
      get { return _nTimes; }
      set { _nTimes = value; }
    }
    /// <summary>
    /// nVoice declares its default as default(bool) and nDouble as false. These are the same value,
    /// so either flag left false is omitted.
    /// </summary>
    private bool _nVoice;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nVoice
    {
      get { return _nVoice; }
      set { _nVoice = value; }
    }
    private bool _nDouble;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nDouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool nDouble
    {
      get { return _nDouble; }
      set { _nDouble = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A uint nCode on tag 1 is the only member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_calling")]
  public class rec_calling : global::ProtoBuf.IExtensible
  {
    public rec_calling() {}
    
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends one uint nMode on tag 1; nMode 0 is not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_cancel_match")]
  public class req_cancel_match : global::ProtoBuf.IExtensible
  {
    public req_cancel_match() {}
    
    /// <summary>
    /// Values from 0 to 127 take a single byte after the 0x08 key.
    /// </summary>
    private uint _nMode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nMode
    {
      get { return _nMode; }
      set { _nMode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Replies with a uint nCode on tag 1, with the same shape as rec_calling.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_cancel_match")]
  public class rec_cancel_match : global::ProtoBuf.IExtensible
  {
    public rec_cancel_match() {}
    
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Another memberless contract; only the contract name separates it from the other empty
  /// requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_drop_operation")]
  public class req_drop_operation : global::ProtoBuf.IExtensible
  {
    public req_drop_operation() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
