/*
 * Defines req_get_follow, a single protobuf-net request contract with three int fields, a bool and
 * a string at tags 1 to 5, plus an extension slot that keeps undeclared tags.
 */
using System;
using ProtoBuf;

namespace protobuf
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_follow")]
	  public partial class req_get_follow : global::ProtoBuf.IExtensible
	  {
		
		  /// <summary>
		  /// Every field starts at its DefaultValue (0, false or an empty string) and is omitted
		  /// while it keeps that value, so a request with nothing set serializes to zero bytes.
		  /// </summary>
		  private int _nType = default(int);
		  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  public int nType
		  {
			get { return _nType; }
			set { _nType = value; }
		  }
		  private int _nSort = default(int);
		  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nSort
		  {
			get { return _nSort; }
			set { _nSort = value; }
		  }
		  private int _nPage = default(int);
		  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nPage
		  {
			get { return _nPage; }
			set { _nPage = value; }
		  }
		  /// <summary>
		  /// Only tag 4 matters on the wire, not the lowercase name. The bool is sent, as 0x20
		  /// 0x01, only when it is true.
		  /// </summary>
		  private bool _nfollow = default(bool);
		  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nfollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		  [global::System.ComponentModel.DefaultValueAttribute(false)]
		  public bool nfollow
		  {
			get { return _nfollow; }
			set { _nfollow = value; }
		  }
		  /// <summary>
		  /// Sent as length-prefixed UTF-8 under key 0x2A. This class applies no length limit,
		  /// trimming or validation.
		  /// </summary>
		  private string _nSearch = @"";
		  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"nSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
		  [global::System.ComponentModel.DefaultValueAttribute(@"")]
		  public string nSearch
		  {
			get { return _nSearch; }
			set { _nSearch = value; }
		  }
		  private global::ProtoBuf.IExtension extensionObject;
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
