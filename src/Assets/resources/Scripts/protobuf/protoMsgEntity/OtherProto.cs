/*
 * Defines protobuf-net message contracts that are serialized to and read from a binary protobuf
 * stream. There are member-less or single-member req_ messages, rec_ messages that pair an nCode
 * with repeated data, and the record types those lists hold. Most rec_ classes list the record
 * type declared just before them, while rec_get_interact_list holds two string lists instead. Each
 * scalar is a private field behind a get/set property whose ProtoMember tag fixes its place on the
 * wire, and each repeated member is a readonly list exposed only through a getter. No class holds
 * logic or shared state. Because every scalar is optional with a declared default, a zero, false
 * or empty value is left off the wire and reads back as that default.
 */
namespace protobuf {
  /// <summary>
  /// The Name given to ProtoContract and ProtoMember is used for schema export only; the binary
  /// encoding carries tag numbers, so renaming a C# class or property leaves the wire format
  /// unchanged, but renumbering a tag makes old and new peers read each other's values into the
  /// wrong members.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"GangMemInf")]
  [global::System.Serializable]
  public class GangMemInf : ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net calls this parameterless constructor when reading a message, so the field
    /// initializers below are what a member holds whenever its tag is absent from the input.
    /// </summary>
    public GangMemInf() {}
    
