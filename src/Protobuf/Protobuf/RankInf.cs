/*
 * Declares the req_get_rank_inf contract, whose only field is an int rank type under tag 1.
 */
namespace protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_rank_inf")]
  public class req_get_rank_inf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A rank type of 0 is not written, so it produces an empty message. A negative type is sent as
    /// a 10-byte varint.
    /// </summary>
    private int _nRankType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nRankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nRankType
    {
      get { return _nRankType; }
      set { _nRankType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
