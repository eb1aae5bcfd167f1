/*
 * Extends the entry record of Park_InDataDetail with the exit side of a vehicle pass: exit time,
 * exit controller, exit photo and plate, and a remark. ConvertEntity overrides the base version.
 * It first lets the base fill the inherited fields, then reads each exit column in its own try, so
 * a missing or unconvertible column leaves only that property untouched. GetList and the
 * constructors hand rows on as Hashtables keyed by column name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_InOutDataDetail entity.
    /// </summary>
    [Serializable]
    public class Park_InOutDataDetail : Park_InDataDetail
    {
        #region Member Variables

        private System.DateTime _OutDateTime;
        private int _OutControlAddr;
        private string _Photo_Out;
        private string _InCanvas_Out;
        private string _OutLicensePlate;
        private int _Watch_Out;
        private string _OutRemark;
        private string _OutControllerNo;
        private string _OutControllerName;

        #endregion

        #region Constructors

        public Park_InOutDataDetail() { }

        /// <summary>
        /// Passes the table straight to the base constructor and does no work of its own.
        /// </summary>
        public Park_InOutDataDetail(Hashtable dr)
            : base(dr)
        {
        }

        /// <summary>
        /// The base constructor receives the reader first. The body then copies the current row
        /// into a Hashtable and runs ConvertEntity on it, so the reader must already be on a row,
        /// and duplicate column names make Add throw.
        /// </summary>
        public Park_InOutDataDetail(IDataReader dr)
            : base(dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
                ht.Add(dr.GetName(i), dr[i]);
            ConvertEntity(ht);
        }

        #endregion

        /// <summary>
        /// Builds one object per DataTable row through the Hashtable constructor. An empty table
        /// gives an empty list.
        /// </summary>
        public static IList<Park_InOutDataDetail> GetList(DataTable dt)
        {
            IList<Park_InOutDataDetail> list = new List<Park_InOutDataDetail>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                list.Add(new Park_InOutDataDetail(ht));
            }
            return list;
        }

        public override void ConvertEntity(Hashtable dr)
        {
            // Runs the base conversion first so the inherited fields are filled before the exit
            // columns are read.
            base.ConvertEntity(dr);
            try
            {
                // This is an unboxing cast, so it succeeds only when the stored value is a boxed
                // 64-bit integer. An int column or DBNull throws, and CardInID keeps its value.
                // The column read is CardInOutID, but the value lands in the inherited CardInID.
                CardInID = (Int64)dr["CardInOutID"];
            }
            catch { }
            try
            {
                // Converts the raw object, so DBNull throws and OutDateTime keeps its current
                // value, which is DateTime.MinValue on a new object.
                OutDateTime = Convert.ToDateTime(dr["OutDateTime"]);
            }
            catch { }
            try
            {
                OutControlAddr = Convert.ToInt32(dr["OutControlAddr"].ToString());
            }
            catch { }
            try
            {
                // The string columns use ToString, so DBNull becomes an empty string, while a
                // missing column throws on null and is ignored.
                Photo_Out = dr["Photo_Out"].ToString();
            }
            catch { }
            try
            {
                InCanvas_Out = dr["InCanvas_Out"].ToString();
            }
            catch { }
            try
            {
                OutLicensePlate = dr["OutLicensePlate"].ToString();
            }
            catch { }
            try
            {
                // Converts the raw object again, so DBNull throws and Watch_Out stays 0 on a new
                // object.
                Watch_Out = Convert.ToInt32(dr["Watch_Out"]);
            }
            catch { }
            try
            {
                OutRemark = dr["OutRemark"].ToString();
            }
            catch { }

            try
            {
                OutControllerNo = dr["OutControllerNo"].ToString();
            }
            catch { }
            try
            {
                OutControllerName = dr["OutControllerName"].ToString();
            }
            catch { }
        }

        #region Public Properties

        public virtual System.DateTime OutDateTime
        {
            get { return _OutDateTime; }
            set { _OutDateTime = value; }
        }
        public virtual int OutControlAddr
        {
            get { return _OutControlAddr; }
            set { _OutControlAddr = value; }
        }
        public virtual string Photo_Out
        {
            get { return _Photo_Out; }
            set { _Photo_Out = value; }
        }
        public virtual string InCanvas_Out
        {
            get { return _InCanvas_Out; }
            set { _InCanvas_Out = value; }
        }
        public virtual string OutLicensePlate
        {
            get { return _OutLicensePlate; }
            set { _OutLicensePlate = value; }
        }
        public virtual int Watch_Out
        {
            get { return _Watch_Out; }
            set { _Watch_Out = value; }
        }
        public virtual string OutRemark
        {
            get { return _OutRemark; }
            set { _OutRemark = value; }
        }
        public virtual string OutControllerNo
        {
            get { return _OutControllerNo; }
            set { _OutControllerNo = value; }
        }
        public virtual string OutControllerName
        {
            get { return _OutControllerName; }
            set { _OutControllerName = value; }
        }
        #endregion
    }
}