    /// <summary>
    /// Starts as the empty string, matching the DefaultValue attribute; protobuf-net skips a
    /// non-required member whose value equals its declared default, so an empty nUID is not written
    /// and a receiver cannot tell it apart from one that was never sent.
    /// </summary>
    private string _nUID = "";
    /// <summary>
    /// A string at tag 1 uses wire type 2 (length-delimited), so its key byte is (1 &lt;&lt; 3) | 2
    /// = 10, followed by the UTF-8 byte length and the bytes; for example "ab" encodes as 10, 2,
    /// 'a', 'b'.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private string _nName = "";
    /// <summary>
    /// At tag 2 the string key becomes (2 &lt;&lt; 3) | 2 = 18; the same key rule applies to every
    /// string member in this namespace.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    /// <summary>
    /// Defaults to 0 like every int member here, so a level of 0 is omitted and comes back as 0 on
    /// read.
    /// </summary>
    private int _nLevel = default(int);
    /// <summary>
    /// TwosComplement stores the int as a plain varint under key (3 &lt;&lt; 3) | 0 = 24; a value
    /// of 300 takes two bytes (0xAC 0x02), while any negative value is sign-extended to 64 bits and
    /// takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private int _nSex = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    /// <summary>
    /// nIcon is a ulong here and in CInvitationInf but an int in CFactoryGuestInf, CFactoryHelpInf
    /// and CHeroInf, so copying between them needs a cast; as a varint it takes one byte up to 127
    /// and up to ten bytes near ulong.MaxValue.
    /// </summary>
    private ulong _nIcon = default(ulong);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    private int _nGirlPrivil = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    private int _nDuty = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDuty
    {
      get { return _nDuty; }
      set { _nDuty = value; }
    }
    /// <summary>
    /// nPlayerId here and nPlayerID in CHeroInf differ only in case and are both ulong varints, but
    /// they belong to unrelated classes and nothing links them in code.
    /// </summary>
    private ulong _nPlayerId = default(ulong);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerId
    {
      get { return _nPlayerId; }
      set { _nPlayerId = value; }
    }
    private int _nSta = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSta
    {
      get { return _nSta; }
      set { _nSta = value; }
    }
    /// <summary>
    /// A bool is written as a one-byte varint under key (10 &lt;&lt; 3) | 0 = 80; since false is
    /// the default, only a true nJoin ever reaches the wire.
    /// </summary>
    private bool _nJoin = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nJoin
    {
      get { return _nJoin; }
      set { _nJoin = value; }
    }
    /// <summary>
    /// nLv at tag 11 is a separate member from nLevel at tag 3; each is read and written on its
    /// own, and setting one leaves the other unchanged.
    /// </summary>
    private int _nLv = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLv
    {
      get { return _nLv; }
      set { _nLv = value; }
    }
    /// <summary>
    /// nBean is a ulong, so it can hold values beyond long.MaxValue; a value of 0 is omitted like
    /// every other default.
    /// </summary>
    private ulong _nBean = default(ulong);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nBean", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nBean
    {
      get { return _nBean; }
      set { _nBean = value; }
    }
    private int _nActive = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nActive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nActive
    {
      get { return _nActive; }
      set { _nActive = value; }
    }
    private int _nStage = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage; }
      set { _nStage = value; }
    }
    /// <summary>
    /// Tag 15 is the highest tag whose key still fits in one byte, since 15 &lt;&lt; 3 = 120 is
    /// below 128; a new member given tag 16 or above would cost a two-byte key.
    /// </summary>
    private int _nVip = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVip
    {
      get { return _nVip; }
      set { _nVip = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, which happens when it
    /// meets a tag this class does not declare; the unknown data kept here is written back on the
    /// next serialization, so a message passed through keeps fields it does not know.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so the method is reachable only through an IExtensible reference and
    /// does not show on the class's own public surface.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs nCode with a repeated list of GangMemInf records, each written as a nested message under
  /// tag 2, one entry per element in list order.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"rec_get_gang_mem")]
  [global::System.Serializable]
  public class rec_get_gang_mem : ProtoBuf.IExtensible {
    public rec_get_gang_mem() {}
    
    /// <summary>
    /// nCode is a signed int here; 0 is its default and is not written, so an instance with nCode 0
    /// and an empty list serializes to zero bytes.
    /// </summary>
    private int _nCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// The list is built with the instance and has no setter, so it is never null; protobuf-net
    /// deserializes by adding to this existing list, which means merging input into an instance
    /// that already holds entries appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protobuf.GangMemInf> _nGangMemInf = new global::System.Collections.Generic.List<protobuf.GangMemInf>();
    /// <summary>
    /// No DefaultValue or IsRequired applies to a repeated member: an empty list writes nothing and
    /// reads back as an empty list, and a list of three records writes three separate tag-2
    /// entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"nGangMemInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protobuf.GangMemInf> nGangMemInf
    {
      get { return _nGangMemInf; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no members of its own, so an instance without extension data serializes to zero
  /// bytes.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"req_get_guest_inf")]
  [global::System.Serializable]
  public class req_get_guest_inf : ProtoBuf.IExtensible {
    public req_get_guest_inf() {}
    
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Record type held in rec_get_guest_inf.nGuestInf, with eight members over tags 1 to 8.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"CFactoryGuestInf")]
  [global::System.Serializable]
  public class CFactoryGuestInf : ProtoBuf.IExtensible {
    public CFactoryGuestInf() {}
    
    /// <summary>
    /// As an int varint, an nIcon above int.MaxValue cannot be held here, whereas the ulong nIcon
    /// in GangMemInf can.
    /// </summary>
    private int _nIcon = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    private int _nSex = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    private int _nGirlPrivil = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    /// <summary>
    /// nMsgType, nVal1 and nVal2 at tags 5 to 7 are independent ints; this class does not link the
    /// two values to nMsgType, so any reading of them lies with the code that handles the record.
    /// </summary>
    private int _nMsgType = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nMsgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nMsgType
    {
      get { return _nMsgType; }
      set { _nMsgType = value; }
    }
    private int _nVal1 = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nVal1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVal1
    {
      get { return _nVal1; }
      set { _nVal1 = value; }
    }
    private int _nVal2 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nVal2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVal2
    {
      get { return _nVal2; }
      set { _nVal2 = value; }
    }
    private int _nLevel = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same shape as rec_get_gang_mem: nCode at tag 1 and a repeated record list at tag 2.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"rec_get_guest_inf")]
  [global::System.Serializable]
  public class rec_get_guest_inf : ProtoBuf.IExtensible {
    public rec_get_guest_inf() {}
    
    private int _nCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Readonly and created with the instance, so nGuestInf is never null; an empty list reads back
    /// as empty, not missing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protobuf.CFactoryGuestInf> _nGuestInf = new global::System.Collections.Generic.List<protobuf.CFactoryGuestInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nGuestInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protobuf.CFactoryGuestInf> nGuestInf
    {
      get { return _nGuestInf; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 请求帮助列表
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"req_get_help_list")]
  [global::System.Serializable]
  public class req_get_help_list : ProtoBuf.IExtensible {
    /// <summary>
    /// Like the other member-less requests, an instance without extension data serializes to zero
    /// bytes.
    /// </summary>
    public req_get_help_list() {}
    
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Record type held in rec_get_help_list.nHelpList; its nUID is a string at tag 1, the same tag
  /// and type as nUID in GangMemInf, though the two classes share no code.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"CFactoryHelpInf")]
  [global::System.Serializable]
  public class CFactoryHelpInf : ProtoBuf.IExtensible {
    public CFactoryHelpInf() {}
    
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    private int _nIcon = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    private int _nSex = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    private int _nLevel = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private int _nGirlPrivil = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries nCode, the nHelpList records and nLeft, at tags 1, 2 and 3.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"rec_get_help_list")]
  [global::System.Serializable]
  public class rec_get_help_list : ProtoBuf.IExtensible {
    public rec_get_help_list() {}
    
    private int _nCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Readonly and get-only like the other lists here, so deserialization appends to it and it is
    /// never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protobuf.CFactoryHelpInf> _nHelpList = new global::System.Collections.Generic.List<protobuf.CFactoryHelpInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nHelpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protobuf.CFactoryHelpInf> nHelpList
    {
      get { return _nHelpList; }
    }
  
    /// <summary>
    /// nLeft sits at tag 3, after the repeated list at tag 2; protobuf-net writes members in tag
    /// order and readers accept fields in any order, so moving this member in the source changes
    /// nothing on the wire.
    /// </summary>
    private int _nLeft = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLeft
    {
      get { return _nLeft; }
      set { _nLeft = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Member-less, so an instance without extension data encodes to zero bytes.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"req_get_hero_rank")]
  [global::System.Serializable]
  public class req_get_hero_rank : ProtoBuf.IExtensible {
    public req_get_hero_rank() {}
    
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Record type for rec_get_hero_rank.nHeroInf; nPlayerID is a ulong at tag 1, while the rest of
  /// its scalars are ints except the string nName.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"CHeroInf")]
  [global::System.Serializable]
  public class CHeroInf : ProtoBuf.IExtensible {
    public CHeroInf() {}
    
    private ulong _nPlayerID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private int _nPoint = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nPoint
    {
      get { return _nPoint; }
      set { _nPoint = value; }
    }
    private int _nStage = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage; }
      set { _nStage = value; }
    }
    /// <summary>
    /// nRank defaults to 0 and is omitted when 0, so a record read back with nRank 0 may have
    /// carried 0 or no value at all.
    /// </summary>
    private int _nRank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nRank
    {
      get { return _nRank; }
      set { _nRank = value; }
    }
    /// <summary>
    /// nRewad is spelled as it stands in both the property and the attribute Name; changing either
    /// spelling would leave the tag-5 encoding unchanged.
    /// </summary>
    private int _nRewad = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nRewad", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nRewad
    {
      get { return _nRewad; }
      set { _nRewad = value; }
    }
    private int _nLevel = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    private int _nSex = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    private int _nIcon = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries nCode, the nHeroInf records and nSelfRank, at tags 1 to 3.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"rec_get_hero_rank")]
  [global::System.Serializable]
  public class rec_get_hero_rank : ProtoBuf.IExtensible {
    public rec_get_hero_rank() {}
    
    private int _nCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private readonly global::System.Collections.Generic.List<protobuf.CHeroInf> _nHeroInf = new global::System.Collections.Generic.List<protobuf.CHeroInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nHeroInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protobuf.CHeroInf> nHeroInf
    {
      get { return _nHeroInf; }
    }
  
    /// <summary>
    /// nSelfRank is a separate member from the nRank values inside the list; this class neither
    /// checks nor derives one from the other.
    /// </summary>
    private int _nSelfRank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nSelfRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSelfRank
    {
      get { return _nSelfRank; }
      set { _nSelfRank = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Member-less, so an instance without extension data encodes to zero bytes.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"req_get_interact_list")]
  [global::System.Serializable]
  
  public class req_get_interact_list : ProtoBuf.IExtensible {
    public req_get_interact_list() {}
    
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the other rec_ classes, its lists hold plain strings rather than nested records.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"rec_get_interact_list")]
  [global::System.Serializable]
  public class rec_get_interact_list : ProtoBuf.IExtensible {
    public rec_get_interact_list() {}
    
    private int _nCode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Each string is its own length-delimited entry, so a list of "a" and "b" writes key 18,
    /// length 1, 'a', then key 18, length 1, 'b'.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _nInteractNiceList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nInteractNiceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> nInteractNiceList
    {
      get { return _nInteractNiceList; }
    }
  
    /// <summary>
    /// nHateList uses key (3 &lt;&lt; 3) | 2 = 26; the two lists are independent, so the same
    /// string may appear in both and nothing here removes duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _nHateList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"nHateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> nHateList
    {
      get { return _nHateList; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [ProtoBuf.ProtoContract(Name=@"req_get_invitation_list")]
  [global::System.Serializable]
  public class req_get_invitation_list : ProtoBuf.IExtensible {
    public req_get_invitation_list() {}
    
    /// <summary>
    /// nMode 0 is the default and is not written, so a request with nMode 0 encodes to the same
    /// empty body as the member-less requests; nMode 1 encodes as key 8 then value byte 1.
    /// </summary>
    private int _nMode = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nMode
    {
      get { return _nMode; }
      set { _nMode = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Record type for rec_get_invitation_list.nInvitationList, with eleven members over tags 1 to
  /// 11, three of them strings and two of them bools.
  /// </summary>
  [ProtoBuf.ProtoContract(Name=@"CInvitationInf")]
  [global::System.Serializable]
  public class CInvitationInf : ProtoBuf.IExtensible {
    public CInvitationInf() {}
    
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    private int _nLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLevel
    {
      get { return _nLevel; }
      set { _nLevel = value; }
    }
    /// <summary>
    /// nIcon is a ulong here, matching GangMemInf rather than the int nIcon in the other records.
    /// </summary>
    private ulong _nIcon = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    private int _nSex = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    private int _nGirlPrivil = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    /// <summary>
    /// nFriend and nGang are separate flags; both default to false and are written only when true,
    /// each as two bytes: key 56 or 64, then 1.
    /// </summary>
    private bool _nFriend = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nFriend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nFriend
    {
      get { return _nFriend; }
      set { _nFriend = value; }
    }
    private bool _nGang = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nGang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nGang
    {
      get { return _nGang; }
      set { _nGang = value; }
    }
    /// <summary>
    /// nIP is a plain string with the same empty default as the other strings; this class does not
    /// parse or check its contents.
    /// </summary>
    private string _nIP = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nIP
    {
      get { return _nIP; }
      set { _nIP = value; }
    }
    private int _nStage = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage; }
      set { _nStage = value; }
    }
    private int _nVip = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nVip
    {
      get { return _nVip; }
      set { _nVip = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [ProtoBuf.ProtoContract(Name=@"rec_get_invitation_list")]
  [global::System.Serializable]
  public class rec_get_invitation_list : ProtoBuf.IExtensible {
    public rec_get_invitation_list() {}
    
    /// <summary>
    /// Unlike the int nCode in the other rec_ classes, this nCode is a uint; both encode as
    /// varints, so values from 0 up to int.MaxValue read the same under either type.
    /// </summary>
    private uint _nCode = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// Readonly and get-only, so deserialization appends records to this list and it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<protobuf.CInvitationInf> _nInvitationList = new global::System.Collections.Generic.List<protobuf.CInvitationInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nInvitationList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<protobuf.CInvitationInf> nInvitationList
    {
      get { return _nInvitationList; }
    }
  
    /// <summary>
    /// nCD is a uint at tag 3, written after the list; 0 is its default and is left off the wire.
    /// </summary>
    private uint _nCD = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCD
    {
      get { return _nCD; }
      set { _nCD = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
