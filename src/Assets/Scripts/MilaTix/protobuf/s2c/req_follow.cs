/*
 * A follow request carrying an int option, nOpt, and a repeated list of UID strings, so one
 * message can name several players at once.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace protobuf
{
    //req_follow(关注)
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"req_follow")]
    public partial class req_follow : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A zero nOpt is omitted from the message and reads back as zero.
        /// </summary>
        private int _nOpt;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"nOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int nOpt
        {
            get { return _nOpt; }
            set { _nOpt = value; }
        }

        /// <summary>
        /// Callers add UIDs to this get-only list. Each string becomes its own tag-2 entry, an
        /// empty list sends none, and duplicates are sent as given.
        /// </summary>
        private readonly List<string> _nUID = new List<string>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"nUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> nUID
        {
            get { return _nUID; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
