/*
 * Holds the settings row for one workstation PC: identity, network address, GPS options, audit
 * fields and workstation name. Each property is a plain get and set with no validation.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Pub.PCSet
{		
	/// <summary>
	/// Settings for one workstation PC. PCNo is a string and HostName, IPAddress and PortNo are
	/// held side by side. No check here ties them together.
	/// <para>Description  : 工作站信息(Pub_PCSet)数据实体</para>
	/// </summary>
	public class PCSetModel
	{
		private string _PCNo;
		[System.Runtime.Serialization.DataMember]
		public string PCNo
		{
			get { return _PCNo; }
			set { _PCNo = value; }
		}

		private string _HostName;
		[System.Runtime.Serialization.DataMember]
		public string HostName
		{
			get { return _HostName; }
			set { _HostName = value; }
		}

        private string _IPAddress;
		[System.Runtime.Serialization.DataMember]
        public string IPAddress
		{
            get { return _IPAddress; }
            set { _IPAddress = value; }
		}

        /// <summary>
        /// PortNo is an int with no range check, so 0 or values above 65535 are stored as given.
        /// </summary>
        private int _PortNo;
		[System.Runtime.Serialization.DataMember]
        public int PortNo
		{
            get { return _PortNo; }
            set { _PortNo = value; }
		}

        private int _Location;
		[System.Runtime.Serialization.DataMember]
        public int Location
		{
            get { return _Location; }
            set { _Location = value; }
		}

		/// <summary>
		/// HasGPS and GpsCom are independent. GpsCom keeps whatever value it holds when HasGPS is
		/// false.
		/// </summary>
		private bool _HasGPS;
		[System.Runtime.Serialization.DataMember]
		public bool HasGPS
		{
			get { return _HasGPS; }
			set { _HasGPS = value; }
		}

		private int _GpsCom;
		[System.Runtime.Serialization.DataMember]
		public int GpsCom
		{
			get { return _GpsCom; }
			set { _GpsCom = value; }
		}

		private string _Remark;
		[System.Runtime.Serialization.DataMember]
		public string Remark
		{
			get { return _Remark; }
			set { _Remark = value; }
		}
        
        /// <summary>
        /// The create and update operator IDs and dates are plain values that the caller supplies.
        /// Nothing in this class fills them in or stamps them with the current time.
        /// </summary>
        private int _CreateOperID;
		[System.Runtime.Serialization.DataMember]
        public int CreateOperID
		{
            get { return _CreateOperID; }
            set { _CreateOperID = value; }
		}

        private DateTime _CreateDate;
		[System.Runtime.Serialization.DataMember]
        public DateTime CreateDate
		{
            get { return _CreateDate; }
            set { _CreateDate = value; }
		}

        private int _UpdateOperID;
		[System.Runtime.Serialization.DataMember]
        public int UpdateOperID
		{
            get { return _UpdateOperID; }
            set { _UpdateOperID = value; }
		}

        private DateTime _UpdateDate;
		[System.Runtime.Serialization.DataMember]
        public DateTime UpdateDate
		{
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
		}

        /// <summary>
        /// WorkStationID and WorkStationName sit side by side, and nothing checks that the name
        /// matches the ID.
        /// </summary>
        private int _WorkStationID;
		[System.Runtime.Serialization.DataMember]
        public int WorkStationID
		{
            get { return _WorkStationID; }
            set { _WorkStationID = value; }
		}

        private string _WorkStationName;
		[System.Runtime.Serialization.DataMember]
        public string WorkStationName
		{
            get { return _WorkStationName; }
            set { _WorkStationName = value; }
		}
	}
}
