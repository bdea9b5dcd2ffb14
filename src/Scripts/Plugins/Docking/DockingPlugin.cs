/*
 * Declares the calls into the native "Docking" library. CreateDocking registers a response
 * callback and returns a context pointer. Request sends numbered requests on that context, and
 * DestroyDocking frees it.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace DockingModule
{
    public class DockingPlugin
    {
        /// <summary>
        /// Responses pass szInfo as a raw pointer with its byte length in len, so the handler must
        /// copy the data out itself. The delegate instance must stay referenced while native code
        /// can still call it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ResponseFunc(int nRespID, int retCode, int nReqID, int nResponseType, IntPtr szInfo, uint len, string szInfo2);
        const string PluginPath = "Docking";

        //创建上下文
        [DllImport(PluginPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateDocking(ResponseFunc callback, string szInfo);

        //请求接口
        [DllImport(PluginPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Request(IntPtr pContext, int reqID,
                                          [MarshalAs(UnmanagedType.LPStr)]string szInfo1,
                                          [MarshalAs(UnmanagedType.LPStr)]string szInfo2,
                                          [MarshalAs(UnmanagedType.LPStr)]string szInfo3);
        //销毁上下文
        [DllImport(PluginPath, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyDocking(IntPtr pContext);
    }
}
