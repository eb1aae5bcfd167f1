/*
 * Holds one detection device record loaded from a database result: connection settings, two lot
 * numbers, a map number, and area, group, range and guidance fields. The Hashtable constructor,
 * the IDataReader constructor and GetList all build or take a table of column name to value and
 * pass it to ConvertEntity. ConvertEntity copies each known key into a field and ignores keys it
 * does not know. The properties read and write the fields with no checks.
 */
namespace TordeNia.ParkLotSystem.Entity
{
	[System.Serializable]
	public class PLS_ParkLotDetectionDev
	{

		#region Fields

		System.String _devno;
		System.String _fullname;
		System.String _ip;
		System.String _username;
		System.String _pw;
		System.Int32 _port;
		System.String _parklotno1;
		System.String _parklotno2;
		System.String _mapno;
        /// <summary>
        /// The fields from here down are filled by ConvertEntity with explicit null or DBNull
        /// checks, unlike the try/catch fields above.
        /// </summary>
        private string _areaNo;
        private string _areaName;
        private string _groupNo;
        private string _groupName;
        private bool _isGroupDev;
        private string _from;
        private string _to;
        private bool _enablePlaneParkingGuidance;
        private string _mac;
        public string AreaNo
        {
            get { return _areaNo; }
            set { _areaNo = value; }
        }

        public string AreaName
        {
            get { return _areaName; }
            set { _areaName = value; }
        }

        public string GroupNo
        {
            get { return _groupNo; }
            set { _groupNo = value; }
        }

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public bool IsGroupDev
        {
            get { return _isGroupDev; }
            set { _isGroupDev = value; }
        }

        public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        public bool EnablePlaneParkingGuidance
        {
            get { return _enablePlaneParkingGuidance; }
            set { _enablePlaneParkingGuidance = value; }
        }

        public string Mac
        {
            get { return _mac; }
            set { _mac = value; }
        }

        #endregion

        #region Constructors

        public PLS_ParkLotDetectionDev() { }
		public PLS_ParkLotDetectionDev(System.Collections.Hashtable dr)
		{
			ConvertEntity(dr);
		}
		/// <summary>
		/// Copies the reader's current row only, so the caller must already have advanced it with
		/// Read(). Hashtable.Add throws ArgumentException if two columns share a name, such as an
		/// unaliased join returning two DevNo columns.
		/// </summary>
		public PLS_ParkLotDetectionDev(System.Data.IDataReader dr)
		{
			System.Collections.Hashtable hs = new System.Collections.Hashtable();
			for (int i = 0; i <dr.FieldCount;i++)
			{
				hs.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(hs);
		}
		/// <summary>
		/// Builds one entity per row, so an empty table yields an empty list. Each row gets a fresh
		/// Hashtable, so keys from one row never carry into the next.
		/// </summary>
		public static System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> GetList(System.Data.DataTable dt)
		{
			System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> items = new System.Collections.Generic.List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				System.Collections.Hashtable hs = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
				}
				items.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev(hs));
			}
			return items;
		}
		public void ConvertEntity(System.Collections.Hashtable dr)
		{
			// A missing key reads as null from a Hashtable, so the string casts store null. A
			// DBNull value fails the cast, the empty catch swallows it, and the field keeps its
			// prior value.
			try{_devno = (System.String)dr["DevNo"];}catch{}
			try{_fullname = (System.String)dr["FullName"];}catch{}
			try{_ip = (System.String)dr["IP"];}catch{}
			try{_username = (System.String)dr["UserName"];}catch{}
			try{_pw = (System.String)dr["PW"];}catch{}
			// A missing Port key throws NullReferenceException on ToString. DBNull gives an empty
			// string that Convert.ToInt32 rejects. Both are swallowed, so Port stays 0 on a new
			// object.
			try{_port =System.Convert.ToInt32(dr["Port"].ToString());}catch{}
			try{_parklotno1 = (System.String)dr["ParkLotNo1"];}catch{}
			try{_parklotno2 = (System.String)dr["ParkLotNo2"];}catch{}
			try{_mapno = (System.String)dr["MapNo"];}catch{}
		    // Only null is checked here, so a DBNull column passes and Convert.ToString turns it
		    // into an empty string rather than leaving AreaNo null.
		    if (dr["AreaNo"] != null)
		    {
		        AreaNo = System.Convert.ToString(dr["AreaNo"]);
		    }
            if (dr["AreaName"] != null)
            {
                AreaName = System.Convert.ToString(dr["AreaName"]);
            }
            if (dr["GroupNo"] != null)
            {
                GroupNo = System.Convert.ToString(dr["GroupNo"]);
            }
            if (dr["GroupName"] != null)
            {
                GroupName = System.Convert.ToString(dr["GroupName"]);
            }
            // From and To are skipped on null or DBNull, so a reused object keeps its earlier
            // values for them.
            if ((dr["From"] != null)&&(dr["From"]!=System.DBNull.Value))
            {
                From = System.Convert.ToString(dr["From"]);
            }
            if ((dr["To"] != null)&&(dr["To"]!=System.DBNull.Value))
            {
                To = System.Convert.ToString(dr["To"]);
            }
            // Unlike the other flags, IsGroupDev is reset to false when the column is absent or
            // null. Convert.ToBoolean runs outside any try block, so a value it cannot read, such
            // as the string "1", throws to the caller.
            if ((dr["IsGroupDev"] != null)&&(dr["IsGroupDev"]!=System.DBNull.Value))
            {
                IsGroupDev = System.Convert.ToBoolean(dr["IsGroupDev"]);
            }
            else
            {
                IsGroupDev = false;
            }
            // When absent or null, this keeps the previous value, which is false on a fresh
            // object.
            if ((dr["EnablePlaneParkingGuidance"] != null)&&(dr["EnablePlaneParkingGuidance"]!=System.DBNull.Value))
            {
                EnablePlaneParkingGuidance = System.Convert.ToBoolean(dr["EnablePlaneParkingGuidance"]);
            }
            if ((dr["Mac"] != null)&&(dr["Mac"]!=System.DBNull.Value))
            {
                Mac = dr["Mac"].ToString();
            }
            
		}


		#endregion

		#region properties

		public virtual System.String DevNo
		{
			set { _devno = value; }
			get { return _devno; }
		}
		public virtual System.String FullName
		{
			set { _fullname = value; }
			get { return _fullname; }
		}
		public virtual System.String IP
		{
			set { _ip = value; }
			get { return _ip; }
		}
		public virtual System.String UserName
		{
			set { _username = value; }
			get { return _username; }
		}
		public virtual System.String PW
		{
			set { _pw = value; }
			get { return _pw; }
		}
		public virtual System.Int32 Port
		{
			set { _port = value; }
			get { return _port; }
		}
		public virtual System.String ParkLotNo1
		{
			set { _parklotno1 = value; }
			get { return _parklotno1; }
		}
		public virtual System.String ParkLotNo2
		{
			set { _parklotno2 = value; }
			get { return _parklotno2; }
		}
		public virtual System.String MapNo
		{
			set { _mapno = value; }
			get { return _mapno; }
		}
		#endregion
	}
}
