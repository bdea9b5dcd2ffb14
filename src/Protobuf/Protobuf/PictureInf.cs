/*
 * Declares three protobuf-net contracts: a request addressed by a 64-bit player ID and a UID
 * string, a per-picture record, and a response that carries a status code, a list of those picture
 * records and two flags. The response nests CPictureInf values as length-delimited sub-messages,
 * so each picture is decoded by its own contract and keeps its own unknown fields.
 */
namespace protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_picture_inf")]
  public class req_get_picture_inf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Here nPlayerID is a ulong, unlike the string field of the same name in rec_get_personal_inf.
    /// A value of 0 is not written.
    /// </summary>
    private ulong _nPlayerID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nPlayerID
    {
      get { return _nPlayerID; }
      set { _nPlayerID = value; }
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CPictureInf")]
  public class CPictureInf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// nURL is a 64-bit unsigned varint, separate from the string field nRealUrl under tag 5. Each
    /// is omitted when it equals its default.
    /// </summary>
    private ulong _nURL;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nURL", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong nURL
    {
      get { return _nURL; }
      set { _nURL = value; }
    }
    private int _nWatch;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nWatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nWatch
    {
      get { return _nWatch; }
      set { _nWatch = value; }
    }
    private int _nLikes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nLikes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nLikes
    {
      get { return _nLikes; }
      set { _nLikes = value; }
    }
    private int _nPass;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nPass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nPass
    {
      get { return _nPass; }
      set { _nPass = value; }
    }
    private string _nRealUrl = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nRealUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nRealUrl
    {
      get { return _nRealUrl; }
      set { _nRealUrl = value; }
    }
    /// <summary>
    /// nMyLike is written only when true, as varint 1.
    /// </summary>
    private bool _nMyLike = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nMyLike", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nMyLike
    {
      get { return _nMyLike; }
      set { _nMyLike = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_picture_inf")]
  public class rec_get_picture_inf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// nCode is a signed int here, where rec_get_personal_inf declares its nCode as uint. A
    /// negative code takes 10 bytes on the wire.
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
    /// Each CPictureInf is written as its own tag-2 entry holding a length prefix and the nested
    /// message, and list order is preserved. The list is read-only, so reading into an existing
    /// instance appends pictures after those already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CPictureInf> _nPictures = new global::System.Collections.Generic.List<CPictureInf>();
    [global::ProtoBuf.ProtoMember(2, Name=@"nPictures", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CPictureInf> nPictures
    {
      get { return _nPictures; }
    }
  
    private bool _nFirstVerified = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nFirstVerified", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nFirstVerified
    {
      get { return _nFirstVerified; }
      set { _nFirstVerified = value; }
    }
    private bool _nIsModifyed = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nIsModifyed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nIsModifyed
    {
      get { return _nIsModifyed; }
      set { _nIsModifyed = value; }
    }
    /// <summary>
    /// Keeps unknown tags of the response itself; unknown tags inside each picture are kept by that
    /// CPictureInf's own extension object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
