/*
 * Holds the common terminal fields that are sent as commRequest inside sync request packets:
 * platform id, terminal serial number, SIM and PSAM card numbers, and system and application
 * versions. Each property maps to a lowercase key through DataMember, and ToXml lists the values
 * as labelled text lines that an enclosing request can embed in its own text.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync
{
    [Serializable]
    [DataContract]
    public class PackageHeadCommRequest
    {

        /// <summary>
        /// 平台编号
        /// </summary>
         private string clientId;

        /// <summary>
        /// 平台编号
        /// </summary>
        [DataMember(Name = "clientId")]
         public string ClientId
         {
             // Only ClientId gets a value during construction; the other five fields stay null
             // until a caller sets them.
             get { return clientId; }
             set { clientId = value; }
         }

        /// <summary>
        /// 终端序列号
        /// </summary>
         private string tsn;

        /// <summary>
        /// 终端序列号
        /// </summary>
        [DataMember(Name = "tsn")]
         public string Tsn
         {
             get { return tsn; }
             set { tsn = value; }
         }

        /// <summary>
        /// SIM卡号
        /// </summary>
        private string sim;

        /// <summary>
        /// SIM卡号
        /// </summary>
        [DataMember(Name = "sim")]
        public string Sim
        {
            get { return sim; }
            set { sim = value; }
        }

        /// <summary>
        /// PSAM卡号
        /// </summary>
        private string psam;

        /// <summary>
        /// PSAM卡号
        /// </summary>
        [DataMember(Name = "psam")]
        public string Psam
        {
            get { return psam; }
            set { psam = value; }
        }

        /// <summary>
        /// 系统版本号
        /// </summary>
        private string sysVer;

        /// <summary>
        /// 系统版本号
        /// </summary>
        [DataMember(Name = "sysVer")]
        public string SysVer
        {
            get { return sysVer; }
            set { sysVer = value; }
        }

        /// <summary>
        /// 应用版本号
        /// </summary>
        private string appVer;

        /// <summary>
        /// 应用版本号
        /// </summary>
        [DataMember(Name = "appVer")]
        public string AppVer
        {
            get { return appVer; }
            set { appVer = value; }
        }


		public PackageHeadCommRequest()
		{			
            // ParkID is read once, when the object is created, so a later change to that setting
            // does not reach instances that already exist.
            ClientId = Util.Config.ParkID;			
		}	



        /// <summary>
        /// 转换成XML文本
        /// </summary>
        /// <returns></returns>
        public virtual string ToXml()
        {
            // Every line, including the last, ends in a line break, which the parking-spot model's
            // ToXml depends on because it appends this text without adding one.
            string result = string.Empty;

            result += String.Format("{0}: \r\n", "Body");
            result += String.Format("{0} = {1}\r\n", "客户编号", this.ClientId);
            result += String.Format("{0} = {1}\r\n", "终端序列号", this.Tsn);
            result += String.Format("{0} = {1}\r\n", "SIM卡号", this.Sim);
            result += String.Format("{0} = {1}\r\n", "PSAM卡号", this.Psam);
            result += String.Format("{0} = {1}\r\n", "系统版本号", this.SysVer);
            result += String.Format("{0} = {1}\r\n", "应用版本号", this.AppVer);

            return result;
        }
    }
}
