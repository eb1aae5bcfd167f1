using System.Runtime.Serialization.Json;

namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
	/// 车牌登记基础信息
	/// </summary>
	public class CarCertBaseinfo
    {
        /// <summary>
        /// 1政府机关工作人员、2其他
        /// </summary>
        public string applicantiontype { set; get; }

        /// <summary>
        /// 当applicantiontype 为1时必填，其他时非必填
        /// </summary>
        public string applicantionname { set; get; }

        /// <summary>
        /// 当applicantiontype 为1时必填，其他时非必填
        /// </summary>
        public string applicantiondept { set; get; }

        /// <summary>
        /// 当applicantiontype 为1时必填，其他时非必填
        /// </summary>
        public string job { set; get; }

        /// <summary>
        /// 当applicantiontype 为1时必填，其他时非必填
        /// </summary>
        public string mobile { set; get; }

        /// <summary>
        /// 不必填
        /// </summary>
        public string informant { set; get; }

        /// <summary>
        /// YYYY-MM-DD 两位月两位日,必填
        /// </summary>
        public string createdate { set; get; }

        /// <summary>
        /// 不必填
        /// </summary>
        public string remark { set; get; }

    }

}
