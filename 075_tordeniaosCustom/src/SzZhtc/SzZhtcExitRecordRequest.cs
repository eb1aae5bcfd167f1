/*
 * Builds the data-contract payload for a vehicle leaving the car park. From maps a
 * HstParkLeaveModel onto a new request whose constructor already holds the configured park code.
 * Members marked EmitDefaultValue=false are dropped from the output when they are left at 0 or
 * null.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 车辆离场信息-请求对象
	/// </summary>
	[DataContract]
	public class SzZhtcExitRecordRequest
	{
		private string _id;
		/// <summary>
		/// Colour, model and plate colour are ints marked EmitDefaultValue=false, so a value of 0
		/// is omitted; From never sets CarColor, so it is never written.
		/// </summary>
		private int _carColor;
		private int _carModel;
		private string _plateNo;
		/// <summary>
		/// If GetPlateColor returns 0, this member is omitted as well.
		/// </summary>
		private int _plateColor;
		private string _parkCode;
		private string _exitCode;
		private string _exitName;
		private string _leaveTime;
		/// <summary>
		/// The default for this string is null; because From sets it to "", the output contains an
		/// empty bookCode rather than leaving it out.
		/// </summary>
		private string _bookCode;
		private string _exitCarPhotoId;
		private string _field1;

		/// <summary>
		/// 离场记录ID
		/// </summary>
		[DataMember(Name = "id")]
		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// 车身颜色
		/// </summary>
		[DataMember(Name = "carColor", EmitDefaultValue = false, IsRequired = false)]
		public int CarColor
		{
			get { return _carColor; }
			set { _carColor = value; }
		}
		/// <summary>
		/// 车辆型号
		/// </summary>
		[DataMember(Name = "carModel", EmitDefaultValue = false, IsRequired = false)]
		public int CarModel
		{
			get { return _carModel; }
			set { _carModel = value; }
		}
		/// <summary>
		/// 车牌号
		/// </summary>
		[DataMember(Name = "plateNo")]
		public string PlateNo
		{
			get { return _plateNo; }
			set { _plateNo = value; }
		}
		/// <summary>
		/// 车牌颜色
		/// </summary>
		[DataMember(Name = "plateColor", EmitDefaultValue = false, IsRequired = false)]
		public int PlateColor
		{
			get { return _plateColor; }
			set { _plateColor = value; }
		}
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
		/// 出口编码
		/// </summary>
		[DataMember(Name = "exitCode")]
		public string ExitCode
		{
			get { return _exitCode; }
			set { _exitCode = value; }
		}
		/// <summary>
		/// 出口名称
		/// </summary>
		[DataMember(Name = "exitName", EmitDefaultValue = false, IsRequired = false)]
		public string ExitName
		{
			get { return _exitName; }
			set { _exitName = value; }
		}
		/// <summary>
		/// 离场时间
		/// </summary>
		[DataMember(Name = "leaveTime")]
		public string LeaveTime
		{
			get { return _leaveTime; }
			set { _leaveTime = value; }
		}
		/// <summary>
		/// 预约到访编码
		/// </summary>
		[DataMember(Name = "bookCode", EmitDefaultValue = false, IsRequired = false)]
		public string BookCode
		{
			get { return _bookCode; }
			set { _bookCode = value; }
		}
		/// <summary>
		/// 离场车辆图片
		/// </summary>
		[DataMember(Name = "exitCarPhotoId")]
		public string ExitCarPhotoId
		{
			get { return _exitCarPhotoId; }
			set { _exitCarPhotoId = value; }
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

		/// <summary>
		/// Model转下发信息
		/// </summary>
		public SzZhtcExitRecordRequest From(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
		{
			// This instance method ignores the object it is called on and returns a new one; a
			// null model or an empty HZuId yields null.
			if (model == null || String.IsNullOrEmpty(model.HZuId)) return null;

			// The new object gets ParkCode from its constructor. CarModel is fixed at 2. ActTime
			// is parsed by DateUtil.FromLongText and formatted back by DateUtil.Format. ExitName,
			// ExitCarPhotoId and Field1 are left null.
			return new SzZhtcExitRecordRequest()
			{
				Id = model.HZuId,
				PlateNo = model.CarNumber,
				PlateColor = SzZhtcUtil.GetPlateColor(model.PlateColor),
				CarModel = 2,
				LeaveTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
				ExitCode = model.ControllerNo,
				BookCode = ""
			};
		}

        public SzZhtcExitRecordRequest()
        {
            ParkCode = SzZhtcConfig.ParkCode;
        }
    }
}
