/*
 * Carries one person-and-card record: identity, card numbers, balance and password, daily and
 * subsidy totals, and department and class grouping. It is either built empty and set by property,
 * or built from a Hashtable keyed by column name, whose constructor hands the row straight to
 * ConvertEntity. ConvertEntity copies text columns as they are and parses numeric and date columns
 * only when their text is non-empty. The seven private fields in the Model region back the
 * explicit properties; the rest are auto-properties.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace ELVENIX.Entity
{
    /// <summary>
    /// OCSDemo_Emp
    /// </summary>
    [Serializable]
    public class OCSDemo_Emp
     {
         public OCSDemo_Emp()
         { }
         /// <summary>
         /// A null dr throws NullReferenceException at the first key lookup, and any parse
         /// exception from ConvertEntity escapes the constructor.
         /// </summary>
         public OCSDemo_Emp(Hashtable dr)
         {
             ConvertEntity(dr);
         }
         #region   Entity

         /// <summary>
         /// Walks the columns in a fixed order and assigns only keys that are present, since a
         /// missing Hashtable key reads back null; untouched properties keep their defaults, and
         /// the nullable dates stay null. A FormatException or OverflowException partway through
         /// leaves earlier columns assigned and later ones untouched. Numbers and dates parse with
         /// the current culture.
         /// </summary>
         public void ConvertEntity(Hashtable row)
         {
             // The empty-text test lets DBNull.Value, whose ToString is empty, skip the parse:
             // DBNull leaves Empsysid at 0, while "1024" sets it to 1024.
             if (row["Empsysid"] != null && row["Empsysid"].ToString() != "")
             {
                 Empsysid = int.Parse(row["Empsysid"].ToString());
             }
             // Text columns skip the empty test, so DBNull.Value arrives as "" rather than null.
             if (row["Empid"] != null)
             {
                 Empid = row["Empid"].ToString();
             }
             if (row["Empname"] != null)
             {
                 Empname = row["Empname"].ToString();
             }
             if (row["CardNo"] != null)
             {
                 CardNo = row["CardNo"].ToString();
             }
             if (row["Cardid"] != null)
             {
                 Cardid = row["Cardid"].ToString();
             }
             if (row["XFMoney"] != null && row["XFMoney"].ToString() != "")
             {
                 // For example "12.50" becomes 12.50m under a culture whose decimal separator is a
                 // period.
                 XFMoney = decimal.Parse(row["XFMoney"].ToString());
             }
             if (row["XFPassword"] != null)
             {
                 XFPassword = row["XFPassword"].ToString();
             }
             if (row["CardStatus"] != null && row["CardStatus"].ToString() != "")
             {
                 CardStatus = int.Parse(row["CardStatus"].ToString());
             }
             if (row["DailySum"] != null && row["DailySum"].ToString() != "")
             {
                 DailySum = decimal.Parse(row["DailySum"].ToString());
             }
             if (row["UpdateDate"] != null && row["UpdateDate"].ToString() != "")
             {
                 // Because UpdateDate is nullable, an empty or missing column leaves it null
                 // rather than DateTime.MinValue.
                 UpdateDate = DateTime.Parse(row["UpdateDate"].ToString());
             }
             if (row["SubsidyAmount"] != null && row["SubsidyAmount"].ToString() != "")
             {
                 SubsidyAmount = decimal.Parse(row["SubsidyAmount"].ToString());
             }
             if (row["SubsidyDate"] != null && row["SubsidyDate"].ToString() != "")
             {
                 SubsidyDate = DateTime.Parse(row["SubsidyDate"].ToString());
             }

             // DeptID and OrgID parse as int, so text such as "3A" throws FormatException and
             // stops DeptName, OrgName and NumNo from being read.
             if (row["DeptID"] != null && row["DeptID"].ToString() != "")
             {
                 DeptID = int.Parse(row["DeptID"].ToString());
             }
             if (row["OrgID"] != null && row["OrgID"].ToString() != "")
             {
                 OrgID = int.Parse(row["OrgID"].ToString());
             }
             if (row["DeptName"] != null)
             {
                 DeptName = row["DeptName"].ToString();
             }
             if (row["OrgName"] != null)
             {
                 OrgName = row["OrgName"].ToString();
             }
             if (row["NumNo"] != null)
             {
                 NumNo = row["NumNo"].ToString();
             }

         }

        /// <summary>
        /// 当日消费额
        /// </summary>
        public decimal DailySum { get; set; }

        /// <summary>
        /// 最新操作日期
        /// </summary>
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// 消费次数
        /// </summary>
        public int ConsumeSeqNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int CardStatus { get; set; }

        /// <summary>
        /// 补助日消费累计额
        /// </summary>
        [DataMember]
        public decimal SubsidyAmount { get; set; }

        /// <summary>
        /// 最近补助消费时间
        /// </summary>
        [DataMember]
        public DateTime? SubsidyDate { get; set; }

        /// <summary>
        /// 学号
        /// </summary>
        public string NumNo { get; set; }

        /// <summary>
        /// 班级号
        /// </summary>
        public int OrgID { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        /// 学院号
        /// </summary>
        public int DeptID { get; set; }

        /// <summary>
        /// 学院名称
        /// </summary>
        public string DeptName { get; set; }

        #region Model
        /// <summary>
        /// Backing storage for the explicit properties below; only their accessors read or write
        /// these fields.
        /// </summary>
        private int _empsysid;
        private string _empid;
        private string _empname;
        private string _cardno;
        private string _cardid;
        private decimal _xfmoney;
        private string _xfpassword;
        /// <summary>
        /// 
        /// </summary>
        public int Empsysid
        {
            set { _empsysid = value; }
            get { return _empsysid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Empid
        {
            set { _empid = value; }
            get { return _empid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Empname
        {
            set { _empname = value; }
            get { return _empname; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string Cardid
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal XFMoney
        {
            set { _xfmoney = value; }
            get { return _xfmoney; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string XFPassword
        {
            set { _xfpassword = value; }
            get { return _xfpassword; }
        }
        #endregion
        #endregion
    }
}
