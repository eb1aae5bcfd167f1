/*
 * A login request that carries the park station number and an MD5 digest of that number joined
 * with the password. Create fills the head with a new sequence number, the success status flag and
 * this type's command ID, and takes the station number and password from configuration. SetBody
 * reads back only the station number, so a parsed package never holds a password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;

namespace tordenia.os.Communicator.Packages
{
    // 车位机登陆时发送的报文，一般不需要车位机程序实现。
    public class LoginReqPackage : ClientReqPackage
    {
        public const int PACKAGE_TYPE = 0x1001;

        /// <summary>
        /// 停车场编号
        /// </summary>
        private string _parkStationNo;
        public string ParkStationNo
        {
            get { return _parkStationNo; }
            set { _parkStationNo = value; }
        }

        /// <summary>
        /// 停车场登录密码
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public override string GetPackageName()
        {
            return "登录上线请求";
        }
        /// <summary>
        /// The station number bytes come first, followed by the digest of the station number joined
        /// directly to the password with no separator; the plain password itself is never written.
        /// </summary>
        protected override byte[] PackBody()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(ExternalBitConverter.GetBytes(ParkStationNo));
            bytes.AddRange(SecurityUtil.MD5Encrypt(ParkStationNo + Password));
            return bytes.ToArray();
        }

        /// <summary>
        /// Only the first 7 body bytes are read as the station number, and any digest bytes after
        /// them are ignored.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            ParkStationNo = ExternalBitConverter.ToString(body, 0, 7);
        }

        public static Package Create()
        {
            return new LoginReqPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                Status = ServerConfig.PackageConfig.SuccessFlag,
                CommandID = PACKAGE_TYPE,
                ParkStationNo = Config.ParkID,
                Password = PackageUtil.GetLoginPassword()
            };
        }

        public override string ToXml()
        {
            string output = string.Empty;
            output += string.Format("{0}: \r\n", "Head");
            output += string.Format("{0} = {1}\r\n", "Version", Version);
            output += string.Format("{0} = {1}\r\n", "Length", Length);
            output += string.Format("{0} = {1}\r\n", "Status", Status);
            output += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            output += string.Format("{0}: \r\n", "Body");
            output += string.Format("{0} = {1}\r\n", "ParkStationNo", ParkStationNo);
            // The password is masked in this text output.
            output += string.Format("{0} = {1}\r\n", "Password", "******");
            return output;
        }
    }
}
