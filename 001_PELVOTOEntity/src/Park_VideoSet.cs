/*
 * Holds one video channel configuration row and exposes each column as a plain read/write
 * property. It can be filled from a live IDataReader row or from a DataRow. Both loading
 * constructors read the same sixteen columns by name but treat DBNull differently. The reader path
 * tolerates null only in DisplayPos, while the DataRow path tolerates it in the numeric, date and
 * bool columns. A column skipped because it is null leaves its field at the type default: 0, false
 * or DateTime.MinValue.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Park_VideoSet
    {
        private int _autoid;
        private string _workstationno;
        private int _videono;
        private int _usage;
        private int _displaypos;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _ctrlvideogroup;
        private string _controllerno1;
        private string _controllerno2;
        private bool _netcam;
        private string _netcamip;
        private int _netcamport;

        public Park_VideoSet()
        {}
		
		/// <summary>
		/// Reads the reader's current row, so Read must already have returned true. Apart from
		/// DisplayPos, every column must be non-null and of a compatible type. Casting DBNull to
		/// string, DateTime or bool, or passing it to Convert.ToInt32, throws InvalidCastException,
		/// and then no object is built.
		/// </summary>
		public Park_VideoSet(IDataReader dr)
		{
			_autoid=Convert.ToInt32(dr["AutoID"]);
			_workstationno=(String)dr["WorkStationNo"];
			_videono=Convert.ToInt32(dr["VideoNo"]);
			_usage=Convert.ToInt32(dr["Usage"]);
			// A null DisplayPos leaves the field at 0, so a 0 here can mean either a stored zero
			// or no value.
			if(dr["DisplayPos"]!=DBNull.Value)
				_displaypos=Convert.ToInt32(dr["DisplayPos"]);
			_remark=(string)dr["Remark"];
			_coperid=Convert.ToInt32(dr["COperID"]);
			_cdatetime=(DateTime)dr["CDateTime"];
			_lmoperid=Convert.ToInt32(dr["LMOperID"]);
			_lmdatetime=(DateTime)dr["LMDateTime"];
			_ctrlvideogroup=Convert.ToInt32(dr["CtrlVideoGroup"]);
			_controllerno1=(string)dr["ControllerNo1"];
			_controllerno2=(string)dr["ControllerNo2"];
			_netcam=(bool)dr["NetCam"];
			_netcamip=(string)dr["NetCamIp"];
			_netcamport=Convert.ToInt32(dr["NetCamPort"]);
		}
		/// <summary>
		/// Reads the same column set as the reader constructor, but guards the numeric, date and
		/// bool columns against DBNull and lets them fall back to defaults. For example, a null
		/// NetCamPort yields 0 and a null CDateTime yields DateTime.MinValue. AutoID,
		/// WorkStationNo, Remark, ControllerNo1, ControllerNo2 and NetCamIp are read unguarded, so
		/// a DBNull in any of them throws InvalidCastException.
		/// </summary>
		public Park_VideoSet(System.Data.DataRow dr)
		{
			_autoid=Convert.ToInt32(dr["AutoID"]);
			_workstationno=(String)dr["WorkStationNo"];
			if(dr["VideoNo"]!=DBNull.Value)
				_videono=Convert.ToInt32(dr["VideoNo"]);
			if(dr["Usage"]!=DBNull.Value)
				_usage=Convert.ToInt32(dr["Usage"]);
			if(dr["DisplayPos"]!=DBNull.Value)
				_displaypos=Convert.ToInt32(dr["DisplayPos"]);
			_remark=(string)dr["Remark"];
			if(dr["COperID"]!=DBNull.Value)
				_coperid=Convert.ToInt32(dr["COperID"]);
			if(dr["CDateTime"]!=DBNull.Value)
				_cdatetime=(DateTime)dr["CDateTime"];
			if(dr["LMOperID"]!=DBNull.Value)
				_lmoperid=Convert.ToInt32(dr["LMOperID"]);
			if(dr["LMDateTime"]!=DBNull.Value)
				_lmdatetime=(DateTime)dr["LMDateTime"];
			if(dr["CtrlVideoGroup"]!=DBNull.Value)
				_ctrlvideogroup=Convert.ToInt32(dr["CtrlVideoGroup"]);
			_controllerno1=(string)dr["ControllerNo1"];
			_controllerno2=(string)dr["ControllerNo2"];
			if(dr["NetCam"]!=DBNull.Value)
				_netcam=(bool)dr["NetCam"];
			_netcamip=(string)dr["NetCamIp"];
			if(dr["NetCamPort"]!=DBNull.Value)
				_netcamport=Convert.ToInt32(dr["NetCamPort"]);
		}
		
		public virtual int AutoID
		{
			get {return _autoid;}
			set {_autoid=value;}
		}
		public virtual string WorkStationNo
		{
			get {return _workstationno;}
			set {_workstationno=value;}
		}
		public virtual int VideoNo
		{
			get {return _videono;}
			set {_videono=value;}
		}
		public virtual int Usage
		{
			get {return _usage;}
			set {_usage=value;}
		}
		public virtual int DisplayPos
		{
			get {return _displaypos;}
			set {_displaypos=value;}
		}
		public virtual string Remark
		{
			get {return _remark;}
			set {_remark=value;}
		}
		public virtual int COperID
		{
			get {return _coperid;}
			set {_coperid=value;}
		}
		public virtual DateTime CDateTime
		{
			get {return _cdatetime;}
			set {_cdatetime=value;}
		}
		public virtual int LMOperID
		{
			get {return _lmoperid;}
			set {_lmoperid=value;}
		}
		public virtual DateTime LMDateTime
		{
			get {return _lmdatetime;}
			set {_lmdatetime=value;}
		}
		public virtual int CtrlVideoGroup
		{
			get {return _ctrlvideogroup;}
			set {_ctrlvideogroup=value;}
		}
		public virtual string ControllerNo1
		{
			get {return _controllerno1;}
			set {_controllerno1=value;}
		}
		public virtual string ControllerNo2
		{
			get {return _controllerno2;}
			set {_controllerno2=value;}
		}
		public virtual bool NetCam
		{
			get {return _netcam;}
			set {_netcam=value;}
		}
		public virtual string NetCamIp
		{
			get {return _netcamip;}
			set {_netcamip=value;}
		}
		public virtual int NetCamPort
		{
			get {return _netcamport;}
			set {_netcamport=value;}
		}
    }
}
