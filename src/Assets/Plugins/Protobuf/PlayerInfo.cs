/*
 * Declares protobuf-net data contracts, which are plain property bags with no logic of their own.
 * Two req classes carry at most a player ID and a UID. Two rec classes carry an nCode plus profile
 * or game statistics. CCenerIcon and CALLStageInf appear only as repeated elements inside the rec
 * classes. The ProtoMember tag numbers, not property names or declaration order, fix the wire
 * layout. No state is shared between instances apart from each object's own extension store, and
 * no call order is required.
 */
namespace protobuf
{

	/// <summary>
	/// The contract Name fixes the message name protobuf-net uses. Instances travel as
	/// length-delimited elements of rec_get_personal_center_inf.nLikeRecode under tag 18.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CCenerIcon")]
	  public class CCenerIcon : global::ProtoBuf.IExtensible
	  {
		
		private long _nPlayerID;
		/// <summary>
		/// Starts equal to the DefaultValue on nUID, so a UID that is never set is not written when
		/// serializing.
		/// </summary>
		private string _nUID = "";
		private ulong _nIconID;
		private int _nSex = default(int);
		private int _nGirlPrivil = default(int);
		private int _nStage = default(int);
		/// <summary>
		/// Stays null until GetExtensionObject is asked to create it. During deserialization
		/// protobuf-net keeps fields with unknown tags here, so they are written back out if the
		/// object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		
		   

