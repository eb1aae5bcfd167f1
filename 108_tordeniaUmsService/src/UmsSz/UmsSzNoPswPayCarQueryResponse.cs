/*
 * Response to the car exit-status query 40802: adds an integer Status and an exit time, which is
 * exchanged under the member name ExitTime rather than OutTime.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
	/// 停车场车辆出场状态查询接口返回包
    /// 支持多次出场
	/// </summary>
    [DataContract]
	public class UmsSzNoPswPayCarQueryResponse : UmsSzNoPswPayResponseBase
    {
        public const string TRANS_ID = "40802";

        /// <summary>
        /// 车辆出场状态
        /// </summary>
		[DataMember(Name = "Status")]
		public int Status { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
		[DataMember(Name = "ExitTime")]
		public string OutTime { get; set; }
    }
}
