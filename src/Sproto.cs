/*
 * Defines protobuf-net message contracts: plain data classes whose properties map to numbered wire
 * fields, grouped under energy, friend, gold, factory, beans and login reward names, mostly as
 * req_ and rec_ pairs that share a suffix. The serializer works from the attributes alone. Each
 * ProtoMember tag fixes the field number on the wire, DataFormat fixes its encoding, and
 * DefaultValue lets a field that equals its default be left out. CGivenFriendInf and
 * CWantedFriendInf appear only as list elements inside rec_energy_recover_friend_list and
 * rec_energy_friend_wanted_list. No class holds logic or shared state, and every class implements
 * IExtensible so fields with undeclared tags survive a read and re-write.
 */
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using scm = global::System.ComponentModel;
namespace protobuf {
  #region Messages

  /// <summary>
  /// Element type for the nFriendInf list of rec_energy_recover_friend_list, serialized as a nested
  /// length-prefixed message under that list's field 2. The wire identifies members only by tag
  /// number, so renaming a property is harmless but renumbering a ProtoMember breaks compatibility
  /// with existing peers.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"CGivenFriendInf")]
  public class CGivenFriendInf : pb::IExtensible {
    /// <summary>
    /// All state comes from the field initializers, so a fresh instance is equal to a message read
    /// from zero bytes.
    /// </summary>
    public CGivenFriendInf() {}

