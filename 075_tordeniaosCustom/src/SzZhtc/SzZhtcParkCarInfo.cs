/*
 * Holds reconciliation data, the park code plus the plates of the cars inside. The park code is
 * taken from SzZhtcConfig when the object is created.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 对账结果数据
	/// </summary>
	[DataContract]
	public class SzZhtcParkCarInfo
	{
		private string _parkCode;
		/// <summary>
		/// All plates are carried in this single string, not in a collection, so the caller must
		/// join them in the format the platform expects.
		/// </summary>
		private string _plateNoList;

		/// <summary>
		/// 停车场编码
		/// </summary>
		[DataMember(Name = "parkCode")]
		public string ParkCode
		{
			get { return _parkCode; }
			set { _parkCode = value; }
		}
		/// <summary>
		/// 停车场内车辆的车牌信息
		/// </summary>
		[DataMember(Name = "plateNoList")]
		public string PlateNoList
		{
			get { return _plateNoList; }
			set { _plateNoList = value; }
		}

        public SzZhtcParkCarInfo()
        {
            ParkCode = SzZhtcConfig.ParkCode;
        }
    }
}
