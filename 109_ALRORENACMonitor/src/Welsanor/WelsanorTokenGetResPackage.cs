// Written for the build: the answer to the partner's token request that WelsanorElevTokenProcess sends (held nowhere in the tree).
using System.Collections.Generic;
using tordenia.os.Util;

namespace ALROREN.AC.Services.Packages.Welsanor
{
    /// <summary>
    /// 获取Token的应答报文: 4BYTE版本 + 4BYTE指令 + 16BYTE Token.
    /// </summary>
    public class WelsanorTokenGetResPackage : WelsanorServerResPackage
    {
        public string Token { get; set; }

        public WelsanorTokenGetResPackage(int version, int commandID, string token)
        {
            Version = version;
            CommandID = commandID;
            Token = token;
        }

        public override string GetPackageName()
        {
            return "获取Token的应答报文";
        }

        public override byte[] Pack()
        {
            List<byte> ret = new List<byte>();
            ret.AddRange(ExternalBitConverter.GetBytes(Version));
            ret.AddRange(ExternalBitConverter.GetBytes(CommandID));
            ret.AddRange(ExternalBitConverter.GetBytes(Token, 16, 16));
            Data = ret.ToArray();
            Length = Data.Length;
            return Data;
        }
    }
}
