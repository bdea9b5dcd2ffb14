/*
 * Declares a protobuf-net pair: req_get_mail_items sends one string at tag 1 and
 * rec_get_mail_items returns one int nCode at tag 1, and each keeps unrecognised tags in an
 * extension object.
 */
namespace protobuf
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContractAttribute(Name="req_get_mail_items"), Serializable]
    public class req_get_mail_items : IExtensible
    {
        /// <summary>
        /// Starts as the empty string, which matches the declared default, so an unset id is left
        /// off the wire and a reader that receives no tag 1 keeps the empty string.
        /// </summary>
        private string _nMailID = "";
        private IExtension extensionObject;

        [DefaultValueAttribute(""), ProtoMemberAttribute(1, IsRequired=false, Name="nMailID", DataFormat=DataFormat.Default)]
        public string nMailID
        {
            get
            {
                return this._nMailID;
            }
            set
            {
                this._nMailID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [ProtoContractAttribute(Name="rec_get_mail_items"), Serializable]
    public class rec_get_mail_items : IExtensible
    {
        private int _nCode;
        private IExtension extensionObject;

        /// <summary>
        /// Zero equals the default, so a reply whose code is 0 encodes as an empty message.
        /// </summary>
        [DefaultValueAttribute(0), ProtoMemberAttribute(1, IsRequired=false, Name="nCode", DataFormat=DataFormat.TwosComplement)]
        public int nCode
        {
            get
            {
                return this._nCode;
            }
            set
            {
                this._nCode = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
