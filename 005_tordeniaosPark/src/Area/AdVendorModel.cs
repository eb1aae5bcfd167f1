/*
 * WCF data contract for one area's vendor settings: credentials, region codes, park identity, and
 * create and update audit fields. Every member is marked optional, so a message that omits one
 * leaves that field at its default: 0 for numbers, null for strings and DateTime.MinValue for the
 * two dates.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
	[DataContract]
    public class AdVendorModel : ResultData
	{
		#region Model

	    private int areaID = 0;
	    private int vendor = 0;
	    private string appID = null;
	    /// <summary>
	    /// Secret is an ordinary DataMember, so it is serialized with every copy of the model that
	    /// crosses the service boundary.
	    /// </summary>
	    private string secret = null;
	    private string provinceID = null;
	    private string cityID = null;
	    private string districtID = null;
	    private string parkAddress = null;
	    private string parkID = null;
	    private int createOperID = 0;
	    private System.DateTime createDate;
	    private int updateOperID = 0;
	    private System.DateTime updateDate;
	    private string parkName = null;

		[DataMember(IsRequired=false)]
        public int AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }

		[DataMember(IsRequired=false)]
		public int Vendor
		{
			get { return vendor; }
			set { vendor = value; }
		}

		[DataMember(IsRequired=false)]
		public string AppID
		{
			get { return appID; }
			set { appID = value; }
		}

		[DataMember(IsRequired=false)]
		public string Secret
		{
			get { return secret; }
			set { secret = value; }
		}

		[DataMember(IsRequired=false)]
		public string ProvinceID
		{
			get { return provinceID; }
			set { provinceID = value; }
		}

		[DataMember(IsRequired=false)]
		public string CityID
		{
			get { return cityID; }
			set { cityID = value; }
		}

		[DataMember(IsRequired=false)]
		public string DistrictID
		{
			get { return districtID; }
			set { districtID = value; }
		}

		[DataMember(IsRequired=false)]
		public string ParkAddress
		{
			get { return parkAddress; }
			set { parkAddress = value; }
		}

		[DataMember(IsRequired=false)]
		public string ParkID
		{
			get { return parkID; }
			set { parkID = value; }
		}

		[DataMember(IsRequired=false)]
		public int CreateOperID
		{
			get { return createOperID; }
			set { createOperID = value; }
		}

		[DataMember(IsRequired=false)]
		public System.DateTime CreateDate
		{
			get { return createDate; }
			set { createDate = value; }
		}

		[DataMember(IsRequired=false)]
		public int UpdateOperID
		{
			get { return updateOperID; }
			set { updateOperID = value; }
		}

		[DataMember(IsRequired=false)]
		public System.DateTime UpdateDate
		{
			get { return updateDate; }
			set { updateDate = value; }
		}

		[DataMember(IsRequired=false)]
		public string ParkName
		{
			get { return parkName; }
			set { parkName = value; }
		}
		#endregion Model
		/// <summary>
		/// The copy carries AreaID through ParkID only. CreateOperID, CreateDate, UpdateOperID,
		/// UpdateDate and ParkName stay at their defaults (0, DateTime.MinValue, null), so a clone
		/// cannot be used where audit fields or the park name are read.
		/// </summary>
		public AdVendorModel Clone()
		{
			return new AdVendorModel{AreaID = AreaID,Vendor = Vendor,AppID = AppID,Secret = Secret,ProvinceID = ProvinceID,CityID = CityID,DistrictID = DistrictID,ParkAddress = ParkAddress , ParkID = ParkID};
		}
	}
}
