/*
 * Declares req_join_team, a protobuf-net message of three optional fields under tags 1 to 3, one
 * of them a string; any field left at zero or empty is omitted from the encoding.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace protobuf{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_join_team")]
	public class req_join_team : global::ProtoBuf.IExtensible
	{
		private ulong _nTeamID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nTeamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong nTeamID
		{
			get { return _nTeamID; }
			set { _nTeamID = value; }
		}
		/// <summary>
		/// A sender that leaves nFollowUID as "" produces the same bytes as one that never set it,
		/// so the receiver cannot tell the two apart.
		/// </summary>
		private string _nFollowUID = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nFollowUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nFollowUID
		{
			get { return _nFollowUID; }
			set { _nFollowUID = value; }
		}
		private int _nSceneID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nSceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nSceneID
		{
			get { return _nSceneID; }
			set { _nSceneID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
