/*
 * Holds the data-contract payload that describes one entrance or exit of the car park. Its
 * constructor fills the park code and coordinates from SzZhtcConfig and sets status to 1. The
 * caller then fills in the code, name and type.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 出入口信息接口-请求对象 
	/// </summary>
	[DataContract]
	public class SzZhtcEntranceExitInfoRequest
	{
		private string _entranceExitCode;
		private string _name;
		private string _parkCode;
		/// <summary>
		/// Marked EmitDefaultValue=false, so a null road name is left out of the output, while
		/// every other member is written even at its default.
		/// </summary>
		private string _roadName;
		/// <summary>
		/// With no EmitDefaultValue=false, a type left at 0 is still written out as 0.
		/// </summary>
		private int _type;
		private double _longitude;
		private double _latitude;
		private int _status;
		private string _field1;

		/// <summary>
		/// 出入口编码
		/// </summary>
		[DataMember(Name = "entranceExitCode")]
		public string EntranceExitCode
		{
			get { return _entranceExitCode; }
			set { _entranceExitCode = value; }
		}
		/// <summary>
		/// 出入口名称
		/// </summary>
		[DataMember(Name = "name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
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
		/// 出入口所在道路名称
		/// </summary>
		[DataMember(Name = "roadName", EmitDefaultValue = false, IsRequired = false)]
		public string RoadName
		{
			get { return _roadName; }
			set { _roadName = value; }
		}
		/// <summary>
		/// 出入口类型
		/// </summary>
		[DataMember(Name = "type")]
		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// 出入口经度
		/// </summary>
		[DataMember(Name = "longitude")]
		public double Longitude
		{
			get { return _longitude; }
			set { _longitude = value; }
		}
		/// <summary>
		/// 出入口纬度
		/// </summary>
		[DataMember(Name = "latitude")]
		public double Latitude
		{
			get { return _latitude; }
			set { _latitude = value; }
		}
		/// <summary>
		/// 出入口状态
		/// </summary>
		[DataMember(Name = "status")]
		public int Status
		{
			get { return _status; }
			set { _status = value; }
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

        public SzZhtcEntranceExitInfoRequest()
        {
            // Config values are copied when the object is created, so each instance keeps the
            // values in force at that moment.
            ParkCode = SzZhtcConfig.ParkCode;
            Longitude = SzZhtcConfig.Longitude;
            Latitude = SzZhtcConfig.Latitude;
            // Status defaults to 1 unless the caller overrides it.
            Status = 1;
        }
    }
}
