/*
 * Describes one parking lot as a data contract, with each property mapped to a fixed snake_case
 * key by its DataMember name. The parameterless constructor sets two defaults and leaves Price
 * null. The other constructor fills the identity, location, opening hours and total spaces, and
 * wraps a free-text price rule in a newly built Price. Every int status, type and flag field that
 * neither constructor sets keeps 0.
 */
namespace tordenia.os.Custom.Baidu
{
	[System.Runtime.Serialization.DataContract()]
	public class BaiduParkingLotInfo
	{
		/// <summary>
		/// Sets the lot to open all day and EnableReserve to 1; every other field keeps its type
		/// default (null, 0 or 0m), including Price.
		/// </summary>
		public BaiduParkingLotInfo() {
			OpenTime = "00:00~24:00";
			EnableReserve = 1;
		}

		/// <summary>
		/// Does not chain to the parameterless constructor, so here EnableReserve stays 0 and
		/// OpenTime is exactly the openTime argument, null included; Status, ParkType, IsExternal
		/// and the other flags also stay 0.
		/// </summary>
		public BaiduParkingLotInfo(string parkId, string parkName, string city, string address, decimal lng, decimal lat, int coordsSys, string openTime, int carplotTotal, string priceRule) {
			ParkID = parkId;
			ParkName = parkName;
			City = city;
			Address = address;
			Lng = lng;
			Lat = lat;
			CoordsSys = coordsSys;
			OpenTime = openTime;
			CarPlotTotal = carplotTotal;

			// Price and Price.Full are created here only so priceRule has somewhere to live: the
			// rule text ends up as Price.Full.Other.
			Price = new BaiduParkingPrice();
			Price.Full = new BaiduParkingPriceItem();
			Price.Full.Other = priceRule;
		}

		/// <summary>
		/// Backing fields and the auto-properties further down serialize alike; only the DataMember
		/// names decide the keys, so renaming a property is safe but changing a Name changes the
		/// output.
		/// </summary>
		private string _parkId;

		/// <summary>
		/// 停车场ID
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "park_id")]
		public string ParkID
		{
			get { return _parkId; }
			set { _parkId = value; }
		}


		private string _parkname;

		/// <summary>
		/// 停车场名称
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "park_name")]
		public string ParkName
		{
			get { return _parkname; }
			set { _parkname = value; }
		}

		private string _city;
		/// <summary>
		/// 所属城市
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "city")]
		public string City
		{
			get { return _city; }
			set { _city = value; }
		}


		private string _address;

		/// <summary>
		/// 所属地址
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "address")]
		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		private decimal _lng;
		/// <summary>
		/// 经度
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "lng")]
		public decimal Lng
		{
			get { return _lng; }
			set { _lng = value; }
		}

		private decimal _lat;
		/// <summary>
		/// 纬度
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "lat")]
		public decimal Lat
		{
			get { return _lat; }
			set { _lat = value; }
		}

		/// <summary>
		/// Passed through as a bare int code; nothing here checks or converts it, and Lng and Lat
		/// are stored in whatever system this code names.
		/// </summary>
		private int _coordsSys;

		/// <summary>
		/// 坐标系类型
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "coords_sys")]
		public int CoordsSys
		{
			get { return _coordsSys; }
			set { _coordsSys = value; }
		}

		private string _openTime;
		/// <summary>
		/// 运营时间
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "open_time")]
		public string OpenTime
		{
			get { return _openTime; }
			set { _openTime = value; }
		}


		private int _status;
		/// <summary>
		///停车场状态
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "status")]
		public int Status
		{
			get { return _status; }
			set { _status = value; }
		}

		private int _parkType;

		/// <summary>
		/// 停车场类型
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "park_type")]
		public int ParkType
		{
			get { return _parkType; }
			set { _parkType = value; }
		}

		private int _carplotTotal;

		/// <summary>
		/// 车位总数
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "carplot_total")]
		public int CarPlotTotal
		{
			get { return _carplotTotal; }
			set { _carplotTotal = value; }
		}

		private string _attributeTag;

		/// <summary>
		/// 停车场属性
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "attribute_tag")]
		public string AttributeTag
		{
			get { return _attributeTag; }
			set { _attributeTag = value; }
		}


		/// <summary>
		/// 是否对外开放
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "is_external")]
		public int IsExternal
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the other members this one has no summary; it holds the whole pricing object
		/// under "price" and is null when the parameterless constructor was used and nothing was
		/// assigned.
		/// </summary>
		private BaiduParkingPrice _price;

		[System.Runtime.Serialization.DataMember(Name = "price")]
		public BaiduParkingPrice Price
		{
			get { return _price; }
			set { _price = value; }
		}


		/// <summary>
		/// 可预约车位数
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "carplot_reservable_total")]
		public int CarPlotReservableTotal
		{
			get;
			set;
		}

		/// <summary>
		/// 是否支持预约服务
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_reserve")]
		public int EnableReserve
		{
			// Only the parameterless constructor gives this the value 1; the other Enable flags,
			// like all ints here, start at 0 and are written as numbers, not booleans.
			get;
			set;
		}
		/// <summary>
		/// 是否支持在线支付
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_online_pay")]
		public int EnableOnlinePay
		{
			get;
			set;
		}
		/// <summary>
		/// 是否支持无感支付
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_auto_record")]
		public int EnableAutoRecord
		{
			get;
			set;
		}
		/// <summary>
		/// 是否支持代客泊车服务
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_trans_service")]
		public int EnableTransService
		{
			get;
			set;
		}
		/// <summary>
		/// 是否支持远期预约，提前N天
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_long_reserve")]
		public int EnableLongReserve
		{
			get;
			set;
		}
		/// <summary>
		/// 可预约停车场是否支持退款
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_refund")]
		public int EnableRefund
		{
			get;
			set;
		}
		/// <summary>
		/// 出场免密支付
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_auto_settle")]
		public int EnableAutoSettle
		{
			get;
			set;
		}
		/// <summary>
		/// 是否支持特定预约服务
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "enable_specific_reserve")]
		public int EnableSpecificReserve
		{
			get;
			set;
		}
		/// <summary>
		/// 特定预约服务,时长单位，为分钟
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "reserve_time_unit")]
		public int ReserveTimeUnit
		{
			// Meant to be read with ReservePrice: by the comments, 30 here and 500 there would
			// mean 500 fen for each 30-minute unit.
			get;
			set;
		}
		/// <summary>
		/// 特定预约服务，时长单价，按单位收费,单位为分
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "reserve_price")]
		public int ReservePrice
		{
			get;
			set;
		}
	}
}
