/*
 * Declares protobuf-net message contracts: plain classes whose attributed public properties map to
 * protobuf field numbers, so the protobuf-net serializer can turn an instance into wire bytes and
 * read bytes back into a new or existing instance. No class holds logic. Each scalar property is a
 * getter and setter over a private field. Each repeated property is a read-only List that is
 * created together with its owner. Every class also implements IExtensible and keeps a lazily
 * created extension store, where protobuf-net puts incoming fields that have no property here. The
 * Name strings give schema names, but on the wire only the member numbers identify fields.
 */
namespace protobuf
{

  [global::ProtoBuf.ProtoContract(Name=@"CModifyOpt")]
  [global::System.Serializable]
    public partial class CModifyOpt : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is a varint in two's complement form. A value of 1 is written as the tag byte 0x08
      /// (field number 1 shifted left three bits, wire type 0) followed by 0x01. A negative value
      /// such as -1 is sign-extended to 64 bits and takes ten bytes after the tag.
      /// </summary>
      private int _nOpt;
      /// <summary>
      /// The number 1, not the property name, identifies this field to a reader, so renumbering it
      /// makes old bytes decode into the wrong property. IsRequired false together with
      /// DefaultValue(0) lets the serializer skip the field when it holds 0. A reader therefore
      /// cannot tell an explicit 0 from an absent field; both come back as 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nOpt
      {
        get { return _nOpt; }
        set { _nOpt = value; }
      }
      /// <summary>
      /// This field holds a string and starts as the empty string, matching the DefaultValue below,
      /// so an untouched instance writes nothing for field 2. A non-empty value is written as tag
      /// 0x12, then a varint byte length, then the UTF-8 bytes; for example, "ab" becomes 12 02 61
      /// 62.
      /// </summary>
      private string _nParam1 = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nParam1", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nParam1
      {
        get { return _nParam1; }
        set { _nParam1 = value; }
      }
      /// <summary>
      /// This is an unsigned 64-bit varint with tag 0x18. Values up to 127 take one byte after the
      /// tag. Each further 7 bits of magnitude add a byte, so ulong.MaxValue takes ten.
      /// </summary>
      private ulong _nParam2;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nParam2
      {
        get { return _nParam2; }
        set { _nParam2 = value; }
      }
      /// <summary>
      /// Field 4 gets tag 0x20 (4 shifted left three bits). The fields may be set in any order; the
      /// number alone places the value on the wire.
      /// </summary>
      private ulong _nTargetID;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nTargetID
      {
        get { return _nTargetID; }
        set { _nTargetID = value; }
      }
      /// <summary>
      /// This field stays null until Extensible.GetExtensionObject is called with createIfMissing
      /// true, so messages with no unknown fields allocate nothing extra. protobuf-net keeps fields
      /// whose numbers match no property in this store, so they are written out again when the
      /// instance is serialized.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, reachable only through an IExtensible
        /// reference. Passing the field by ref lets the library store a newly created extension
        /// back into this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"req_modify_player_other_inf")]
  [global::System.Serializable]
    public partial class req_modify_player_other_inf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The property has no setter. protobuf-net adds each decoded CModifyOpt to the list created
      /// here, so deserializing into an instance that already holds items appends to them instead
      /// of replacing them. Callers fill it with Add rather than by assigning a list.
      /// </summary>
      private readonly global::System.Collections.Generic.List<CModifyOpt> _nModifyInf = new global::System.Collections.Generic.List<CModifyOpt>();
      /// <summary>
      /// This repeated field has no DefaultValue; an empty list writes nothing. Each element is
      /// written as its own length-delimited record: tag 0x0A, the byte length, then that
      /// CModifyOpt's fields. Two options produce two 0x0A records in list order.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, Name=@"nModifyInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<CModifyOpt> nModifyInf
      {
        get { return _nModifyInf; }
      }

      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_modify_player_other_inf")]
  [global::System.Serializable]
    public partial class rec_modify_player_other_inf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is a signed int, so negative codes are allowed and cost ten bytes each. A code of
      /// 0 is skipped on write and reads back as 0 when absent.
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
      /// A bool is encoded as a one-byte varint. True with field 2 writes 10 01, while false equals
      /// the default and is not written at all.
      /// </summary>
      private bool _nFirstModifyIcon;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFirstModifyIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool nFirstModifyIcon
      {
        get { return _nFirstModifyIcon; }
        set { _nFirstModifyIcon = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"req_mystery_buy")]
  [global::System.Serializable]
    public partial class req_mystery_buy : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// IsPacked is not set, so each element is written with its own tag: [3, 5] becomes 08 03 08
      /// 05. Duplicate IDs are kept as separate entries, since a List does no de-duplication.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _nID = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(1, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> nID
      {
        get { return _nID; }
      }

      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_mystery_buy")]
  [global::System.Serializable]
    public partial class rec_mystery_buy : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Unlike the int nCode of rec_modify_player_other_inf, this code is a uint. It cannot hold a
      /// negative value, and its varint never exceeds five bytes.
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

