/*
 * Holds protobuf-net contracts that map each class to a named protobuf message, so the library can
 * turn instances into bytes and back using the tag numbers on their properties. Every class is a
 * plain holder: a public constructor, backing fields behind get/set properties, getter-only lists
 * for repeated fields, and a per-instance store for unknown fields. The only link between classes
 * is rec_relation_likerecord, whose nRecords list nests CLikeRecord messages. No code here sends,
 * validates or orders anything, so the wire layout comes entirely from the attributes, and tags,
 * types and formats must stay in step with whatever peer encodes or decodes these messages.
 */
namespace protobuf {
  
  /// <summary>
  /// The Name given to ProtoContract is the message name protobuf-net reports for the type. Only
  /// tag numbers and value bytes travel on the wire, so renaming the C# class or a property leaves
  /// existing payloads readable, while changing a tag number does not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_quit_team")]
  public class rec_quit_team : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create the instance before it fills
    /// fields from the stream. Any field missing from the payload keeps the value set by its
    /// initializer.
    /// </summary>
    public rec_quit_team() {}
    
    /// <summary>
    /// The field starts at 0, which matches its DefaultValue. A reply with no tag 1 therefore reads
    /// back as 0, and a 0 is left out entirely when encoding.
    /// </summary>
    private int _nCode;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. For example, 5 becomes key byte 0x08 (tag
    /// 1, wire type 0) followed by 0x05, while a negative value is sign-extended to 64 bits and
    /// always takes ten value bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private int _nOpt;
    /// <summary>
    /// Tag 2 gives key byte 0x10. Values from 0 to 127 need one more byte, and 128 needs two (0x80
    /// 0x01).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nOpt
    {
      get { return _nOpt; }
      set { _nOpt = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare. Decoding a payload that carries extra
    /// tags and then re-encoding it keeps those bytes instead of dropping them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so it is reachable only through
		/// IExtensible. Extensible.GetExtensionObject allocates the store only when createIfMissing
		/// is true; otherwise it returns the current value, which stays null until an unknown field
		/// has been stored. The same pattern repeats in every class below.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This message declares no members, so a new instance encodes to zero bytes. Only unknown fields
  /// held by the extension store would add anything to the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_read_personal_msg")]
public class req_read_personal_msg : global::ProtoBuf.IExtensible
  {
    public req_read_personal_msg() {}
    
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_read_personal_msg")]
  public class rec_read_personal_msg : global::ProtoBuf.IExtensible
  {
    public rec_read_personal_msg() {}
    
    /// <summary>
    /// The list is created once and is readonly. protobuf-net appends each decoded tag-1 string to
    /// it, so deserializing into an instance that already holds entries adds to them rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _nMsg = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// The repeated strings are not packed. Each element is written as its own tag-1 entry (key
    /// 0x0A, a length varint, then the UTF-8 bytes). An empty list writes nothing, while an empty
    /// string element still writes its key and a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"nMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> nMsg
    {
      // The property is getter-only, so callers fill or clear the list in place and cannot swap it
      // for another. Because the field is readonly and initialised, the reference is never null.
      get { return _nMsg; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a string nUID and a ulong nPlayerID. Nothing in the class requires either one to be
  /// set, and each one left at its default is simply left out of the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_relation_like")]
  public class req_relation_like : global::ProtoBuf.IExtensible
  {
    public req_relation_like() {}
    
    /// <summary>
    /// The field is initialised to the empty string to match DefaultValue(""). A decoded message
    /// without tag 1 therefore gives "" rather than null, and "" is not written when encoding.
    /// </summary>
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private ulong _nPlayerID;
    /// <summary>
    /// For a ulong, TwosComplement means an unsigned varint. For example, 300 encodes as key 0x10
    /// followed by 0xAC 0x02, and values of 2^63 or more take the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This class uses the same property names as req_relation_like but moves them to tags 2 and 3,
  /// after nCode at tag 1. The bytes of one message therefore cannot be decoded as the other, and
  /// values must be copied property by property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_relation_like")]
  public class rec_relation_like : global::ProtoBuf.IExtensible
  {
    public rec_relation_like() {}
    
    /// <summary>
    /// Here nCode is a uint, unlike the int nCode in rec_quit_team. It cannot hold a negative code,
    /// and even its largest value fits in five varint bytes.
    /// </summary>
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Takes nUID and nPlayerID together with a uint nPage. Because 0 is both a usable page value and
  /// the omitted default, a decoded copy cannot tell an explicit 0 from an absent tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_relation_likerecord")]
public class req_relation_likerecord : global::ProtoBuf.IExtensible
  {
    public req_relation_likerecord() {}
    
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private uint _nPage;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nPage
    {
      get { return _nPage; }
      set { _nPage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This is the element type of rec_relation_likerecord.nRecords. Each instance is written as a
  /// length-delimited sub-message inside that reply, and its tags 1 to 8 are numbered independently
  /// of the outer message's tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CLikeRecord")]
  public class CLikeRecord : global::ProtoBuf.IExtensible
  {
    public CLikeRecord() {}
    
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private string _nName = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nName
    {
      get { return _nName; }
      set { _nName = value; }
    }
    /// <summary>
    /// nIcon is a ulong varint. A value of 0 is omitted, and large values grow up to ten bytes.
    /// </summary>
    private ulong _nIcon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nIcon
    {
      get { return _nIcon; }
      set { _nIcon = value; }
    }
    /// <summary>
    /// nSex and the three fields after it are signed ints with a default of 0. A 0 is omitted, and
    /// any negative value costs ten bytes on the wire.
    /// </summary>
    private int _nSex;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nSex
    {
      get { return _nSex; }
      set { _nSex = value; }
    }
    /// <summary>
    /// The explicit default(int) initializer gives the same 0 the runtime would give anyway, so it
    /// changes neither the encoding nor the decoding.
    /// </summary>
    private int _nGirlPrivil = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGirlPrivil
    {
      get { return _nGirlPrivil; }
      set { _nGirlPrivil = value; }
    }
    private int _nNum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nNum
    {
      get { return _nNum; }
      set { _nNum = value; }
    }
    private int _nStage = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nStage
    {
      get { return _nStage; }
      set { _nStage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Bundles a result code, the nUID/nPlayerID pair, three counters and two paging values with the
  /// CLikeRecord entries in nRecords. The class does not check that nPage is at most nTotalPage, or
  /// that nRecords.Count relates to nTotalNum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_relation_likerecord")]
  public class rec_relation_likerecord : global::ProtoBuf.IExtensible
  {
    public rec_relation_likerecord() {}
    
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    /// <summary>
    /// nTotalNum, nMyNum and nMyNumToday are independent unsigned values. No code here ties
    /// nMyNumToday to nMyNum, or either of them to nTotalNum.
    /// </summary>
    private uint _nTotalNum = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTotalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nTotalNum
    {
      get { return _nTotalNum; }
      set { _nTotalNum = value; }
    }
    private uint _nMyNum = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nMyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nMyNum
    {
      get { return _nMyNum; }
      set { _nMyNum = value; }
    }
    private uint _nMyNumToday = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nMyNumToday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nMyNumToday
    {
      get { return _nMyNumToday; }
      set { _nMyNumToday = value; }
    }
    /// <summary>
    /// This nPage sits at tag 7, while the nPage in req_relation_likerecord uses tag 3. The two
    /// messages share a name but not a tag.
    /// </summary>
    private uint _nPage = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nPage
    {
      get { return _nPage; }
      set { _nPage = value; }
    }
    /// <summary>
    /// nTotalPage at 0 is omitted just like every other default, so a decoded 0 may mean either
    /// that the value was sent as 0 or that it was not sent.
    /// </summary>
    private uint _nTotalPage = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nTotalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nTotalPage
    {
      get { return _nTotalPage; }
      set { _nTotalPage = value; }
    }
    
    /// <summary>
    /// Each CLikeRecord in the list becomes one tag-9 entry: key byte 0x4A ((9&lt;&lt;3)|2), a
    /// length varint, then the record's own fields. A record whose fields are all at their defaults
    /// still writes 0x4A 0x00.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CLikeRecord> _nRecords = new global::System.Collections.Generic.List<CLikeRecord>();
    [global::ProtoBuf.ProtoMember(9, Name=@"nRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CLikeRecord> nRecords
    {
      get { return _nRecords; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nRemindType accepts any uint, since nothing here limits it to particular values. A 0 is
  /// omitted from the payload like every other default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_remind")]
  public class req_remind : global::ProtoBuf.IExtensible
  {
    public req_remind() {}
    
    private uint _nRemindType = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nRemindType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nRemindType
    {
      get { return _nRemindType; }
      set { _nRemindType = value; }
    }
    /// <summary>
    /// With no check in the class, nPlayerID may be left at 0, in which case tag 2 is absent and
    /// only nRemindType, if non-zero, is sent.
    /// </summary>
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a uint nCode. A reply whose code is 0 encodes to an empty payload, the same bytes
  /// as a freshly constructed instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_remind")]
  public class rec_remind : global::ProtoBuf.IExtensible
  {
    public rec_remind() {}
    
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
  /// Another message with no members. A new instance and one decoded from an empty payload look the
  /// same, apart from any unknown fields kept by the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_request_backup")]
public class req_request_backup : global::ProtoBuf.IExtensible
  {
    public req_request_backup() {}
    
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nCode is an int here, so negative codes can be represented and each one encodes in ten bytes.
  /// A 0 leaves the payload empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_request_backup")]
  public class rec_request_backup : global::ProtoBuf.IExtensible
  {
    public rec_request_backup() {}
    
    private int _nCode = default(int);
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
  /// Has no members, so sending it carries no data beyond its type. Any meaning must come from how
  /// it is dispatched.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_reset_stage")]
public class req_reset_stage : global::ProtoBuf.IExtensible
  {
    public req_reset_stage() {}
    
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as rec_request_backup: a single int nCode at tag 1. Bytes of one class decode
  /// cleanly into the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_reset_stage")]
  public class rec_reset_stage : global::ProtoBuf.IExtensible
  {
    public rec_reset_stage() {}
    
    private int _nCode = default(int);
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
  /// nTeamID is a ulong whose default is 0. A team ID of 0 and a missing tag 1 therefore decode to
  /// the same value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_return_team")]
  public class rec_return_team : global::ProtoBuf.IExtensible
  {
    public rec_return_team() {}
    
    private ulong _nTeamID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nTeamID
    {
      get { return _nTeamID; }
      set { _nTeamID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds an int nType, the nChat text and an nTargetUID string. Nothing here limits the text
  /// length or requires nTargetUID, and an empty nTargetUID is simply not written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_send_chat")]
  public class req_send_chat : global::ProtoBuf.IExtensible
  {
    public req_send_chat() {}
    
    private int _nType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nType
    {
      get { return _nType; }
      set { _nType = value; }
    }
    /// <summary>
    /// nChat is written as UTF-8 after a length varint. For example, "hi" gives 0x12 0x02 0x68
    /// 0x69, and text over 127 bytes needs a two-byte length.
    /// </summary>
    private string _nChat = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nChat
    {
      get { return _nChat; }
      set { _nChat = value; }
    }
    private string _nTargetUID = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTargetUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nTargetUID
    {
      get { return _nTargetUID; }
      set { _nTargetUID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_send_chat")]
  public class rec_send_chat : global::ProtoBuf.IExtensible
  {
    public rec_send_chat() {}
    
    /// <summary>
    /// Signed nCode again: a negative value is representable and costs ten bytes, while 0 is
    /// omitted.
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
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// nMark and nUID are strings at tags 1 and 2, and nList is an int at tag 3. All three are
  /// optional and omitted when left at "" or 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_set_mark")]
  public class req_set_mark : global::ProtoBuf.IExtensible
  {
    public req_set_mark() {}
    
    private string _nMark = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nMark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nMark
    {
      get { return _nMark; }
      set { _nMark = value; }
    }
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    private int _nList = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nList
    {
      get { return _nList; }
      set { _nList = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_set_mark")]
  public class rec_set_mark : global::ProtoBuf.IExtensible
  {
    public rec_set_mark() {}
    
    /// <summary>
    /// Unsigned nCode at tag 1, encoded the same way as in rec_remind, so the two replies are
    /// byte-compatible.
    /// </summary>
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_shaking")]
  public class req_shaking : global::ProtoBuf.IExtensible
  {
    public req_shaking() {}
    
    /// <summary>
    /// A bool with DataFormat.Default is a one-byte varint: true writes key 0x08 followed by 0x01.
    /// false is the default and is omitted, so an unset and a false nReShaking look identical.
    /// </summary>
    private bool _nReShaking = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nReShaking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nReShaking
    {
      get { return _nReShaking; }
      set { _nReShaking = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_shaking")]
  public class rec_shaking : global::ProtoBuf.IExtensible
  {
    public rec_shaking() {}
    
    private uint _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    
    /// <summary>
    /// nNum is a repeated uint without IsPacked, so each element is written as its own tag-2 entry.
    /// For example, [3, 300] becomes 0x10 0x03 0x10 0xAC 0x02, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _nNum = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> nNum
    {
      get { return _nNum; }
    }
  
    /// <summary>
    /// nReShaking sits at tag 3 here, while req_shaking uses tag 1 for it.
    /// </summary>
    private bool _nReShaking = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nReShaking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nReShaking
    {
      get { return _nReShaking; }
      set { _nReShaking = value; }
    }
    /// <summary>
    /// nTargetID is a ulong at tag 4 with key byte 0x20. A 0 is omitted.
    /// </summary>
    private ulong _nTargetID = default(ulong);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_steal_target")]
public class req_steal_target : global::ProtoBuf.IExtensible
  {
    public req_steal_target() {}
    
    /// <summary>
    /// The only field is nUID, so a request with an empty nUID encodes to zero bytes.
    /// </summary>
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_steal_target")]
  public class rec_steal_target : global::ProtoBuf.IExtensible
  {
    public rec_steal_target() {}
    
    /// <summary>
    /// The tags here run 1, 2, 3, then 5, and no member uses tag 4. A tag-4 field in an incoming
    /// payload is kept by the extension store and written back on re-encoding rather than read into
    /// a property.
    /// </summary>
    private int _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    /// <summary>
    /// nBeans and nFail are signed ints. Negative values are allowed and take ten bytes, while 0 is
    /// omitted.
    /// </summary>
    private int _nBeans = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nBeans
    {
      get { return _nBeans; }
      set { _nBeans = value; }
    }
    private int _nFail = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nFail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nFail
    {
      get { return _nFail; }
      set { _nFail = value; }
    }
    private bool _nDouble = default(bool);
    /// <summary>
    /// Tag 5 with wire type 0 gives key byte 0x28. true adds 0x01, and false is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nDouble", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nDouble
    {
      get { return _nDouble; }
      set { _nDouble = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"req_subscribe")]
  public class req_subscribe : global::ProtoBuf.IExtensible
  {
    public req_subscribe() {}
    
    /// <summary>
    /// nUID is a string at tag 1 and is omitted when empty.
    /// </summary>
    private string _nUID = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nUID
    {
      get { return _nUID; }
      set { _nUID = value; }
    }
    
    /// <summary>
    /// nOpt is a repeated int without packing, so each entry is a separate tag-2 varint. For
    /// example, [1, -1] writes 0x10 0x01, then 0x10 followed by ten bytes for -1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _nOpt = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> nOpt
    {
      get { return _nOpt; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"rec_subscribe")]
  public class rec_subscribe : global::ProtoBuf.IExtensible
  {
    public rec_subscribe() {}
    
    /// <summary>
    /// Unsigned nCode at tag 1. A 0 code leaves the reply with an empty payload.
    /// </summary>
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
  
}
