// Stand-in for the RFID reader SDK GDotnet.Reader.Api (vendor device SDK): the USB HID reader client with the members
// its callers use. No reader is attached to this machine: the device list is empty and a device can't be opened.
using System;
using System.Collections.Generic;
using GDotnet.Reader.Api.Protocol.Gx;

namespace GDotnet.Reader.Api.DAL
{
    public delegate void delegateEncapedTagEpcLog(EncapedLogBaseEpcInfo msg);
    public delegate void delegateEncapedTagEpcOver(EncapedLogBaseEpcOver msg);

    public class EncapedLogBaseEpcInfo
    {
        public LogBaseEpcInfo logBaseEpcInfo;
    }

    public class EncapedLogBaseEpcOver
    {
    }

    public class GClient
    {
        public event delegateEncapedTagEpcLog OnEncapedTagEpcLog;
        public event delegateEncapedTagEpcOver OnEncapedTagEpcOver;

        /// <summary>the names of the USB HID readers attached (none here)</summary>
        public static List<string> GetUsbHidList()
        {
            return new List<string>();
        }

        /// <summary>opens the named reader; with none attached the attempt fails</summary>
        public bool OpenUsbHid(string name, IntPtr handle, int timeout, out eConnectionAttemptEventStatusType status)
        {
            status = eConnectionAttemptEventStatusType.NoSuchDevice;
            return false;
        }

        /// <summary>sends a command and waits for its answer; with no reader open it fails (RtCode not 0)</summary>
        public void SendSynMsg(MsgBase msg)
        {
            msg.RtCode = 1;
        }

        /// <summary>closes the connection to the reader (none is open here)</summary>
        public void Close()
        {
        }
    }
}

namespace GDotnet.Reader.Api.Protocol.Gx
{
    public enum eConnectionAttemptEventStatusType
    {
        OK,
        NoSuchDevice,
    }

    public class LogBaseEpcInfo
    {
        public string Epc;
        public string Tid;
        public int Result;
    }

    public abstract class MsgBase
    {
        public byte RtCode;
    }

    public class MsgBaseStop : MsgBase
    {
    }

    public class ParamEpcReadTid
    {
        public byte Mode;
        public byte Len;
    }

    public class MsgBaseInventoryEpc : MsgBase
    {
        public long AntennaEnable;
        public byte InventoryMode;
        public ParamEpcReadTid ReadTid;
    }
}
