/*
 * Holds the payload of the stall-count upload for the configured car park. The constructor fills
 * the park code from SzZhtcConfig; the caller sets the counts. No member sets
 * EmitDefaultValue=false, so counts left at 0 are still written out as 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 泊位信息数据接口-请求对象
	/// </summary>
	[DataContract]
	public class SzZhtcParkSpaceInfoRequest
	{
		private string _parkCode;
		/// <summary>
		/// The counts are plain ints with no range or consistency checks; for example, nothing ties
		/// used plus unused to the total number of stalls.
		/// </summary>
		private int _usedStalls;
		private int _unusedStalls;
		private int _reservedStalls;
		private int _unusedReservableStalls;
		/// <summary>
		/// The JSON keys "usedCharingStalls" and "unusedCharingStalls" are spelled exactly as
		/// written here, so changing the Name text would change the output.
		/// </summary>
		private int _usedCharingStalls;
		private int _unusedCharingStalls;
		/// <summary>
		/// Field1 is written even when it is null.
		/// </summary>
		private string _field1;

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
		/// 已使用车位数
		/// </summary>
		[DataMember(Name = "usedStalls")]
		public int UsedStalls
		{
			get { return _usedStalls; }
			set { _usedStalls = value; }
		}
		/// <summary>
		/// 未使用车位数
		/// </summary>
		[DataMember(Name = "unusedStalls")]
		public int UnusedStalls
		{
			get { return _unusedStalls; }
			set { _unusedStalls = value; }
		}
		/// <summary>
		/// 已预订车位数
		/// </summary>
		[DataMember(Name = "reservedStalls")]
		public int ReservedStalls
		{
			get { return _reservedStalls; }
			set { _reservedStalls = value; }
		}
		/// <summary>
		/// 未预订可预订泊位数
		/// </summary>
		[DataMember(Name = "unusedReservableStalls")]
		public int UnusedReservableStalls
		{
			get { return _unusedReservableStalls; }
			set { _unusedReservableStalls = value; }
		}
		/// <summary>
		/// 已用充电车位数
		/// </summary>
		[DataMember(Name = "usedCharingStalls")]
		public int UsedCharingStalls
		{
			get { return _usedCharingStalls; }
			set { _usedCharingStalls = value; }
		}
		/// <summary>
		/// 未用充电车位数
		/// </summary>
		[DataMember(Name = "unusedCharingStalls")]
		public int UnusedCharingStalls
		{
			get { return _unusedCharingStalls; }
			set { _unusedCharingStalls = value; }
		}
		/// <summary>
		/// 备用字段
		/// </summary>
		[DataMember(Name = "field1")]
		public string Field1
		{
			get { return _field1; }
			set { _field1 = value; }
		}

        public SzZhtcParkSpaceInfoRequest()
        {
            // Only ParkCode is preset; every count starts at 0 until the caller sets it.
            ParkCode = SzZhtcConfig.ParkCode;
        }
    }
}
