/*
 * Login request packet that a subsystem sends to come online. The sender builds it with Create,
 * and PackBody writes the ParkID followed by the MD5 of ParkID joined to the password, keeping
 * that hash's base64 as Sign. The receiver's SetBody reads back ParkID and Sign, and
 * VerifyPassword recomputes the hash with a candidate password to compare. The password itself
 * never goes into the body.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 子系统登录上线请求包
    /// </summary>
    public class CatLoginReqPackage : ClientReqPackage
    {
        /// <summary>
        /// Command ID for this packet type, which Create copies into CommandID.
        /// </summary>
        public const int PACKAGE_TYPE = 0x1001;

        private int _ParkID;
        /// <summary>
        /// 登录子系统编号
        /// </summary>
        public int ParkID
        {
            get { return _ParkID; }
            set { _ParkID = value; }
        }

        private string _Password;
        /// <summary>
        /// 密码 - 校验码
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private string _Sign;
        /// <summary>
        /// 对 ParkID+Pwd 进行 MD5 加密，防止密码被截获
        /// </summary>
        public string Sign
        {
            get
            {
                return _Sign;
            }

            // Sign is set only by PackBody or SetBody, so it stays null on a newly created packet
            // until one of them runs.
            private set
            {
                _Sign = value;
            }
        }

        #region 获取包描述

        /// <summary>
        /// 获取包描述
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "登录上线请求";
        }

        #endregion 获取包描述

        #region 内部实现

        /// <summary>
        /// 装配数据包
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            List<byte> bodyList = new List<byte>();

            // Body layout is the ParkID in the first 4 bytes through ExternalBitConverter,
            // followed by the raw MD5 bytes. SetBody depends on this exact layout.
            bodyList.AddRange(ExternalBitConverter.GetBytes(ParkID));

            // ParkID + Password is string concatenation: ParkID 12 with password "abc" hashes the
            // text "12abc".
            byte[] md5 = SecurityUtil.MD5Encrypt(ParkID + Password);
            // Packing also records Sign, so the sender's Sign matches the value the receiver
            // decodes from the same bytes.
            Sign = Convert.ToBase64String(md5);

            bodyList.AddRange(md5);

            return bodyList.ToArray();
        }

        /// <summary>
        /// 转换数据包
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            ParkID = ExternalBitConverter.ToInt32(body, 0);
            // Everything after the first 4 bytes is taken as the signature, and a body shorter
            // than 4 bytes makes these reads throw.
            Sign = Convert.ToBase64String(body, 4, body.Length - 4);
        }

        #endregion 内部实现

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool VerifyPassword(string password)
        {
            // Uses the same ParkID-plus-password concatenation as PackBody, so the check passes
            // only with the password the sender packed.
            return SecurityUtil.VerifyMD5Encrypt((ParkID + password), Sign);
        }

        #region 静态方法

        public static Package Create()
        {
            // Takes ParkID from Config, where int.Parse throws if it is not numeric, and uses the
            // system.appSecret setting as the password.
            return Create(int.Parse(Config.ParkID), Config.Get("system.appSecret"));
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="parkID"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static Package Create(int parkID, string password)
        {
            // Each packet gets a fresh sequence number as its Version, and Status is set to the
            // configured success flag.
            return new CatLoginReqPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                Status = ServerConfig.PackageConfig.SuccessFlag,
                CommandID = PACKAGE_TYPE,
                ParkID = parkID,
                Password = password
            };
        }

        #endregion 静态方法

        #region 显示
        /// <summary>
        /// 转换成 Xml 数据
        /// </summary>
        /// <returns>包字符串</returns>
        public override string ToXml()
        {
            string str = string.Empty;

            str += string.Format("{0}: \r\n", "Head");
            str += string.Format("{0} = {1}\r\n", "Version", this.Version);
            str += string.Format("{0} = {1}\r\n", "Length", this.Length);
            str += string.Format("{0} = {1}\r\n", "Status", this.Status);
            str += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            str += string.Format("{0}: \r\n", "Body");
            str += string.Format("{0} = {1}\r\n", "ParkID", this.ParkID);
            // The password is masked, so this text dump never shows it.
            str += string.Format("{0} = {1}", "Password", "******");

            return str;
        }
        #endregion
    }
}
