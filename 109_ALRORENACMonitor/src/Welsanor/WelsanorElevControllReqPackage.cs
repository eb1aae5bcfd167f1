// Written for the build: the partner's call-lift / floor-grant request that WelsanorPackageParser builds (held nowhere in the tree).
using System.Collections.Generic;
using tordenia.os.Util;

namespace ALROREN.AC.Services.Packages.Welsanor
{
    /// <summary>
    /// 呼梯 & 授权协议的请求报文: 4BYTE版本 + 16BYTE Token + 4BYTE指令 + 4BYTE楼层 + 4BYTE参数.
    /// </summary>
    public class WelsanorElevControllReqPackage : WelsanorClientReqPackage
    {
        /// <summary>楼层 (first parameter)</summary>
        public int Floor { get; set; }

        /// <summary>second parameter</summary>
        public int Param2 { get; set; }

        public WelsanorElevControllReqPackage(int version, string token, int commandID, int floor, int param2)
        {
            Version = version;
            Token = token;
            CommandID = commandID;
            Floor = floor;
            Param2 = param2;
        }

        public override string GetPackageName()
        {
            return "呼梯 & 授权协议的请求报文";
        }

        public override byte[] Pack()
        {
            List<byte> ret = new List<byte>();
            ret.AddRange(ExternalBitConverter.GetBytes(Version));
            ret.AddRange(ExternalBitConverter.GetBytes(Token, 16, 16));
            ret.AddRange(ExternalBitConverter.GetBytes(CommandID));
            ret.AddRange(ExternalBitConverter.GetBytes(Floor));
            ret.AddRange(ExternalBitConverter.GetBytes(Param2));
            Data = ret.ToArray();
            Length = Data.Length;
            return Data;
        }
    }
}
