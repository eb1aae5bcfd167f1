using System;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.PCSet
{
	/// <summary>
	/// <para>Description  : 工作站信息(Pub_PCSet)数据实体</para>
	/// </summary>
	public class PCSetModel
	{
		#region "Property"
		private string _pCNo;
		[DataMember]
		public string PCNo
		{
			get { return _pCNo; }
			set { _pCNo = value; }
		}

		private string _hostName;
		[DataMember]
		public string HostName
		{
			get { return _hostName; }
			set { _hostName = value; }
		}

		private string _iPAddress;
		[DataMember]
		public string IPAddress
		{
			get { return _iPAddress; }
			set { _iPAddress = value; }
		}

		private int _portNo;
		[DataMember]
		public int PortNo
		{
			get { return _portNo; }
			set { _portNo = value; }
		}

		private int _location;
		[DataMember]
		public int Location
		{
			get { return _location; }
			set { _location = value; }
		}

		private bool _hasGPS;
		[DataMember]
		public bool HasGPS
		{
			get { return _hasGPS; }
			set { _hasGPS = value; }
		}
        /// <summary>
        /// GPS授时串口（GPS授时时才指定）
        /// </summary>
        private int _gpsCom;
        [DataMember]
        public int GpsCom
        {
            get { return _gpsCom; }
            set { _gpsCom = value; }
        }

		private string _remark;
		[DataMember]
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		private int _createOperId;
		[DataMember]
		public int CreateOperID
		{
			get { return _createOperId; }
			set { _createOperId = value; }
		}

		private DateTime _createDate;
		[DataMember]
		public DateTime CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; }
		}

		private int _updateOperId;
		[DataMember]
		public int UpdateOperID
		{
			get { return _updateOperId; }
			set { _updateOperId = value; }
		}

		private DateTime _updateDate;
		[DataMember]
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}

		private int _workStationId;
		[DataMember]
		public int WorkStationID
		{
			get { return _workStationId; }
			set { _workStationId = value; }
		}
        /// <summary>
        /// 工作站名称
        /// </summary>
        private string _workStationName;
        /// <summary>
        /// 工作站名称
        /// </summary>
        [DataMember]
        public string WorkStationName
        {
            get { return _workStationName; }
            set { _workStationName = value; }
        }
		#endregion
	}
}
