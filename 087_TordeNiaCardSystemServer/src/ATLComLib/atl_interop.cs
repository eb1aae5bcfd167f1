/*
 * Declares COM interfaces for two native components: one reads and writes strings, the other
 * connects, exchanges BSTR messages, reports status and closes. The runtime implements every
 * method, and results return through ref parameters rather than return values.
 */
namespace ATLComLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ComImport binds this interface to the native one by its GUID, so member order must match the
    /// native layout.
    /// </summary>
    [Guid("921C2EEC-8E25-4C77-B79A-BC8AB8AAA37E")]
    [ComImport]
    public interface ICSoftDog
    {
        /// <summary>
        /// The string goes in as a BSTR, and the native side may replace it in the caller's
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void ReadString([In, Out, MarshalAs(UnmanagedType.BStr)] ref string bstrString);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void WriteString([In, MarshalAs(UnmanagedType.BStr)] string @string, int address, ref int ret);
    }

    [Guid("f0019a9b-e545-41df-acdc-28cc24e3b56b")]
    [ComImport]
    public interface ICommunicate
    {
        /// <summary>
        /// Connection outcomes come back in retVal and retAddr, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void Connect([In, MarshalAs(UnmanagedType.BStr)] string ipAddr, short port, short localPort, ref int retVal, ref int retAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void Close();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void SendMsg([In, MarshalAs(UnmanagedType.BStr)] string msgBuf, int msgLen, ref int retVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
        void GetMsg([MarshalAs(UnmanagedType.BStr)] ref string msgBuf, ref int timeout);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetConnectStatus(ref int status);
        /// <summary>
        /// The reply comes back in retMsgBuf, and the status in retVal.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MultipleSendMsg([In, MarshalAs(UnmanagedType.BStr)] string msgBuf, [MarshalAs(UnmanagedType.BStr)] ref string retMsgBuf, [In, MarshalAs(UnmanagedType.BStr)] string split, int timeout, ref int retVal);
    }
}
