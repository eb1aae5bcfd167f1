/*
 * Holds one row from VW_Elev_ControllerAndNode. It carries controller fields (floor strings,
 * options, timings, remark and stamps) and node fields such as NodeAddress, ModuleID and
 * NodeDeviceID. Like the table entities, it is built from a Hashtable, from an IDataReader's
 * current row, or from each DataTable row via GetList, and every path lands in ConvertEntity. That
 * method reads each mapped column in its own try block, so any column can be absent or DBNull
 * without affecting the others. Vendor, ControllerSn and IP are not read there; only their
 * property setters give them values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{	
	/// <summary>
	/// VW_Elev_ControllerAndNode object for mapped table 'VW_Elev_ControllerAndNode'.
	/// </summary>
	[Serializable]
	public class VW_Elev_ControllerAndNode
	{
		#region Private Members
		
		/// <summary>
		/// Read by cast, so this stays null on a new object until a string ControllerNo column is
		/// converted.
		/// </summary>
		private string _controllerno;
        private string _workstationno;
        private int _deviceid;
        private int _address;
        private int _cellid;
        /// <summary>
        /// The four floor fields are kept as raw strings, and nothing in this class parses or
        /// checks their content.
        /// </summary>
        private string _validfloors;
        private string _validfloors2;
        private string _openfloors;
        private string _openfloors2;
        private string _mainctrlno;
        private bool _hassound;
        /// <summary>
        /// These option and timing values come from text through ToInt32, so only whole-number
        /// values load.
        /// </summary>
        private int _keyoption;
        private int _poweroption;
        private string _menacesignal;
        private int _triggertime;
        private int _delaytime;
        private int _cardinterval;
        private int _cardinterval2;
        private int _warningtime;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// Read through ToBoolean, so a bit column works but an integer 0 or 1 leaves false.
        /// </summary>
        private bool _isrelated;
        private int _relatetime;
        private int _floorno1;
        private int _nodeaddress;
        private int _moduleid;
        private int _nodedeviceid;
        private int _relatetype;
        private int _positionType;
        private string _callScene;
        /// <summary>
        /// No column in ConvertEntity maps to these three fields. They stay null until a caller
        /// sets Vendor, ControllerSn or IP, because neither the constructors nor GetList fill them.
        /// </summary>
        private string vendor;
        private string controllerSn;
        private string iP;

        #endregion

        #region Default ( Empty ) Class Constructor
		
		/// <summary>
		/// default constructor
		/// </summary>
		public VW_Elev_ControllerAndNode()
		{
		}
		
		public VW_Elev_ControllerAndNode(Hashtable dr)
		{
			ConvertEntity( dr );
		}
		
		public VW_Elev_ControllerAndNode(IDataReader dr)
		{
			Hashtable result = new Hashtable();
            // Only the reader's current row is copied, so Read must already have returned true.
            // Duplicate column names make Add throw.
            for (int i = 0; i < dr.FieldCount; i++)
                result.Add(dr.GetName(i), dr[i]);
            ConvertEntity(result);
		}
		
        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体对象</returns>
        public static IList<VW_Elev_ControllerAndNode> GetList(DataTable dt)
        {
            IList<VW_Elev_ControllerAndNode> iList = new List<VW_Elev_ControllerAndNode>();
            // Each row gets its own Hashtable and entity, and zero rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable result = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                    result.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                iList.Add(new VW_Elev_ControllerAndNode(result));
            }
            return iList;
        }

		#endregion
		
		/// <summary>
		/// Each try line assigns one field from one key, so the order of the lines does not matter.
		/// Calling this on an existing object refreshes only the fields whose columns convert and
		/// leaves the rest untouched, including Vendor, ControllerSn and IP.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try{ _controllerno = (string)dr["ControllerNo"]; }catch{}
			try{ _workstationno = (string)dr["WorkStationNo"]; }catch{}
			try{ _deviceid = Convert.ToInt32( dr["DeviceID"].ToString() ); }catch{}
			try{ _address = Convert.ToInt32( dr["Address"].ToString() ); }catch{}
			try{ _cellid = Convert.ToInt32( dr["CellID"].ToString() ); }catch{}
			try{ _validfloors = (string)dr["ValidFloors"]; }catch{}
			try{ _validfloors2 = (string)dr["ValidFloors2"]; }catch{}
			try{ _openfloors = (string)dr["OpenFloors"]; }catch{}
			// If the source has no PositionType or CallScene column, these stay 0 and null on a
			// new object.
			try{ _positionType = Convert.ToInt32( dr["PositionType"].ToString() ); }catch{}
			try{ _callScene = (string)dr["CallScene"]; }catch{}
			try{ _openfloors2 = (string)dr["OpenFloors2"]; }catch{}
			try{ _mainctrlno = (string)dr["MainCtrlNo"]; }catch{}
			try{ _hassound = Convert.ToBoolean( dr["HasSound"].ToString() ); }catch{}
			try{ _keyoption = Convert.ToInt32( dr["KeyOption"].ToString() ); }catch{}
			try{ _poweroption = Convert.ToInt32( dr["PowerOption"].ToString() ); }catch{}
			try{ _menacesignal = (string)dr["MenaceSignal"]; }catch{}
			// Timing values must be whole numbers: 30 gives "30" and then 30. A value of 1.5 gives
			// "1.5", ToInt32 throws, and the previous value is kept.
			try{ _triggertime = Convert.ToInt32( dr["TriggerTime"].ToString() ); }catch{}
			try{ _delaytime = Convert.ToInt32( dr["DelayTime"].ToString() ); }catch{}
			try{ _cardinterval = Convert.ToInt32( dr["CardInterval"].ToString() ); }catch{}
			try{ _cardinterval2 = Convert.ToInt32( dr["CardInterval2"].ToString() ); }catch{}
			try{ _warningtime = Convert.ToInt32( dr["WarningTime"].ToString() ); }catch{}
			try{ _remark = (string)dr["Remark"]; }catch{}
			try{ _coperid = Convert.ToInt32( dr["COperID"].ToString() ); }catch{}
			// The date goes through current-culture text, so fractional seconds are dropped:
			// 12:00:00.750 comes back as 12:00:00.
			try{ _cdatetime = Convert.ToDateTime( dr["CDateTime"].ToString() ); }catch{}
			try{ _lmoperid = Convert.ToInt32( dr["LMOperID"].ToString() ); }catch{}
			try{ _lmdatetime = Convert.ToDateTime( dr["LMDateTime"].ToString() ); }catch{}
			try{ _isrelated = Convert.ToBoolean( dr["IsRelated"].ToString() ); }catch{}
			try{ _relatetime = Convert.ToInt32( dr["RelateTime"].ToString() ); }catch{}
			try{ _floorno1 = Convert.ToInt32( dr["FloorNo1"].ToString() ); }catch{}
			// When the node columns are DBNull, each ToInt32 call throws and these fields stay 0
			// on a new object, the same as a stored 0.
			try{ _nodeaddress = Convert.ToInt32( dr["NodeAddress"].ToString() ); }catch{}
			try{ _moduleid = Convert.ToInt32( dr["ModuleID"].ToString() ); }catch{}
			try{ _nodedeviceid = Convert.ToInt32( dr["NodeDeviceID"].ToString() ); }catch{}
			try{ _relatetype = Convert.ToInt32( dr["RelateType"].ToString() ); }catch{}
		}
		
		public virtual string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value;  }
		}
		
		public virtual string WorkStationNo
		{
			get { return _workstationno; }
			set { _workstationno = value;  }
		}
		
		public virtual int DeviceID
		{
			get { return _deviceid; }
			set { _deviceid = value;  }
		}
		
		public virtual int Address
		{
			get { return _address; }
			set { _address = value;  }
		}
		
		public virtual int CellID
		{
			get { return _cellid; }
			set { _cellid = value;  }
		}
		
		public virtual string ValidFloors
		{
			get { return _validfloors; }
			set { _validfloors = value;  }
		}
		
		public virtual string ValidFloors2
		{
			get { return _validfloors2; }
			set { _validfloors2 = value;  }
		}
		
		public virtual string OpenFloors
		{
			get { return _openfloors; }
			set { _openfloors = value;  }
		}
		
		public virtual string OpenFloors2
		{
			get { return _openfloors2; }
			set { _openfloors2 = value;  }
		}
		
		public virtual string MainCtrlNo
		{
			get { return _mainctrlno; }
			set { _mainctrlno = value;  }
		}
		
		public virtual bool HasSound
		{
			get { return _hassound; }
			set { _hassound = value;  }
		}
		
		public virtual int KeyOption
		{
			get { return _keyoption; }
			set { _keyoption = value;  }
		}
		
		public virtual int PowerOption
		{
			get { return _poweroption; }
			set { _poweroption = value;  }
		}
		
		public virtual string MenaceSignal
		{
			get { return _menacesignal; }
			set { _menacesignal = value;  }
		}
		
		public virtual int TriggerTime
		{
			get { return _triggertime; }
			set { _triggertime = value;  }
		}
		
		public virtual int DelayTime
		{
			get { return _delaytime; }
			set { _delaytime = value;  }
		}
		
		public virtual int CardInterval
		{
			get { return _cardinterval; }
			set { _cardinterval = value;  }
		}
		
		public virtual int CardInterval2
		{
			get { return _cardinterval2; }
			set { _cardinterval2 = value;  }
		}
		
		public virtual int WarningTime
		{
			get { return _warningtime; }
			set { _warningtime = value;  }
		}
		
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value;  }
		}
		
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value;  }
		}
		
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value;  }
		}
		
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value;  }
		}
		
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value;  }
		}
		
		public virtual bool IsRelated
		{
			get { return _isrelated; }
			set { _isrelated = value;  }
		}
		
		public virtual int RelateTime
		{
			get { return _relatetime; }
			set { _relatetime = value;  }
		}
		
		public virtual int FloorNo1
		{
			get { return _floorno1; }
			set { _floorno1 = value;  }
		}
		
		public virtual int NodeAddress
		{
			get { return _nodeaddress; }
			set { _nodeaddress = value;  }
		}
		
		public virtual int ModuleID
		{
			get { return _moduleid; }
			set { _moduleid = value;  }
		}
		
		public virtual int NodeDeviceID
		{
			get { return _nodedeviceid; }
			set { _nodedeviceid = value;  }
		}
		
		public virtual int RelateType
		{
			get { return _relatetype; }
			set { _relatetype = value;  }
		}
		
		/// <summary>
		/// Set from the PositionType column by ConvertEntity, or directly here.
		/// </summary>
		public virtual int PositionType
		{
			get { return _positionType; }
			set { _positionType = value;  }
		}
		
		public virtual string CallScene
		{
			get { return _callScene; }
			set { _callScene = value;  }
		}
		
		/// <summary>
		/// Plain storage: this setter is the only way Vendor gets a value.
		/// </summary>
		public virtual string Vendor
		{
			get { return vendor; }
			set { vendor = value;  }
		}
		
		public virtual string ControllerSn
		{
			get { return controllerSn; }
			set { controllerSn = value;  }
		}
		
		public virtual string IP
		{
			get { return iP; }
			set { iP = value;  }
		}
	}
}
