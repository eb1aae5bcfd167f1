/*
 * Holds the descriptive, connection and audit values of a workstation as plain get/set properties.
 * Unlike the other entities here, it has no Hashtable or DataTable conversion, so it is filled
 * only through its setters, and no check runs on the values assigned.
 */
using System;

namespace NORLALIX.Entity
{
    public class Gat2_WorkStation
    {
        private String _WorkStationNo;
        private String _FullName;
        /// <summary>
        /// Starts at 0, so an unset DeviceID cannot be told apart from a real zero; the same holds
        /// for COMPortNo.
        /// </summary>
        private Int32 _DeviceID;
        private String _PCNo;
        /// <summary>
        /// Kept exactly as assigned, with no check on the format of the text.
        /// </summary>
        private String _COMIP;
        private Int32 _COMPortNo;
        private String _Remark;
        /// <summary>
        /// A new instance starts with both operator ids at 0 and both DateTime fields at
        /// DateTime.MinValue until a caller assigns them.
        /// </summary>
        private Int32 _COperID;
        private DateTime _CDateTime;
        private Int32 _LMOperID;
        private DateTime _LMDateTime;

        public String WorkStationNo
        {
            get { return this._WorkStationNo; }
            set { this._WorkStationNo = value; }
        }
        public String FullName
        {
            get { return this._FullName; }
            set { this._FullName = value; }
        }
        public Int32 DeviceID
        {
            get { return this._DeviceID; }
            set { this._DeviceID = value; }
        }
        public String PCNo
        {
            get { return this._PCNo; }
            set { this._PCNo = value; }
        }
        public String COMIP
        {
            get { return this._COMIP; }
            set { this._COMIP = value; }
        }
        public Int32 COMPortNo
        {
            get { return this._COMPortNo; }
            set { this._COMPortNo = value; }
        }
        public String Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        public Int32 COperID
        {
            get { return this._COperID; }
            set { this._COperID = value; }
        }
        public DateTime CDateTime
        {
            get { return this._CDateTime; }
            set { this._CDateTime = value; }
        }
        public Int32 LMOperID
        {
            get { return this._LMOperID; }
            set { this._LMOperID = value; }
        }
        public DateTime LMDateTime
        {
            get { return this._LMDateTime; }
            set { this._LMDateTime = value; }
        }
    }
}
