/*
 * Holds one device row as a serializable object, filled from an IDataReader already positioned on
 * a row, from a DataRow, or left empty and set through its properties. Both filling constructors
 * follow the same steps. DeviceID, DeviceName and DeviceTypeID are required: a lookup or cast
 * failure on any of them propagates and no object is built. The other five columns may fail
 * quietly, leaving 0 or null.
 */
using System;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    ///设备信息表
    /// </summary>
    [Serializable]
    public class Pub_DeviceInfo
    {

        /// <summary>
        /// Each integer field is filled by unboxing an Int16 and widening it. The source columns
        /// must therefore come back as 16-bit values; a value boxed as Int32 fails the cast even
        /// when it would fit.
        /// </summary>
        private int _deviceid;
        private String _devicename;
        private int _devicetypeid;
        private int _pdeviceid;
        private int _moduleid;
        private int _siteid;
        private String _description;
        private String _remark;

        public Pub_DeviceInfo()
        {
        }

        public Pub_DeviceInfo(IDataReader dr)
        {
            // This line is outside any try block, so a missing column, a DBNull or a non-Int16
            // value here throws out of the constructor.
            _deviceid = (Int16)dr["DeviceID"];
            _devicename = (String)dr["DeviceName"];
            _devicetypeid = (Int16)dr["DeviceTypeID"];
            // Each optional field is read in its own try block, so a failure, such as a DBNull
            // Description, skips only that field.
            try { _pdeviceid = (Int16)dr["PDeviceID"]; } catch { }
            try { _moduleid = (Int16)dr["ModuleID"]; } catch { }
            try { _siteid = (Int16)dr["SiteID"]; } catch { }
            try { _description = (String)dr["Description"]; } catch { }
            try { _remark = (String)dr["Remark"]; } catch { }
        }

        /// <summary>
        /// Uses the same required and optional columns and casts as the reader constructor.
        /// DataRow's indexer throws for a column the table lacks; the try blocks absorb that for
        /// the optional columns only.
        /// </summary>
        public Pub_DeviceInfo(DataRow dr)
        {
            _deviceid = (Int16)dr["DeviceID"];
            _devicename = (String)dr["DeviceName"];
            _devicetypeid = (Int16)dr["DeviceTypeID"];
            try { _pdeviceid = (Int16)dr["PDeviceID"]; } catch { }
            try { _moduleid = (Int16)dr["ModuleID"]; } catch { }
            try { _siteid = (Int16)dr["SiteID"]; } catch { }
            try { _description = (String)dr["Description"]; } catch { }
            try { _remark = (String)dr["Remark"]; } catch { }
        }

        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        public virtual String DeviceName
        {
            get { return _devicename; }
            set { _devicename = value; }
        }

        public virtual int DeviceTypeID
        {
            get { return _devicetypeid; }
            set { _devicetypeid = value; }
        }

        public virtual int PDeviceID
        {
            get { return _pdeviceid; }
            set { _pdeviceid = value; }
        }

        public virtual int ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }
        }

        public virtual int SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        public virtual String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

    }

}
