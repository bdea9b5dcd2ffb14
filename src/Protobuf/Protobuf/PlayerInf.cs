/*
 * Declares the request and response contracts for per-player data. The request carries only a
 * 64-bit player ID. The response carries a status code, int counters, follow and block flags, a
 * list of 64-bit values, and string and int fields for an IP and a gang. As with the other
 * contracts, defaults are not written, and tags the class does not declare are kept in each
 * message's extension object.
 */
namespace protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_player_inf")]
  public class req_get_player_inf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The request's only field. With nPlayerID left at 0 and no extension data, the serialized
    /// request is zero bytes long, and the reader sees ID 0.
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
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_player_inf")]
  public class rec_get_player_inf : global::ProtoBuf.IExtensible
  {
    private int _nCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCode
    {
      get { return _nCode; }
      set { _nCode = value; }
    }
    private int _nTotalPlay;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nTotalPlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTotalPlay
    {
      get { return _nTotalPlay; }
      set { _nTotalPlay = value; }
    }
    private int _nWeekCup;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nWeekCup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nWeekCup
    {
      get { return _nWeekCup; }
      set { _nWeekCup = value; }
    }
    /// <summary>
    /// nWRate is an int, so it holds only whole numbers. A reader of 0 cannot tell whether the
    /// sender set 0 or left the field out.
    /// </summary>
    private int _nWRate;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nWRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nWRate
    {
      get { return _nWRate; }
      set { _nWRate = value; }
    }
    private int _nDirty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nDirty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDirty
    {
      get { return _nDirty; }
      set { _nDirty = value; }
    }
    private int _nCurFlowers;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nCurFlowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nCurFlowers
    {
      get { return _nCurFlowers; }
      set { _nCurFlowers = value; }
    }
    private int _nFlowers;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nFlowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nFlowers
    {
      get { return _nFlowers; }
      set { _nFlowers = value; }
    }
    private int _nFriend;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nFriend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nFriend
    {
      get { return _nFriend; }
      set { _nFriend = value; }
    }
    /// <summary>
    /// nFollow and nBlack default to false and are written only when true. Setting both is allowed
    /// by the contract.
    /// </summary>
    private bool _nFollow = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nFollow
    {
      get { return _nFollow; }
      set { _nFollow = value; }
    }
    private bool _nBlack = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool nBlack
    {
      get { return _nBlack; }
      set { _nBlack = value; }
    }
    private int _nTopWins;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nTopWins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTopWins
    {
      get { return _nTopWins; }
      set { _nTopWins = value; }
    }
    private int _nTeamMarks;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nTeamMarks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nTeamMarks
    {
      get { return _nTeamMarks; }
      set { _nTeamMarks = value; }
    }
    /// <summary>
    /// A non-packed repeated 64-bit signed field. Every element carries its own key, negative
    /// values take 10 bytes each, and merging appends to the current contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _nAchievment = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(13, Name=@"nAchievment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> nAchievment
    {
      get { return _nAchievment; }
    }
  
    /// <summary>
    /// Plain string field; it starts as "" and is left out when empty.
    /// </summary>
    private string _nIP = "";
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nIP
    {
      get { return _nIP; }
      set { _nIP = value; }
    }
    /// <summary>
    /// nGangID is an int here, while rec_get_personal_inf declares it as ulong under a different
    /// tag, so values do not carry over between the two without conversion.
    /// </summary>
    private int _nGangID;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nGangID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nGangID
    {
      get { return _nGangID; }
      set { _nGangID = value; }
    }
    private string _nGangName = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nGangName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nGangName
    {
      get { return _nGangName; }
      set { _nGangName = value; }
    }
    private int _nDuty;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nDuty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nDuty
    {
      get { return _nDuty; }
      set { _nDuty = value; }
    }
    /// <summary>
    /// Unknown tags from a newer sender end up here and are re-emitted if this instance is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
