/*
 * Holds one TransferNo/PortNo/DeviceID row, filled by direct casts from an IDataReader's current
 * row or from a DataRow. Nothing is caught: a missing column, a DBNull, or a PortNo/DeviceID not
 * boxed as Int32 throws out of the constructor. The parameterless constructor leaves null and
 * zeros for setting by hand.
 */
using System;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Pub_ProtocolTransferD 的摘要说明
    /// </summary>
    [Serializable]
    public class Pub_ProtocolTransferD
    {
        public Pub_ProtocolTransferD()
        {
        }
        /// <summary>
        /// The reader must already be positioned on a row by Read; it is not advanced here.
        /// </summary>
        public Pub_ProtocolTransferD(IDataReader dr)
        {
            this._transferno = (string)dr["TransferNo"];
            this._portno = (int)dr["PortNo"];
            this._deviceid = (int)dr["DeviceID"];

        }
        public Pub_ProtocolTransferD(DataRow dr)
        {
            this._transferno = (string)dr["TransferNo"];
            this._portno = (int)dr["PortNo"];
            this._deviceid = (int)dr["DeviceID"];

        }
        #region 属性

        #region TransferNo
        /// <summary>
        /// TransferNo:
        /// </summary>		
        private string _transferno;
        public virtual string TransferNo
        {
            get { return _transferno; }
            set { _transferno = value; }
        }
        #endregion
        #region PortNo
        /// <summary>
        /// PortNo:
        /// </summary>		
        private int _portno;
        public virtual int PortNo
        {
            get { return _portno; }
            set { _portno = value; }
        }
        #endregion
        #region DeviceID
        /// <summary>
        /// DeviceID:
        /// </summary>		
        private int _deviceid;
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        #endregion
        #endregion
    }
}
