/*
 * Value types laid out for exchange with a native device library; array fields carry ByValArray
 * sizes so each struct marshals as one flat block. Each struct with arrays has a constructor
 * taking an unused string, so a caller can get arrays already allocated to those sizes; a
 * default-constructed struct has null arrays. OPERATION_INFO formats an error pair into text.
 * DHDEV_SYSTEM_ATTR_CFG turns its serial bytes and type code into display strings.
 */
using System;
using System.Runtime.InteropServices;

namespace DAHUASDK
{
    /// <summary>
    /// 用户错误信息结构体 
    /// </summary>
    public struct OPERATION_INFO
    {
        public string errCode;	// 错误码
        public string errMessage;  // 错误码描述

        /// <summary>
        /// The template is upper-cased before substitution, so the placeholders ERRCODE and ERRMSG
        /// match and the literal text also comes out upper case: "code=errcode" with errCode "5"
        /// gives "CODE=5". An empty template falls back to "ERRCODE:ERRMSG!" after upper-casing; a
        /// null template throws on Length.
        /// </summary>
        public string ToString(string FormatStyle)
        {
            string StrTemp = FormatStyle;

            if (StrTemp.Length == 0)
            {
                StrTemp = "errcode:errmsg!";
            }

            StrTemp = StrTemp.ToUpper();

            StrTemp = StrTemp.Replace("ERRCODE", errCode).Replace("ERRMSG", errMessage);

            return StrTemp;
        }

    }
    //用户属性
    public struct USER_INFO
    {
        public uint dwID;
        public uint dwGroupID;                          // 用户所在组ID
        /// <summary>
        /// Marshalled inline as exactly 8 bytes, so this array must have length 8 when the struct
        /// crosses to native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] passWord;                         // 用户密码
        public uint dwRightNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public uint[] rights;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] memo;
        public uint dwReusable;                         // 重用标志：0表示不可重用，1表示可重用

        /// <summary>
        /// The argument is never read; the constructor zeroes the counters and allocates every
        /// array to its SizeConst length.
        /// </summary>
        public USER_INFO(String st)
        {
            dwID = 0;
            dwGroupID = 0;
            dwRightNum = 0;
            dwReusable = 0;
            name = new byte[8];
            passWord = new byte[8];
            rights = new uint[100];
            memo = new byte[32];
        }
    }

    //组属性
    public struct USER_GROUP_INFO
    {
        public uint dwID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] name;			 // 组名称
        public uint dwRightNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public uint[] rights;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] memo;		 // 备注信息

        /// <summary>
        /// Same pattern: the unused argument only enables a constructor that sizes the arrays.
        /// </summary>
        public USER_GROUP_INFO(String strP)
        {
            dwID = 0;
            name = new byte[8];
            dwRightNum = 0;
            rights = new uint[100];
            memo = new byte[32];
        }
    }

    /// <summary>
    /// Field order and types define the native layout, so members must not be reordered or retyped.
    /// </summary>
    public struct DHDEV_SYSTEM_ATTR_CFG
    {
        public uint dwSize;
        public DH_VERSION_INFO stVersion;
        public DH_DSP_ENCODECAP stDspEncodeCap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
        public byte[] szDevSerialNo;
        public byte byDevType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] szDevType;
        public byte byVideoCaptureNum;
        public byte byAudioCaptureNum;
        public byte byTalkInChanNum;
        public byte byTalkOutChanNum;
        public byte byDecodeChanNum;
        public byte byAlarmInNum;
        public byte byAlarmOutNum;
        public byte byNetIONum;
        public byte byUsbIONum;
        public byte byIdeIONum;
        public byte byComIONum;
        public byte byLPTIONum;
        public byte byVgaIONum;
        public byte byIdeControlNum;
        public byte byIdeControlType;
        public byte byCapability;
        public byte byMatrixOutNum;
        public byte byOverWrite;
        public byte byRecordLen;
        public byte byStartChanNo;
        public UInt16 wDevNo;
        public byte byVideoStandard;
        public byte byDateFormat;
        public byte byDateSprtr;
        public byte byTimeFmt;
        public byte byReserved;

        /// <summary>
        /// Each of the 48 bytes is appended as its decimal value with no separator, zeros included:
        /// bytes 49, 50, 0 give "49500". A struct whose array was never allocated throws here.
        /// </summary>
        public String DevSerialNo()
        {
            String str = "";
            foreach (byte temp in szDevSerialNo)
            {
                str += temp.ToString("D");
            }
            return str;
        }

        public String DevType()
        {
            String strDevType = "";
            // Converting through text just yields the byte's value. Codes 0 to 14 map to names,
            // with 5 and 6 sharing one; any other code returns an empty string.
            switch (int.Parse(byDevType.ToString()))
            {
                case 14:
                    strDevType = "DDNS服务器";
                    break;
                case 10:
                    strDevType = "MPEG4视豪录像机";
                    break;
                case 9:
                    strDevType = "MPEG4视通录像机";
                    break;
                case 4:
                    strDevType = "MPEG1二路录像机";
                    break;
                case 5:
                    strDevType = "MPEG4八路录像机";
                    break;
                case 7:
                    strDevType = "MPEG4十六录像机";
                    break;
                case 6:
                    strDevType = "MPEG4八路录像机";
                    break;
                case 11:
                    strDevType = "MPEG4视通二代增强型录像机";
                    break;
                case 12:
                    strDevType = "MPEG4网络视频服务器II代";
                    break;
                case 8:
                    strDevType = "MPEG4视新十六路录像机";
                    break;
                case 2:
                    strDevType = "非实时";
                    break;
                case 1:
                    strDevType = "非实时MACE";
                    break;
                case 13:
                    strDevType = "新标准配置协议";
                    break;
                case 3:
                    strDevType = "网络视频服务器";
                    break;
                case 0:
                    strDevType = "无";
                    break;
                default:
                    break;
            }
            return strDevType;
        }
    }
}
