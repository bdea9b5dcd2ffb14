/*
 * Declares protobuf-net contracts as three pairs of req_ and rec_ classes with matching names,
 * plus two record types nested in replies. req_get_destory_target_inf sends one string, and
 * rec_get_destory_target_inf carries int and string scalars plus a repeated int list.
 * req_get_factroy_inf and req_get_clean_list have no fields. rec_get_factroy_inf nests a repeated
 * CFactoryMintInf at tag 9, and rec_get_clean_list nests a repeated CFactoryCleanInf at tag 2. The
 * classes hold data only: protobuf-net maps each property to its tag through the attributes, and
 * every class keeps undeclared tags in an IExtensible slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protobuf
{
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_destory_target_inf")]
		  public partial class req_get_destory_target_inf : global::ProtoBuf.IExtensible
		  {
			
			  /// <summary>
			  /// The request's only field. Left at its DefaultValue it is not written, and the
			  /// request then serializes to zero bytes, just like the field-less requests further
			  /// down.
			  /// </summary>
			  private string _nUID = @"";
			  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
			  [global::System.ComponentModel.DefaultValue(@"")]
			  public string nUID
			  {
				get { return _nUID; }
				set { _nUID = value; }
			  }
			  private global::ProtoBuf.IExtension extensionObject;
			  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
	
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_destory_target_inf")]
			  public partial class rec_get_destory_target_inf : global::ProtoBuf.IExtensible
			  {
				
				  /// <summary>
				  /// Tags are scoped to each contract, so nUID being tag 1 in the request and tag 2
				  /// in this reply is independent. Each side must use the tags of its own type.
				  /// </summary>
				  private int _nCode = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValue(default(int))]
				  public int nCode
				  {
					get { return _nCode; }
					set { _nCode = value; }
				  }
				  private string _nUID = @"";
				  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
				  [global::System.ComponentModel.DefaultValue(@"")]
				  public string nUID
				  {
					get { return _nUID; }
					set { _nUID = value; }
				  }
				  private string _nName = @"";
				  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
				  [global::System.ComponentModel.DefaultValue(@"")]
				  public string nName
				  {
					get { return _nName; }
					set { _nName = value; }
				  }
				  /// <summary>
				  /// An int in this contract, encoded as a signed varint, so a negative value costs
				  /// ten bytes. CBlackListInf declares its own nIcon as ulong; the two contracts
				  /// are encoded independently.
				  /// </summary>
				  private int _nIcon = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nIcon
				  {
					get { return _nIcon; }
					set { _nIcon = value; }
				  }
				  private int _nSex = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nSex
				  {
					get { return _nSex; }
					set { _nSex = value; }
				  }
				  private int _nGirlPrivil = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nGirlPrivil
				  {
					get { return _nGirlPrivil; }
					set { _nGirlPrivil = value; }
				  }
				  /// <summary>
				  /// Like the other scalars in this class, 0 is both the starting and the default
				  /// value, so a zero nDamage is not written.
				  /// </summary>
				  private int _nDamage = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"nDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nDamage
				  {
					get { return _nDamage; }
					set { _nDamage = value; }
				  }
				  /// <summary>
				  /// Declared before tag 8 below. protobuf-net identifies members by tag, not by
				  /// source order, so reordering the declarations changes nothing on the wire. The
				  /// list is readonly and created with the object, so it is never null, and
				  /// decoding adds to it.
				  /// </summary>
				  private readonly global::System.Collections.Generic.List<int> _nMintSta = new global::System.Collections.Generic.List<int>();
				  /// <summary>
				  /// A repeated int without IsPacked: every element is written with its own key
				  /// 0x48 followed by a varint. Unlike scalars, elements are written even when they
				  /// are 0. For example, [3, 0] becomes 48 03 48 00, four bytes, and decodes back
				  /// to [3, 0].
				  /// </summary>
				  [global::ProtoBuf.ProtoMember(9, Name=@"nMintSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  public global::System.Collections.Generic.List<int> nMintSta
				  {
					get { return _nMintSta; }
				  }
				  
				  private int _nFactroyLevel = default(int);
				  [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"nFactroyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
				  public int nFactroyLevel
				  {
					get { return _nFactroyLevel; }
					set { _nFactroyLevel = value; }
				  }
				  private global::ProtoBuf.IExtension extensionObject;
				  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
	
				[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_factroy_inf")]
				public partial class req_get_factroy_inf : global::ProtoBuf.IExtensible
				{
					/// <summary>
					/// No members, so this request serializes to zero bytes.
					/// </summary>
					private global::ProtoBuf.IExtension extensionObject;
					global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
	
				[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CFactoryMintInf")]
				  public partial class CFactoryMintInf : global::ProtoBuf.IExtensible
				  {
					
					  /// <summary>
					  /// Each CFactoryMintInf starts at 0 and false, and an element decoded without
					  /// a given tag keeps that starting value.
					  /// </summary>
					  private int _nSta = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValue(default(int))]
					  public int nSta
					  {
						get { return _nSta; }
						set { _nSta = value; }
					  }
					  /// <summary>
					  /// Accepts any int, including negative values, with no range check in this
					  /// class; a negative value costs ten bytes on the wire.
					  /// </summary>
					  private int _nLeftTime = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nLeftTime
					  {
						get { return _nLeftTime; }
						set { _nLeftTime = value; }
					  }
					  private int _nMintLvl = default(int);
					  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nMintLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValue(default(int))]
					  public int nMintLvl
					  {
						get { return _nMintLvl; }
						set { _nMintLvl = value; }
					  }
					  /// <summary>
					  /// A bool with DataFormat.Default goes out as the varint 0 or 1. false equals
					  /// the DefaultValue and is skipped, so only true ever appears on the wire, as
					  /// key 0x20 followed by 0x01.
					  /// </summary>
					  private bool _nBuy = default(bool);
					  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
					  [global::System.ComponentModel.DefaultValueAttribute(false)]
					  public bool nBuy
					  {
						get { return _nBuy; }
						set { _nBuy = value; }
					  }
					  private global::ProtoBuf.IExtension extensionObject;
					  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
						{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
					}
	
					[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_factroy_inf")]
					public partial class rec_get_factroy_inf : global::ProtoBuf.IExtensible
					{					  
					  /// <summary>
					  /// Tags 1 to 8 are int scalars that share one rule: 0 is the default and is
					  /// omitted. A reply whose scalars are all 0 carries only its tag-9 list
					  /// entries, and with an empty list it encodes to zero bytes.
					  /// </summary>
					  private int _nCode = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nCode
					  {
						get { return _nCode; }
						set { _nCode = value; }
					  }
					  private int _nLevel = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nLevel
					  {
						get { return _nLevel; }
						set { _nLevel = value; }
					  }
					  private int _nExp = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nExp
					  {
						get { return _nExp; }
						set { _nExp = value; }
					  }
					  private int _nDamage = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nDamage
					  {
						get { return _nDamage; }
						set { _nDamage = value; }
					  }
					  private int _nPollute = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"nPollute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nPollute
					  {
						get { return _nPollute; }
						set { _nPollute = value; }
					  }
					  private int _nFixCost = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"nFixCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nFixCost
					  {
						get { return _nFixCost; }
						set { _nFixCost = value; }
					  }
					  /// <summary>
					  /// Holds an int32 with no checks here: negative values are accepted, and
					  /// values beyond int.MaxValue cannot be represented.
					  /// </summary>
					  private int _nCacheGold = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"nCacheGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nCacheGold
					  {
						get { return _nCacheGold; }
						set { _nCacheGold = value; }
					  }
					  private int _nCacheBeans = default(int);
					  [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"nCacheBeans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
					  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
					  public int nCacheBeans
					  {
						get { return _nCacheBeans; }
						set { _nCacheBeans = value; }
					  }
					  /// <summary>
					  /// Each element is written as a tag-9 length-delimited submessage with key
					  /// 0x4A, holding its own tags 1 to 4. On decode, protobuf-net creates a new
					  /// CFactoryMintInf for each entry and adds it, so list order follows wire
					  /// order.
					  /// </summary>
					  private readonly global::System.Collections.Generic.List<CFactoryMintInf> _nMintInf = new global::System.Collections.Generic.List<CFactoryMintInf>();
					  [global::ProtoBuf.ProtoMember(9, Name=@"nMintInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
					  public global::System.Collections.Generic.List<CFactoryMintInf> nMintInf
					  {
						get { return _nMintInf; }
					  }
					  private global::ProtoBuf.IExtension extensionObject;
					  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
						{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
					}
		
					[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_clean_list")]
					public partial class req_get_clean_list : global::ProtoBuf.IExtensible
					{
						/// <summary>
						/// A field-less request, so its encoded form is empty.
						/// </summary>
						private global::ProtoBuf.IExtension extensionObject;
						global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
						  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
					}
		
					[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CFactoryCleanInf")]
					  public partial class CFactoryCleanInf : global::ProtoBuf.IExtensible
					  {
						
						  /// <summary>
						  /// Shares several property names with rec_get_destory_target_inf but uses
						  /// different tags: nUID is tag 1 here and tag 2 there. The two contracts
						  /// are therefore not interchangeable on the wire.
						  /// </summary>
						  private string _nUID = @"";
						  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
						  [global::System.ComponentModel.DefaultValue(@"")]
						  public string nUID
						  {
							get { return _nUID; }
							set { _nUID = value; }
						  }
						  private string _nName = @"";
						  [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"nName", DataFormat = global::ProtoBuf.DataFormat.Default)]
						  [global::System.ComponentModel.DefaultValue(@"")]
						  public string nName
						  {
							get { return _nName; }
							set { _nName = value; }
						  }
						  private int _nIcon = default(int);
						  [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"nIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
						  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
						  public int nIcon
						  {
							get { return _nIcon; }
							set { _nIcon = value; }
						  }
						  private int _nSex = default(int);
						  [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"nSex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
						  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
						  public int nSex
						  {
							get { return _nSex; }
							set { _nSex = value; }
						  }
						  private int _nLevel = default(int);
						  [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"nLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
						  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
						  public int nLevel
						  {
							get { return _nLevel; }
							set { _nLevel = value; }
						  }
						  private int _nGirlPrivil = default(int);
						  [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"nGirlPrivil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
						  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
						  public int nGirlPrivil
						  {
							get { return _nGirlPrivil; }
							set { _nGirlPrivil = value; }
						  }
						  private global::ProtoBuf.IExtension extensionObject;
						  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
							{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
						}
		
						[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_clean_list")]
						  public partial class rec_get_clean_list : global::ProtoBuf.IExtensible
						  {
							
							  /// <summary>
							  /// Reply code at tag 1. Like the other int nCode fields in this
							  /// namespace, it defaults to 0 and is then omitted.
							  /// </summary>
							  private int _nCode = default(int);
							  [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
							  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
							  public int nCode
							  {
								get { return _nCode; }
								set { _nCode = value; }
							  }
							  /// <summary>
							  /// Readonly list created with the object. Tag 2 entries are
							  /// length-delimited CFactoryCleanInf submessages with key 0x12, and
							  /// each is decoded into a new element and appended, so a Merge into a
							  /// used instance adds to what is already there.
							  /// </summary>
							  private readonly global::System.Collections.Generic.List<CFactoryCleanInf> _nHelpList = new global::System.Collections.Generic.List<CFactoryCleanInf>();
							  [global::ProtoBuf.ProtoMember(2, Name=@"nHelpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
							  public global::System.Collections.Generic.List<CFactoryCleanInf> nHelpList
							  {
								get { return _nHelpList; }
							  }
							  /// <summary>
							  /// Holds undeclared tags. It stays null until an unknown tag is read
							  /// or a caller requests it with createIfMissing true.
							  /// </summary>
							  private global::ProtoBuf.IExtension extensionObject;
							  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
								{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
							}
}