		/// <summary>
		/// Because IsRequired is false and a DefaultValue is given, protobuf-net skips this member
		/// when it equals 0. Otherwise the key is (1&lt;&lt;3)|0 = 8. For example, nPlayerID = 300
		/// is written as 0x08 0xAC 0x02, while a negative value takes a full ten-byte varint under
		/// TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nIconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong nIconID
		{
			get { return _nIconID; }
			set { _nIconID = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nSex
		{
			get { return _nSex; }
			set { _nSex = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nStage
		{
			get { return _nStage; }
			set { _nStage = value; }
		}
			  
			
			
	    
		/// <summary>
		/// An explicit interface implementation, so it is reachable only through IExtensible. The
		/// field is passed by ref so the helper can store a newly created extension object on first
		/// use and return the same one afterwards.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Tags run 1, 2, 4, 5, 6 and then 14 to 28. Incoming fields carrying any of the skipped
	/// numbers match no property, so they end up in extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = "rec_get_personal_center_inf")]
	public class rec_get_personal_center_inf : global::ProtoBuf.IExtensible
	{
		
		private int _nCode;
		private ulong _nPlayerID;
		private string _nSign = "";
		private string _nSignVoice = "";
		private int _nVoiceTimes;
		private int _nFollowCnt = default(int);
		private int _nFansCnt = default(int);
		private int _nLikes = default(int);
		private int _nMyLikes = default(int);
		/// <summary>
		/// Readonly, with a getter-only property, so the list is never replaced. protobuf-net fills
		/// it through the getter by appending, which means deserializing into an instance that
		/// already holds items adds to them rather than clearing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CCenerIcon> _nLikeRecode = new global::System.Collections.Generic.List<CCenerIcon>();
		private int _nFlowers = default(int);
		private int _nMedal = default(int);
		private int _nMarks;
		private int _nCharm;
		private int _nExp;
		private bool _nFollow = default(bool);
		private bool _nBlack = default(bool);
		private bool _nChat = default(bool);
		private long _nBeans;
		private int _nGirlPrivil;
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// A value of 0 equals the default and is not written, so a receiver cannot tell an
		/// explicit 0 from an absent field. A negative code costs ten bytes under TwosComplement.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// For an unsigned type TwosComplement is a plain varint with no sign extension. Even
		/// ulong.MaxValue fits in ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		/// <summary>
		/// Strings are written length-delimited as UTF-8 with key (4&lt;&lt;3)|2 = 34, followed by
		/// the byte length and then the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"nSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string nSign
		{
			get { return _nSign; }
			set { _nSign = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"nSignVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string nSignVoice
		{
			get { return _nSignVoice; }
			set { _nSignVoice = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"nVoiceTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nVoiceTimes
		{
			get { return _nVoiceTimes; }
			set { _nVoiceTimes = value; }
		}
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"nFollowCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nFollowCnt
		{
			get { return _nFollowCnt; }
			set { _nFollowCnt = value; }
		}
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"nFansCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nFansCnt
		{
			get { return _nFansCnt; }
			set { _nFansCnt = value; }
		}
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nLikes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nLikes
		{
			get { return _nLikes; }
			set { _nLikes = value; }
		}
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"nMyLikes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nMyLikes
		{
			get { return _nMyLikes; }
			set { _nMyLikes = value; }
		}
		/// <summary>
		/// A repeated field, with no DefaultValue or IsRequired. Each CCenerIcon is written
		/// separately with key (18&lt;&lt;3)|2 = 146, encoded as the two-byte varint 0x92 0x01,
		/// followed by its length and its own fields. An empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, Name=@"nLikeRecode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CCenerIcon> nLikeRecode
		{
			get { return _nLikeRecode; }
		}
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nFlowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nFlowers
		{
			get { return _nFlowers; }
			set { _nFlowers = value; }
		}
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"nMedal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nMedal
		{
			get { return _nMedal; }
			set { _nMedal = value; }
		}
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"nMarks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nMarks
		{
			get { return _nMarks; }
			set { _nMarks = value; }
		}
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"nCharm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nCharm
		{
			get { return _nCharm; }
			set { _nCharm = value; }
		}
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nExp
		{
			get { return _nExp; }
			set { _nExp = value; }
		}
		/// <summary>
		/// Bools use varint 0 or 1 under Default format. Since false equals the default, only true
		/// values are actually written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool nFollow
		{
			get { return _nFollow; }
			set { _nFollow = value; }
		}
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"nBlack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool nBlack
		{
			get { return _nBlack; }
			set { _nBlack = value; }
		}
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"nChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool nChat
		{
			get { return _nChat; }
			set { _nChat = value; }
		}
		/// <summary>
		/// A signed 64-bit value. Any negative amount is encoded in ten bytes, and 0 is omitted
		/// like the other defaults.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"nBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long nBeans
		{
			get { return _nBeans; }
			set { _nBeans = value; }
		}
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nGirlPrivil
		{
			get { return _nGirlPrivil; }
			set { _nGirlPrivil = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}    
      
	/// <summary>
	/// Both members are optional. When nPlayerID is 0 and nUID is unchanged from its initial value,
	/// the message serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_personal_game_inf")]
	public class req_get_personal_game_inf : global::ProtoBuf.IExtensible
	{
		private ulong _nPlayerID = default(ulong);
		private string _nUID = "";
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong nPlayerID
		{
			get { return _nPlayerID; }
			set { _nPlayerID = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string nUID
		{
			get { return _nUID; }
			set { _nUID = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Used only as an element of rec_get_personal_game_inf.nStageData. Every member is omitted
	/// when zero, so an all-zero entry is still written as its tag key plus a length of 0, and it
	/// still counts as one list element when read back.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CALLStageInf")]
	public class CALLStageInf : global::ProtoBuf.IExtensible
	{
		
		private int _nYear = default(int);
		private int _nSeason = default(int);
		private int _nTopStage = default(int);
		private int _nTotalPlay = default(int);
		private int _nWinRate = default(int);
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nYear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nYear
		{
			get { return _nYear; }
			set { _nYear = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nSeason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nSeason
		{
			get { return _nSeason; }
			set { _nSeason = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTopStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nTopStage
		{
			get { return _nTopStage; }
			set { _nTopStage = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nTotalPlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nTotalPlay
		{
			get { return _nTotalPlay; }
			set { _nTotalPlay = value; }
		}
		/// <summary>
		/// Each int here is a standalone varint. The class does no range checking, so any int the
		/// sender supplies is accepted as is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nWinRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nWinRate
		{
			get { return _nWinRate; }
			set { _nWinRate = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Properties are declared out of tag order, with 22 appearing before 19. protobuf-net orders
	/// members by tag when writing, so rearranging the declarations does not change the bytes. Tags
	/// 2 to 7, 9, 11, 13 to 18 and 23 match no property and go to extensionObject on read.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="rec_get_personal_game_inf")]
	public class rec_get_personal_game_inf : global::ProtoBuf.IExtensible
	{
		
		private int _nCode;
		private int _nCurTools;
		private int _nPlayTotal;
		private int _nWRate;
		/// <summary>
		/// Not marked as packed, so protobuf-net writes every element with its own key
		/// (22&lt;&lt;3)|0 = 176, encoded as 0xB0 0x01, followed by a varint. For example, three
		/// entries cost at least nine bytes. Like the other lists, reading appends to whatever the
		/// list already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _nAchievment = new global::System.Collections.Generic.List<long>();
		private int _nTopWins;
		private int _nTeamMarks;
		/// <summary>
		/// A readonly list of CALLStageInf that is filled through the getter on read. Entries keep
		/// the order in which they appear on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CALLStageInf> _nStageData = new global::System.Collections.Generic.List<CALLStageInf>();
		private int _nCurDiceTools;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		/// <summary>
		/// Tag 8 sits before tag 10 in this message. Renumbering any member would break decoding
		/// against a peer still using the old number, because only tags identify fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"nCurTools", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nCurTools
		{
			get { return _nCurTools; }
			set { _nCurTools = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"nPlayTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nPlayTotal
		{
			get { return _nPlayTotal; }
			set { _nPlayTotal = value; }
		}
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"nWRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nWRate
		{
			get { return _nWRate; }
			set { _nWRate = value; }
		}
		[global::ProtoBuf.ProtoMember(22, Name=@"nAchievment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> nAchievment
		{
			get { return _nAchievment; }
		}
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"nTopWins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nTopWins
		{
			get { return _nTopWins; }
			set { _nTopWins = value; }
		}
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"nTeamMarks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nTeamMarks
		{
			get { return _nTeamMarks; }
			set { _nTeamMarks = value; }
		}
		[global::ProtoBuf.ProtoMember(21, Name=@"nStageData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CALLStageInf> nStageData
		{
			get { return _nStageData; }
		}
		/// <summary>
		/// Tag 24 is the highest number read by this class. Its key (24&lt;&lt;3)|0 = 192 needs two
		/// varint bytes, 0xC0 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"nCurDiceTools", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int nCurDiceTools
		{
			get { return _nCurDiceTools; }
			set { _nCurDiceTools = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
  
	/// <summary>
	/// Has no members of its own, so serializing a fresh instance produces zero bytes. Any fields
	/// received for it are kept only in extensionObject, and they are written back out when the
	/// same instance is serialized again.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = "req_get_personal_inf")]
	public class req_get_personal_inf : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
