/*
 * Close-auto-pay request for the parking service: UmsParkingPostRequest2 extended with a data
 * member whose only field is the plate number, serialized as plateNumber.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
	[Serializable]
	[DataContract]
	public class UmsParkingCloseAutoPayRequest : UmsParkingPostRequest2
	{
		[DataMember(Name = "data")]
		public UmsParkingCloseAutoPayRequestData Data { get; set; }
	}

	/// <summary>
	/// 云闪付 - 停车 - 取消关闭免密支付 - 请求数据
	/// </summary>
	[Serializable]
	[DataContract]
	public class UmsParkingCloseAutoPayRequestData
	{
		[DataMember(Name = "plateNumber")]
		public string PlateNumber { get; set; }
	}
}
