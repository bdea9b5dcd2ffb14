/*
 * Declares three protobuf-net contracts: the field-less req_get_package; the element type
 * CPackageItemInf, with four int fields at tags 1 to 4; and rec_get_package, which holds an int
 * nCode plus a repeated list of CPackageItemInf sub-messages at tag 2. Each element is written as
 * a nested length-delimited message, so a list of N items costs N separate keys and length
 * prefixes.
 */
using UnityEngine;
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace protobuf{
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_get_package")]
        public class req_get_package : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Created only when unknown fields are read or an extension is requested, since this
            /// contract declares no properties of its own.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            
            public req_get_package() {}
            
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CPackageItemInf")]
        public class CPackageItemInf : global::ProtoBuf.IExtensible
        {
            public CPackageItemInf() {}
            
            private int _nItemID;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nItemID
            {
              get { return _nItemID; }
              set { _nItemID = value; }
            }
            private int _nCount;
            /// <summary>
            /// A CPackageItemInf with nItemID 5, nCount 2 and all other fields zero encodes as 8 5
            /// 16 2, four bytes, inside its parent's length prefix.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCount
            {
              get { return _nCount; }
              set { _nCount = value; }
            }
            private int _nTick;
            /// <summary>
            /// nTick is an int here, whereas CMailListInf.nTick is a uint; a negative value is
            /// legal here and costs ten bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nTick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nTick
            {
              get { return _nTick; }
              set { _nTick = value; }
            }
            private int _nSta;
            /// <summary>
            /// nSta is tag 4 in this element type; zero is the default and is left out when
            /// writing.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nSta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nSta
            {
              get { return _nSta; }
              set { _nSta = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rec_get_package")]
        public class rec_get_package : global::ProtoBuf.IExtensible
        {
            public rec_get_package() {}
            
            private int _nCode;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int nCode
            {
              get { return _nCode; }
              set { _nCode = value; }
            }
            private readonly global::System.Collections.Generic.List<CPackageItemInf> _nPackageInf = new global::System.Collections.Generic.List<CPackageItemInf>();
            /// <summary>
            /// Getter-only and readonly, so callers fill it with Add; in the parent, the single
            /// item above appears as 18 4 8 5 16 2, that is, key, length, then the item's bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name=@"nPackageInf", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<CPackageItemInf> nPackageInf
            {
              get { return _nPackageInf; }
            }
        
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
}
