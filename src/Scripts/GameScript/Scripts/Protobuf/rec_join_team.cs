/*
 * Declares rec_join_team, a protobuf-net message with three optional varint fields under tags 1 to
 * 3. protobuf-net reads and writes instances through the attributes alone, and a field left at
 * zero is not written, so a receiver sees zero both for an omitted value and for a zero value.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_join_team")]
	public class rec_join_team : global::ProtoBuf.IExtensible
	{
		private int _nCode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nCode
		{
			get { return _nCode; }
			set { _nCode = value; }
		}
		private int _nSta;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSta
		{
			get { return _nSta; }
			set { _nSta = value; }
		}
		/// <summary>
		/// A ulong under TwosComplement is a plain varint, so 300 takes two bytes, 0xAC 0x02, after
		/// the one-byte key 0x18 for tag 3.
		/// </summary>
		private ulong _nTeamID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nTeamID
		{
			get { return _nTeamID; }
			set { _nTeamID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