    /// <summary>
    /// Reading a message that lacks field 1 leaves this initial "" in place, because the setter is
    /// simply never called.
    /// </summary>
    private string nUID_ = "";
    /// <summary>
    /// Tag 1 with a string type is written as key byte 0x0A (1 &lt;&lt; 3 | 2, length-delimited),
    /// then the UTF-8 length and bytes. When the value equals the DefaultValue "", the field is
    /// omitted entirely.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = false, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nUID {
      get { return nUID_; }
      set {
        nUID_ = value;
      }
    }
    private string nName_ = "";
    [pb::ProtoMember(2, IsRequired = false, Name = @"nName", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nName {
      get { return nName_; }
      set {
        nName_ = value;
      }
    }
    private int nSex_ = 0;
    /// <summary>
    /// TwosComplement writes a plain varint, not zigzag. For example, nSex = 3 becomes key 0x18 (3
    /// &lt;&lt; 3 | 0) followed by 0x03. Any negative value, even -1, takes ten bytes. The default
    /// 0 is not written at all.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name = @"nSex", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nSex {
      get { return nSex_; }
      set {
        nSex_ = value;
      }
    }
    private int nIcon_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nIcon", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nIcon {
      get { return nIcon_; }
      set {
        nIcon_ = value;
      }
    }
    private int nClose_ = 0;
    /// <summary>
    /// Tag 5 exists here but is not declared in CWantedFriendInf, which otherwise mirrors this
    /// class. If these bytes are read as a CWantedFriendInf, nClose lands in that object's
    /// extension data instead of a property.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = false, Name = @"nClose", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nClose {
      get { return nClose_; }
      set {
        nClose_ = value;
      }
    }
    private int nLevel_ = 0;
    [pb::ProtoMember(6, IsRequired = false, Name = @"nLevel", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nLevel {
      get { return nLevel_; }
      set {
        nLevel_ = value;
      }
    }
    private int nGirlPrivil_ = 0;
    /// <summary>
    /// nGirlPrivil keeps tag 7 in both friend element classes, so the two types agree on fields 1
    /// to 4, 6 and 7.
    /// </summary>
    [pb::ProtoMember(7, IsRequired = false, Name = @"nGirlPrivil", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nGirlPrivil {
      get { return nGirlPrivil_; }
      set {
        nGirlPrivil_ = value;
      }
    }
    /// <summary>
    /// Null until protobuf-net meets a field this class does not declare. It then holds those raw
    /// fields so they are written back out on the next serialization.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member used by protobuf-net. When createIfMissing is true,
    /// Extensible.GetExtensionObject allocates the store on first use and keeps it in
    /// extensionObject through the ref. When it is false, an unallocated store is returned as null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries a result code, a list of CGivenFriendInf entries and two unsigned counters.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_recover_friend_list")]
  public class rec_energy_recover_friend_list : pb::IExtensible {
    public rec_energy_recover_friend_list() {}

    /// <summary>
    /// nCode is a signed int sent as a plain varint. A code of 0 equals the default and produces no
    /// bytes, so a reader cannot tell an explicit 0 from an absent field.
    /// </summary>
    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// Readonly with a getter only: protobuf-net fills this list in place on deserialization
    /// instead of assigning a new one. Callers add or clear items rather than replace the list.
    /// Merging into an existing instance appends to whatever is already here.
    /// </summary>
    private readonly scg::List<global::protobuf.CGivenFriendInf> nFriendInf_ = new scg::List<global::protobuf.CGivenFriendInf>();
    /// <summary>
    /// Repeated field 2: each element is written as its own length-delimited entry with key 0x12,
    /// in list order. An empty list writes nothing, and there is no IsRequired or DefaultValue
    /// because repeated fields have no single default.
    /// </summary>
    [pb::ProtoMember(2, Name = @"nFriendInf", DataFormat = pb::DataFormat.Default)]
    public scg::List<global::protobuf.CGivenFriendInf> nFriendInf {
      get { return nFriendInf_; }
    }
    private uint nCnt_ = 0;
    /// <summary>
    /// uint sent as an unsigned varint: values up to 127 take one byte, 300 becomes 0xAC 0x02, and
    /// uint.MaxValue takes five bytes.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name = @"nCnt", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nCnt {
      get { return nCnt_; }
      set {
        nCnt_ = value;
      }
    }
    private uint nLimit_ = 0;
    /// <summary>
    /// nLimit sits at tag 4 beside nCnt at tag 3. The same pair with the same tags recurs in
    /// rec_energy_friend_request and rec_energy_friend_wanted_send.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = false, Name = @"nLimit", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nLimit {
      get { return nLimit_; }
      set {
        nLimit_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request carrying only a list of nUID strings at field 1. An empty list serializes to zero
  /// bytes, the same as req_energy_friend_wanted_list.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_energy_friend_request")]
  public class req_energy_friend_request : pb::IExtensible {
    public req_energy_friend_request() {}

    /// <summary>
    /// Each string is written as a separate field-1 entry, so three UIDs produce three keyed
    /// entries in insertion order. Duplicates are kept as they are.
    /// </summary>
    private readonly scg::List<string> nUID_ = new scg::List<string>();
    [pb::ProtoMember(1, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    public scg::List<string> nUID {
      get { return nUID_; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Same shape as rec_energy_recover_friend_list without the list. Tag 2 is left unused, so nCnt
  /// and nLimit keep tags 3 and 4.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_friend_request")]
  public class rec_energy_friend_request : pb::IExtensible {
    public rec_energy_friend_request() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// A peer that does send field 2 has it kept in extensionObject rather than dropped, because no
    /// member here claims that tag.
    /// </summary>
    private uint nCnt_ = 0;
    [pb::ProtoMember(3, IsRequired = false, Name = @"nCnt", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nCnt {
      get { return nCnt_; }
      set {
        nCnt_ = value;
      }
    }
    private uint nLimit_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nLimit", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nLimit {
      get { return nLimit_; }
      set {
        nLimit_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Declares no fields, so an instance always serializes to zero bytes. Only the contract name and
  /// type tell the receiver what was sent.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_energy_friend_wanted_list")]
  public class req_energy_friend_wanted_list : pb::IExtensible {
    public req_energy_friend_wanted_list() {}

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Element type for rec_energy_friend_wanted_list. Its fields match CGivenFriendInf tag for tag
  /// except that tag 5 (nClose there) is absent.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"CWantedFriendInf")]
  public class CWantedFriendInf : pb::IExtensible {
    public CWantedFriendInf() {}

    private string nUID_ = "";
    [pb::ProtoMember(1, IsRequired = false, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nUID {
      get { return nUID_; }
      set {
        nUID_ = value;
      }
    }
    private string nName_ = "";
    [pb::ProtoMember(2, IsRequired = false, Name = @"nName", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nName {
      get { return nName_; }
      set {
        nName_ = value;
      }
    }
    private int nSex_ = 0;
    [pb::ProtoMember(3, IsRequired = false, Name = @"nSex", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nSex {
      get { return nSex_; }
      set {
        nSex_ = value;
      }
    }
    private int nIcon_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nIcon", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nIcon {
      get { return nIcon_; }
      set {
        nIcon_ = value;
      }
    }
    /// <summary>
    /// nLevel keeps tag 6 even though tag 5 is unused here, which keeps it aligned with
    /// CGivenFriendInf on the wire.
    /// </summary>
    private int nLevel_ = 0;
    [pb::ProtoMember(6, IsRequired = false, Name = @"nLevel", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nLevel {
      get { return nLevel_; }
      set {
        nLevel_ = value;
      }
    }
    private int nGirlPrivil_ = 0;
    [pb::ProtoMember(7, IsRequired = false, Name = @"nGirlPrivil", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nGirlPrivil {
      get { return nGirlPrivil_; }
      set {
        nGirlPrivil_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Mirrors rec_energy_recover_friend_list but lists CWantedFriendInf entries at the same field 2.
  /// The two responses share a wire layout and differ only in element type.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_friend_wanted_list")]
  public class rec_energy_friend_wanted_list : pb::IExtensible {
    public rec_energy_friend_wanted_list() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// Filled in place on read like the other list properties, and never null because the
    /// initializer always creates it.
    /// </summary>
    private readonly scg::List<global::protobuf.CWantedFriendInf> nFriendInf_ = new scg::List<global::protobuf.CWantedFriendInf>();
    [pb::ProtoMember(2, Name = @"nFriendInf", DataFormat = pb::DataFormat.Default)]
    public scg::List<global::protobuf.CWantedFriendInf> nFriendInf {
      get { return nFriendInf_; }
    }
    private uint nCnt_ = 0;
    [pb::ProtoMember(3, IsRequired = false, Name = @"nCnt", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nCnt {
      get { return nCnt_; }
      set {
        nCnt_ = value;
      }
    }
    private uint nLimit_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nLimit", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nLimit {
      get { return nLimit_; }
      set {
        nLimit_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request with one nUID string and a bool flag. Both fields are optional and are omitted while
  /// they hold their defaults.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_energy_friend_wanted_send")]
  public class req_energy_friend_wanted_send : pb::IExtensible {
    public req_energy_friend_wanted_send() {}

    private string nUID_ = "";
    [pb::ProtoMember(1, IsRequired = false, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nUID {
      get { return nUID_; }
      set {
        nUID_ = value;
      }
    }
    /// <summary>
    /// A bool is written as a varint 0 or 1 under key 0x10. false equals the default and is left
    /// out, so only true appears on the wire.
    /// </summary>
    private bool nOneKey_ = false;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nOneKey", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue(false)]
    public bool nOneKey {
      get { return nOneKey_; }
      set {
        nOneKey_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response with a result code and the same nCnt/nLimit pair at tags 3 and 4 used by the other
  /// friend energy replies. Tag 2 is unused here as well.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_friend_wanted_send")]
  public class rec_energy_friend_wanted_send : pb::IExtensible {
    public rec_energy_friend_wanted_send() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    private uint nCnt_ = 0;
    [pb::ProtoMember(3, IsRequired = false, Name = @"nCnt", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nCnt {
      get { return nCnt_; }
      set {
        nCnt_ = value;
      }
    }
    private uint nLimit_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nLimit", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nLimit {
      get { return nLimit_; }
      set {
        nLimit_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Empty request: serializes to zero bytes, and its meaning comes only from its type.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_energy_recover")]
  public class req_energy_recover : pb::IExtensible {
    public req_energy_recover() {}

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response with a result code and three unsigned values at tags 2 to 4. Each one is omitted
  /// while it is 0.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_recover")]
  public class rec_energy_recover : pb::IExtensible {
    public rec_energy_recover() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// nEnergy is unsigned, so a value set here is never negative. Values read from the wire above
    /// uint.MaxValue do not fit this property.
    /// </summary>
    private uint nEnergy_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nEnergy", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nEnergy {
      get { return nEnergy_; }
      set {
        nEnergy_ = value;
      }
    }
    private uint nEnergyLimit_ = 0;
    [pb::ProtoMember(3, IsRequired = false, Name = @"nEnergyLimit", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nEnergyLimit {
      get { return nEnergyLimit_; }
      set {
        nEnergyLimit_ = value;
      }
    }
    /// <summary>
    /// nNext follows the same unsigned varint rule as nEnergy and nEnergyLimit. For example, 60
    /// encodes as the single byte 0x3C after key 0x20.
    /// </summary>
    private uint nNext_ = 0;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nNext", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nNext {
      get { return nNext_; }
      set {
        nNext_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Single-field message with no req_ class of the same suffix in this set. nType is its only
  /// content, and the default 0 produces an empty message.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_energy_tips")]
  public class rec_energy_tips : pb::IExtensible {
    public rec_energy_tips() {}

    private int nType_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nType", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nType {
      get { return nType_; }
      set {
        nType_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Empty request, zero bytes on the wire.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_exchange_gold")]
  public class req_exchange_gold : pb::IExtensible {
    public req_exchange_gold() {}

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_exchange_gold")]
  public class rec_exchange_gold : pb::IExtensible {
    public rec_exchange_gold() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// nGold is a signed int. Non-negative amounts cost one to five bytes, while a negative amount
    /// costs ten because TwosComplement is used rather than zigzag.
    /// </summary>
    private int nGold_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nGold", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nGold {
      get { return nGold_; }
      set {
        nGold_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request pairing an nUID string at tag 1 with an nOnekey bool at tag 2.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_factory_clean")]
  public class req_factory_clean : pb::IExtensible {
    public req_factory_clean() {}

    private string nUID_ = "";
    [pb::ProtoMember(1, IsRequired = false, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nUID {
      get { return nUID_; }
      set {
        nUID_ = value;
      }
    }
    /// <summary>
    /// Spelled nOnekey here and in rec_factory_clean, unlike nOneKey in
    /// req_energy_friend_wanted_send. Each class is bound only by its own tag, so the spelling has
    /// no effect on the wire.
    /// </summary>
    private bool nOnekey_ = false;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nOnekey", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue(false)]
    public bool nOnekey {
      get { return nOnekey_; }
      set {
        nOnekey_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response carrying the request's two values back, but at different tags: nUID moves from 1 to 3
  /// and nOnekey from 2 to 4, with nCode and nPollute taking 1 and 2. Bytes of one class therefore
  /// do not parse into the other's matching properties.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_factory_clean")]
  public class rec_factory_clean : pb::IExtensible {
    public rec_factory_clean() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// nPollute is a signed int at tag 2. The default 0 is omitted, and negative values take ten
    /// bytes.
    /// </summary>
    private int nPollute_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nPollute", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nPollute {
      get { return nPollute_; }
      set {
        nPollute_ = value;
      }
    }
    private string nUID_ = "";
    [pb::ProtoMember(3, IsRequired = false, Name = @"nUID", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue("")]
    public string nUID {
      get { return nUID_; }
      set {
        nUID_ = value;
      }
    }
    private bool nOnekey_ = false;
    [pb::ProtoMember(4, IsRequired = false, Name = @"nOnekey", DataFormat = pb::DataFormat.Default)]
    [scm::DefaultValue(false)]
    public bool nOnekey {
      get { return nOnekey_; }
      set {
        nOnekey_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request with one signed nType at tag 1. When nType is 0 the message is empty on the wire.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_factory_collecte")]
  public class req_factory_collecte : pb::IExtensible {
    public req_factory_collecte() {}

    private int nType_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nType", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nType {
      get { return nType_; }
      set {
        nType_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_factory_collecte")]
  public class rec_factory_collecte : pb::IExtensible {
    public rec_factory_collecte() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// Here nType is at tag 2 because nCode takes tag 1, one position later than in
    /// req_factory_collecte.
    /// </summary>
    private int nType_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nType", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nType {
      get { return nType_; }
      set {
        nType_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Empty request; only its type conveys anything.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_factory_fix")]
  public class req_factory_fix : pb::IExtensible {
    public req_factory_fix() {}

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response consisting of a result code alone. A 0 code yields an empty message.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_factory_fix")]
  public class rec_factory_fix : pb::IExtensible {
    public rec_factory_fix() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_fetch_beans")]
  public class req_fetch_beans : pb::IExtensible {
    public req_fetch_beans() {}

    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response with an unsigned nCode and a signed nTimes.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_fetch_beans")]
  public class rec_fetch_beans : pb::IExtensible {
    public rec_fetch_beans() {}

    /// <summary>
    /// nCode is uint here whereas the other rec_ classes use int. For any value from 0 to
    /// int.MaxValue both types encode to identical varint bytes under key 0x08.
    /// </summary>
    private uint nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0L)]
    public uint nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// nTimes is signed: 0 is omitted, small positive counts take one byte, and negatives take ten.
    /// </summary>
    private int nTimes_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nTimes", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nTimes {
      get { return nTimes_; }
      set {
        nTimes_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request with one signed nDay at tag 1. A value of 0 is indistinguishable on the wire from an
  /// unset field.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"req_fetch_login_reward")]
  public class req_fetch_login_reward : pb::IExtensible {
    public req_fetch_login_reward() {}

    private int nDay_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nDay", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nDay {
      get { return nDay_; }
      set {
        nDay_ = value;
      }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Response echoing nDay at tag 2 after nCode at tag 1, both signed varints that are omitted when
  /// 0.
  /// </summary>
  [global::System.Serializable]
  [pb::ProtoContract(Name = @"rec_fetch_login_reward")]
  public class rec_fetch_login_reward : pb::IExtensible {
    public rec_fetch_login_reward() {}

    private int nCode_ = 0;
    [pb::ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nCode {
      get { return nCode_; }
      set {
        nCode_ = value;
      }
    }
    /// <summary>
    /// The same name sits at tag 1 in req_fetch_login_reward and tag 2 here, so the two messages
    /// must not be parsed as each other.
    /// </summary>
    private int nDay_ = 0;
    [pb::ProtoMember(2, IsRequired = false, Name = @"nDay", DataFormat = pb::DataFormat.TwosComplement)]
    [scm::DefaultValue(0)]
    public int nDay {
      get { return nDay_; }
      set {
        nDay_ = value;
      }
    }
    /// <summary>
    /// Holds any fields beyond tags 1 and 2 that a peer sends, so they survive a round trip through
    /// this class.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  #endregion

}

#endregion Designer generated code
