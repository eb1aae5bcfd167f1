/*
 * Carries one video group monitor record and can be built three ways: from a Hashtable through
 * ConvertEntity, or straight from an IDataReader or a DataRow. The reader and row constructors
 * read all ten columns by fixed name. ConvertEntity fills only six and leaves WorkstationName,
 * ControllerName, GroupName and GroupType at their defaults. Every property is a virtual
 * pass-through to its private field.
 */
using System;
using System.Collections;


namespace PELVOTO.Entity
{
    [Serializable]
    public class Park_VideoGroupMonitor
    {
        #region Model

		/// <summary>
		/// Parameterless constructor leaves every field at its default; callers set properties
		/// afterwards.
		/// </summary>
		public Park_VideoGroupMonitor()
		{}
		#region Model
		private int _autoid;
		private string _workstationno;
		private string _workstationname;
		private int _groupid;
		private string _controllerno;
		private string _controllername;
		private int _serialnumber;
		private string _remark;
		private string _groupname;
		private int _grouptype;
		#endregion


		/// <summary>
		/// Delegates to ConvertEntity, so keys absent from the table simply leave their fields at
		/// default.
		/// </summary>
		public Park_VideoGroupMonitor(Hashtable dr)
		{
			ConvertEntity(dr);
		}

        /// <summary>
        /// Reads the reader's current row, so Read must already have returned true, and a missing
        /// column name throws. Convert.ToInt32 throws on a DBNull value, whereas Convert.ToString
        /// turns DBNull into an empty string.
        /// </summary>
        public Park_VideoGroupMonitor(System.Data.IDataReader dr)
        {
            this.AutoId = Convert.ToInt32(dr["AutoId"]);
            this.WorkstationNo = Convert.ToString(dr["WorkstationNo"]);
            this.WorkstationName = Convert.ToString(dr["WorkstationName"]);
            this.GroupId = Convert.ToInt32(dr["GroupId"]);
            this.ControllerNo = Convert.ToString(dr["ControllerNo"]);
            this.ControllerName = Convert.ToString(dr["ControllerName"]);
            this.SerialNumber = Convert.ToInt32(dr["SerialNumber"]);
            this.Remark = Convert.ToString(dr["Remark"]);
            this.GroupType = Convert.ToInt32(dr["GroupType"]);
            this.GroupName = Convert.ToString(dr["GroupName"]);
        }
        /// <summary>
        /// Same column-to-property mapping as the IDataReader constructor; an absent column makes
        /// the DataRow indexer throw, and DBNull values convert the same way.
        /// </summary>
        public Park_VideoGroupMonitor(System.Data.DataRow dr)
        {
            this.AutoId = Convert.ToInt32(dr["AutoId"]);
            this.WorkstationNo = Convert.ToString(dr["WorkstationNo"]);
            this.WorkstationName = Convert.ToString(dr["WorkstationName"]);
            this.GroupId = Convert.ToInt32(dr["GroupId"]);
            this.ControllerNo = Convert.ToString(dr["ControllerNo"]);
            this.ControllerName = Convert.ToString(dr["ControllerName"]);
            this.SerialNumber = Convert.ToInt32(dr["SerialNumber"]);
            this.Remark = Convert.ToString(dr["Remark"]);
            this.GroupType = Convert.ToInt32(dr["GroupType"]);
            this.GroupName = Convert.ToString(dr["GroupName"]);
        }
        


		public void ConvertEntity(Hashtable dr)
		{

			// A Hashtable returns null for an absent key, so each check skips missing entries.
			// AutoId alone also skips an empty string, since Convert.ToInt32("") throws
			// FormatException; for GroupId and SerialNumber an empty string still reaches the
			// conversion and throws.
			if(dr["AutoId"]!=null && dr["AutoId"].ToString()!="")
			{
			    AutoId=Convert.ToInt32(dr["AutoId"]);
			}
			if(dr["WorkstationNo"]!=null)
			{
				WorkstationNo=Convert.ToString(dr["WorkstationNo"]);
			}
			if(dr["GroupId"]!=null)
			{
			    GroupId=Convert.ToInt32(dr["GroupId"]);
			}
			if(dr["ControllerNo"]!=null)
			{
				ControllerNo=Convert.ToString(dr["ControllerNo"]);
			}
			if(dr["SerialNumber"]!=null)
			{
			    SerialNumber=Convert.ToInt32(dr["SerialNumber"]);
			}
			if(dr["Remark"]!=null)
			{
				Remark=Convert.ToString(dr["Remark"]);
			}
		}
		

		public virtual int AutoId
		{
			set
			{
				 this._autoid=value;
			}
			get
			{
				return this._autoid;
			}
		}
		public virtual string WorkstationNo
		{
			set
			{
				 this._workstationno=value;
			}
			get
			{
				return this._workstationno;
			}
		}
		public virtual string WorkstationName
		{
			set
			{
				 this._workstationname=value;
			}
			get
			{
				return this._workstationname;
			}
		}
		public virtual int GroupId
		{
			set
			{
				 this._groupid=value;
			}
			get
			{
				return this._groupid;
			}
		}
		public virtual string ControllerNo
		{
			set
			{
				 this._controllerno=value;
			}
			get
			{
				return this._controllerno;
			}
		}
		public virtual string ControllerName
		{
			set
			{
				 this._controllername=value;
			}
			get
			{
				return this._controllername;
			}
		}
		public virtual int SerialNumber
		{
			set
			{
				 this._serialnumber=value;
			}
			get
			{
				return this._serialnumber;
			}
		}
		public virtual string Remark
		{
			set
			{
				 this._remark=value;
			}
			get
			{
				return this._remark;
			}
		}
		public virtual string GroupName
		{
			set
			{
				 this._groupname=value;
			}
			get
			{
				return this._groupname;
			}
		}
		public virtual int GroupType
		{
			set
			{
				 this._grouptype=value;
			}
			get
			{
				return this._grouptype;
			}
		}
		#endregion Model
    }
}
