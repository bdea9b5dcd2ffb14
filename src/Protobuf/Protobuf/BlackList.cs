/*
 * Describes a paged list exchange as protobuf-net contracts. req_get_blacks sends a page number at
 * tag 1. rec_get_blacks returns a uint code, a repeated tag 2 of CBlackListInf records, and
 * current and total page values. CBlackListInf is the element record, with three strings sent
 * length-prefixed and seven int, uint or ulong fields sent as varints. Each class stores
 * undeclared tags in a lazily created extension object, so those tags survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protobuf
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_blacks")]
	  public partial class req_get_blacks : global::ProtoBuf.IExtensible
	  {
		
		  /// <summary>
		  /// A page of 0 equals the DefaultValue and is not written. A request for page 0 and a
		  /// request with no page set therefore produce the same empty byte sequence.
		  /// </summary>
		  private int _nPage = default(int);
		  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		  [global::System.ComponentModel.DefaultValue(default(int))]
		  public int nPage
		  {
			get { return _nPage; }
			set { _nPage = value; }
		  }
		  private global::ProtoBuf.IExtension extensionObject;
		  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CBlackListInf")]
		  public partial class CBlackListInf : global::ProtoBuf.IExtensible
		  {
			
			  /// <summary>
			  /// Starts non-null, so a fresh instance, or one decoded without tag 1, returns a
			  /// string rather than null. protobuf-net skips writing the field if a caller assigns
			  /// null.
			  /// </summary>
			  private string _nUID = @"";
			  /// <summary>
			  /// DataFormat.Default for a string means a length-delimited field of UTF-8 bytes, so
			  /// each non-ASCII character takes more than one byte.
			  /// </summary>
			  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
			  [global::System.ComponentModel.DefaultValue(@"")]
			  public string nUID
			  {
				get { return _nUID; }
				set { _nUID = value; }
			  }
			  private string _nName = @"";
			  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			  [global::System.ComponentModel.DefaultValue(@"")]
			  public string nName
			  {
				get { return _nName; }
				set { _nName = value; }
			  }
			  private string _nMarks = @"";
			  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nMarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
			  [global::System.ComponentModel.DefaultValueAttribute(@"")]
			  public string nMarks
			  {
				get { return _nMarks; }
				set { _nMarks = value; }
			  }
			  private int _nLevel = default(int);
			  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValue(default(int))]
			  public int nLevel
			  {
				get { return _nLevel; }
				set { _nLevel = value; }
			  }
			  private int _nSex = default(int);
			  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
			  public int nSex
			  {
				get { return _nSex; }
				set { _nSex = value; }
			  }
			  /// <summary>
			  /// Sent as an unsigned 32-bit varint. Values below 128 take one byte and
			  /// uint.MaxValue takes five; because the type cannot be negative, the ten-byte form
			  /// of a negative int never arises.
			  /// </summary>
			  private uint _nTime = default(uint);
			  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"nTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
			  public uint nTime
			  {
				get { return _nTime; }
				set { _nTime = value; }
			  }
			  /// <summary>
			  /// Sent as an unsigned 64-bit varint of up to ten bytes. Values above long.MaxValue
			  /// are carried without loss because the type is unsigned.
			  /// </summary>
			  private ulong _nIcon = default(ulong);
			  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValue(default(ulong))]
			  public ulong nIcon
			  {
				get { return _nIcon; }
				set { _nIcon = value; }
			  }
			  private int _nGirlPrivil = default(int);
			  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValue(default(int))]
			  public int nGirlPrivil
			  {
				get { return _nGirlPrivil; }
				set { _nGirlPrivil = value; }
			  }
			  private int _nStage = default(int);
			  [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"nStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
			  public int nStage
			  {
				get { return _nStage; }
				set { _nStage = value; }
			  }
			  private int _nVip = default(int);
			  [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"nVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
			  public int nVip
			  {
				get { return _nVip; }
				set { _nVip = value; }
			  }
			  private global::ProtoBuf.IExtension extensionObject;
			  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
	
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_blacks")]
			  public partial class rec_get_blacks : global::ProtoBuf.IExtensible
			  {

				  /// <summary>
				  /// Declared uint in this reply, so this code cannot carry a negative value, and
				  /// its varint is at most five bytes.
				  /// </summary>
				  private uint _nCode = default(uint);
				  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
				  public uint nCode
				  {
					get { return _nCode; }
					set { _nCode = value; }
				  }
				  /// <summary>
				  /// Readonly and created with the object, so nBlackList is never null.
				  /// protobuf-net fills it by adding each decoded element, so a Serializer.Merge
				  /// into an instance that already holds entries appends to them instead of
				  /// replacing them.
				  /// </summary>
				  private readonly global::System.Collections.Generic.List<CBlackListInf> _nBlackList = new global::System.Collections.Generic.List<CBlackListInf>();
				  /// <summary>
				  /// No IsPacked, so each element is written as its own tag-2 length-delimited
				  /// submessage with key 0x12. An empty list writes nothing, and decoded entries
				  /// keep the order they had on the wire.
				  /// </summary>
				  [global::ProtoBuf.ProtoMember(2, Name=@"nBlackList", DataFormat = global::ProtoBuf.DataFormat.Default)]
				  public global::System.Collections.Generic.List<CBlackListInf> nBlackList
				  {
					// Get-only, so callers can change the contents but can never replace the list
					// itself.
					get { return _nBlackList; }
				  }
				  
				  private int _nCurPage = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nCurPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nCurPage
				  {
					get { return _nCurPage; }
					set { _nCurPage = value; }
				  }
				  /// <summary>
				  /// Both page values default to 0 and are then omitted. Nothing in this class
				  /// checks nCurPage against nTotalPage, so any pair of values is accepted.
				  /// </summary>
				  private int _nTotalPage = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nTotalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nTotalPage
				  {
					get { return _nTotalPage; }
					set { _nTotalPage = value; }
				  }
				  private global::ProtoBuf.IExtension extensionObject;
				  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
}