  [global::ProtoBuf.ProtoContract(Name=@"req_mystery_inf")]
  [global::System.Serializable]
    public partial class req_mystery_inf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// This message has no members, so a fresh instance serializes to zero bytes. Any field found
      /// while reading has no property to go to and ends up in this extension store.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_mystery_inf")]
  [global::System.Serializable]
    public partial class rec_mystery_inf : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 uses the same zero-default rule as the other codes: a code of 0 is not written.
      /// </summary>
      private uint _nCode;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint nCode
      {
        get { return _nCode; }
        set { _nCode = value; }
      }
      /// <summary>
      /// Repeated field 2 writes tag 0x10 before every element. Wire order sets list order. If
      /// field 1 arrives between list entries, the list still collects all of them.
      /// </summary>
      private readonly global::System.Collections.Generic.List<uint> _nID = new global::System.Collections.Generic.List<uint>();
      [global::ProtoBuf.ProtoMember(2, Name=@"nID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<uint> nID
      {
        get { return _nID; }
      }

      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_new_mail_tips")]
  [global::System.Serializable]
    public partial class rec_new_mail_tips : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// This is another message without members; its serialized form is empty unless extension
      /// data was stored in it.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_backup")]
  [global::System.Serializable]
    public partial class rec_notify_backup : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The single ulong field 1 is written only when non-zero. A reader given zero bytes gets
      /// nPlayer equal to 0.
      /// </summary>
      private ulong _nPlayer;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nPlayer
      {
        get { return _nPlayer; }
        set { _nPlayer = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_change_ganginfo")]
  [global::System.Serializable]
    public partial class rec_notify_change_ganginfo : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is an unsigned 64-bit varint with tag 0x08.
      /// </summary>
      private ulong _nGangID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nGangID
      {
        get { return _nGangID; }
        set { _nGangID = value; }
      }
      /// <summary>
      /// Field 2 is a length-delimited string with tag 0x12. An empty string matches the default
      /// and is omitted.
      /// </summary>
      private string _nGangName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nGangName
      {
        get { return _nGangName; }
        set { _nGangName = value; }
      }
      /// <summary>
      /// Field 3 is a signed int with tag 0x18. Any int value is stored and written as given;
      /// nothing here limits its range.
      /// </summary>
      private int _nDuty;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nDuty
      {
        get { return _nDuty; }
        set { _nDuty = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_cur_point")]
  [global::System.Serializable]
    public partial class rec_notify_cur_point : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Five independent fields follow, numbered 1 to 5. Only non-default ones are written. For
      /// example, an instance with just nVoice true serializes to 20 01, field 4 shifted left three
      /// bits giving 0x20.
      /// </summary>
      private uint _nNum;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint nNum
      {
        get { return _nNum; }
        set { _nNum = value; }
      }
      /// <summary>
      /// Field 2 is an unsigned int, so it has no negative form. A value of 300 is written as 10 AC
      /// 02, which is tag, then low seven bits with the continuation bit, then the rest.
      /// </summary>
      private uint _nTimes;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint nTimes
      {
        get { return _nTimes; }
        set { _nTimes = value; }
      }
      /// <summary>
      /// Field 3 is a ulong with tag 0x18.
      /// </summary>
      private ulong _nCallerID;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nCallerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nCallerID
      {
        get { return _nCallerID; }
        set { _nCallerID = value; }
      }
      /// <summary>
      /// This is bool field 4. Because false is the default, only true adds bytes to the message.
      /// </summary>
      private bool _nVoice;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool nVoice
      {
        get { return _nVoice; }
        set { _nVoice = value; }
      }
      /// <summary>
      /// This is bool field 5 with tag 0x28. Set true, it adds 28 01.
      /// </summary>
      private bool _nDouble;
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_double")]
  [global::System.Serializable]
    public partial class rec_notify_double : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The message carries one ulong under field 1. Numbering is local to each contract, so the
      /// same name in another class may sit under a different number.
      /// </summary>
      private ulong _nPlayerID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_gamereport")]
  [global::System.Serializable]
    public partial class rec_notify_gamereport : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 here holds a ulong with tag 0x08.
      /// </summary>
      private ulong _nPlayerID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nPlayerID
      {
        get { return _nPlayerID; }
        set { _nPlayerID = value; }
      }
      /// <summary>
      /// The string field 2 defaults to empty and is written as tag 0x12, then length, then UTF-8
      /// bytes.
      /// </summary>
      private string _nPlayerName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nPlayerName
      {
        get { return _nPlayerName; }
        set { _nPlayerName = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_gang_apply_msg")]
  [global::System.Serializable]
    public partial class rec_notify_gang_apply_msg : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// This message has no members, so its only content comes from the extension store.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_gangcount")]
  [global::System.Serializable]
    public partial class rec_notify_gangcount : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Count and maximum are both signed ints. Nothing here ties one to the other, so negatives
      /// or a count above the maximum are stored and sent unchanged.
      /// </summary>
      private int _nCount;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nCount
      {
        get { return _nCount; }
        set { _nCount = value; }
      }
      /// <summary>
      /// Field 2 is tagged 0x10. A maximum of 0 is omitted and reads back as 0.
      /// </summary>
      private int _nMaxCount;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nMaxCount
      {
        get { return _nMaxCount; }
        set { _nMaxCount = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_gang_disband")]
  [global::System.Serializable]
    public partial class rec_notify_gang_disband : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The only field is a string under number 1, tag 0x0A. An empty name writes nothing, so the
      /// message can serialize to zero bytes.
      /// </summary>
      private string _nGangName = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nGangName
      {
        get { return _nGangName; }
        set { _nGangName = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_ganginvite")]
  [global::System.Serializable]
    public partial class rec_notify_ganginvite : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Four fields alternate ulong and string, with tags 0x08, 0x12, 0x18 and 0x22 in order of
      /// their numbers.
      /// </summary>
      private ulong _nPlayerID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nPlayerID
      {
        get { return _nPlayerID; }
        set { _nPlayerID = value; }
      }
      /// <summary>
      /// The string under field 2 defaults to empty and is written only when it has characters.
      /// </summary>
      private string _nPlayerName = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nPlayerName
      {
        get { return _nPlayerName; }
        set { _nPlayerName = value; }
      }
      /// <summary>
      /// The ulong under field 3 gets tag 0x18 (3 shifted left three bits, wire type 0).
      /// </summary>
      private ulong _nGangID;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nGangID
      {
        get { return _nGangID; }
        set { _nGangID = value; }
      }
      /// <summary>
      /// The string under field 4 gets tag 0x22 (4 shifted left three bits, wire type 2 for
      /// length-delimited).
      /// </summary>
      private string _nGangName = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string nGangName
      {
        get { return _nGangName; }
        set { _nGangName = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_gang_refuse_apply")]
  [global::System.Serializable]
    public partial class rec_notify_gang_refuse_apply : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 carries a string with tag 0x0A, omitted when empty.
      /// </summary>
      private string _nName = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_change_stage")]
  [global::System.Serializable]
    public partial class rec_change_stage : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The single int field follows the default-skip rule: stage 0 produces an empty message, and
      /// an empty message reads back as stage 0.
      /// </summary>
      private int _nStage;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_guess")]
  [global::System.Serializable]
    public partial class rec_notify_guess : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Here nTargetID is field 1 and nPlayerID is field 2, while rec_notify_open numbers them 2
      /// and 3. Code that moves values between the two must go by property, not by number.
      /// </summary>
      private ulong _nTargetID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nTargetID
      {
        get { return _nTargetID; }
        set { _nTargetID = value; }
      }
      /// <summary>
      /// Field 2, a ulong, is tagged 0x10.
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_interacting")]
  [global::System.Serializable]
    public partial class rec_notify_interacting : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is a signed int, so a negative action value is allowed and costs ten bytes.
      /// </summary>
      private int _nAct;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nAct
      {
        get { return _nAct; }
        set { _nAct = value; }
      }
      /// <summary>
      /// Field 2 is a ulong tagged 0x10, omitted when 0.
      /// </summary>
      private ulong _nFrom;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nFrom
      {
        get { return _nFrom; }
        set { _nFrom = value; }
      }
      /// <summary>
      /// Field 3 is a ulong tagged 0x18, omitted when 0.
      /// </summary>
      private ulong _nTo;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nTo
      {
        get { return _nTo; }
        set { _nTo = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_stage_result")]
  [global::System.Serializable]
    public partial class rec_stage_result : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Seven signed int fields follow, numbered 1 to 7, each skipped when 0, so an all-zero
      /// instance serializes to zero bytes. For example, nPoint = -5 alone writes 08 followed by
      /// ten bytes, because the negative int is sign-extended to 64 bits.
      /// </summary>
      private int _nPoint;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nPoint
      {
        get { return _nPoint; }
        set { _nPoint = value; }
      }
      /// <summary>
      /// Field 2, tag 0x10, sits apart from nCurStage and nNewStage, which are fields 5 and 7. The
      /// three are independent values with no link enforced here.
      /// </summary>
      private int _nStage;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nStage
      {
        get { return _nStage; }
        set { _nStage = value; }
      }
      /// <summary>
      /// Field 3 is an int tagged 0x18.
      /// </summary>
      private int _nRank;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nRank
      {
        get { return _nRank; }
        set { _nRank = value; }
      }
      /// <summary>
      /// Field 4, an int tagged 0x20, is kept under the name as spelled. The Name string on the
      /// wire matches it.
      /// </summary>
      private int _nRewad;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nRewad", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nRewad
      {
        get { return _nRewad; }
        set { _nRewad = value; }
      }
      /// <summary>
      /// Field 5 is an int tagged 0x28.
      /// </summary>
      private int _nCurStage;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nCurStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nCurStage
      {
        get { return _nCurStage; }
        set { _nCurStage = value; }
      }
      /// <summary>
      /// Field 6 is an int tagged 0x30.
      /// </summary>
      private int _nCurPoint;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nCurPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nCurPoint
      {
        get { return _nCurPoint; }
        set { _nCurPoint = value; }
      }
      /// <summary>
      /// Field 7 is an int tagged 0x38. This is the highest number in the message, and its tag
      /// still fits in one byte, as all tags for fields 1 to 15 do.
      /// </summary>
      private int _nNewStage;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nNewStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int nNewStage
      {
        get { return _nNewStage; }
        set { _nNewStage = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_open")]
  [global::System.Serializable]
    public partial class rec_notify_open : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is an unsigned int. The other two fields reuse names seen in rec_notify_guess but
      /// under numbers 2 and 3.
      /// </summary>
      private uint _nFirst;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nFirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint nFirst
      {
        get { return _nFirst; }
        set { _nFirst = value; }
      }
      /// <summary>
      /// Field 2 is a ulong tagged 0x10.
      /// </summary>
      private ulong _nTargetID;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTargetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nTargetID
      {
        get { return _nTargetID; }
        set { _nTargetID = value; }
      }
      /// <summary>
      /// Field 3 is a ulong tagged 0x18.
      /// </summary>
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_notify_quitgang")]
  [global::System.Serializable]
    public partial class rec_notify_quitgang : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is a string tagged 0x0A. An empty name and a missing field read back the same.
      /// </summary>
      private string _nName = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

  [global::ProtoBuf.ProtoContract(Name=@"rec_reshaking")]
  [global::System.Serializable]
    public partial class rec_reshaking : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Field 1 is a ulong, omitted when 0.
      /// </summary>
      private ulong _nPlayerID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong nPlayerID
      {
        get { return _nPlayerID; }
        set { _nPlayerID = value; }
      }
      /// <summary>
      /// This list of signed ints is not packed, so each entry is written with its own 0x10 tag.
      /// [-1] becomes eleven bytes: the tag plus a ten-byte sign-extended varint. As with the other
      /// lists, reading into an existing instance appends.
      /// </summary>
      private readonly global::System.Collections.Generic.List<int> _nNum = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(2, Name=@"nNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> nNum
      {
        get { return _nNum; }
      }

      private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
