/*
 * Declares three protobuf-net message contracts: rec_get_activity_inf with eleven optional int
 * fields at tags 1 to 11, req_get_activity_reward with no fields, and rec_get_activity_reward with
 * a single int at tag 1. The classes hold no logic of their own. protobuf-net reads the
 * ProtoContract and ProtoMember attributes to map each property to its tag, and callers fill or
 * read the properties around a serialize or deserialize call. Every class implements IExtensible,
 * so tags it does not declare are kept rather than dropped when a message is decoded and
 * re-encoded.
 */
using System;
using ProtoBuf;

namespace protobuf
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_activity_inf")]
	  public partial class rec_get_activity_inf : global::ProtoBuf.IExtensible
	  {
		
	  
		  /// <summary>
		  /// Starts at 0 to match the DefaultValue below. protobuf-net leaves a property that
		  /// equals its DefaultValue off the wire, so a receiver cannot tell an nCode of 0 from a
		  /// missing tag 1.
		  /// </summary>
		  private int _nCode = default(int);
		  /// <summary>
		  /// TwosComplement encodes the int as a plain varint after the key byte 0x08. For example,
		  /// 5 is sent as 08 05, two bytes in all. Any negative value is sign-extended to 64 bits
		  /// and takes ten bytes plus the key.
		  /// </summary>
		  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  public int nCode
		  {
			get { return _nCode; }
			set { _nCode = value; }
		  }
		  private int _nTotal = default(int);
		  /// <summary>
		  /// Tag numbers, not property names or the Name strings, identify fields on the wire.
		  /// Renumbering a tag breaks decoding against peers built with the old number, while
		  /// renaming the property does not.
		  /// </summary>
		  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nTotal
		  {
			get { return _nTotal; }
			set { _nTotal = value; }
		  }
		  private int _nMyAct = default(int);
		  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nMyAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nMyAct
		  {
			get { return _nMyAct; }
			set { _nMyAct = value; }
		  }
		  private int _nMyReward = default(int);
		  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nMyReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nMyReward
		  {
			get { return _nMyReward; }
			set { _nMyReward = value; }
		  }
		  private int _nPlayAct = default(int);
		  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nPlayAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nPlayAct
		  {
			get { return _nPlayAct; }
			set { _nPlayAct = value; }
		  }
		  private int _nPlayerActCnt = default(int);
		  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nPlayerActCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nPlayerActCnt
		  {
			get { return _nPlayerActCnt; }
			set { _nPlayerActCnt = value; }
		  }
		  private int _nChatAct = default(int);
		  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nChatAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nChatAct
		  {
			get { return _nChatAct; }
			set { _nChatAct = value; }
		  }
		  private int _nChatActCnt = default(int);
		  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nChatActCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nChatActCnt
		  {
			get { return _nChatActCnt; }
			set { _nChatActCnt = value; }
		  }
		  private int _nRewardSta = default(int);
		  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nRewardSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nRewardSta
		  {
			get { return _nRewardSta; }
			set { _nRewardSta = value; }
		  }
		  private int _nGangChatAct = default(int);
		  /// <summary>
		  /// Tags 10 and 11 encode as the single-byte keys 0x50 and 0x58. Every varint tag up to 15
		  /// fits in one key byte, so a tag of 16 would need a two-byte key.
		  /// </summary>
		  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nGangChatAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nGangChatAct
		  {
			get { return _nGangChatAct; }
			set { _nGangChatAct = value; }
		  }
		  private int _nGangChatActCnt = default(int);
		  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"nGangChatActCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  public int nGangChatActCnt
		  {
			get { return _nGangChatActCnt; }
			set { _nGangChatActCnt = value; }
		  }
		  /// <summary>
		  /// Created lazily. It stays null until protobuf-net calls GetExtensionObject with
		  /// createIfMissing true, which happens when an undeclared tag is read, so messages
		  /// without unknown fields allocate nothing extra.
		  /// </summary>
		  private global::ProtoBuf.IExtension extensionObject;
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_activity_reward")]
		public partial class req_get_activity_reward : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// With no members, an instance serializes to zero bytes, so only the message type the
			/// caller chooses distinguishes this request.
			/// </summary>
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_activity_reward")]
		public partial class rec_get_activity_reward : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// This is the only declared tag. Bytes carrying further tags can still be read into
			/// this type: those tags are stored in extensionObject instead of being lost.
			/// </summary>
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
}
