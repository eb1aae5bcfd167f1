/*
 * Holds one access-grant detail record that links a grant to a controller, a reader and a time
 * group, with creator and last-modifier stamps and three display names. There are two ways to fill
 * it. The Hashtable constructor or ConvertEntity skips any value that is missing or cannot be
 * converted. The static From method reads a DataRow and lets parse errors escape to the caller.
 * Both paths write through the public properties, and each property only stores into its backing
 * field.
 */
using System;
using System.Collections;

namespace NORLALIX.Entity
{
    public class Gat2_GrantD
    {
        #region 初始化
        public Gat2_GrantD()
        {

        }
        /// <summary>
        /// Fills the new instance at once. Any key that is absent or fails conversion leaves that
        /// property at its default: 0, null or DateTime.MinValue.
        /// </summary>
        public Gat2_GrantD(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Each property is read in its own try block, so one bad value does not stop the rest.
        /// Numbers and dates go through ToString and then Convert. A missing key yields null, whose
        /// ToString throws, and DBNull gives an empty string that Convert rejects; both are caught
        /// and skipped. For example, "42" becomes 42, while "" leaves the old value. Failures leave
        /// fields untouched, so calling this on an existing instance only overwrites the fields
        /// that convert.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { AutoID = System.Convert.ToInt32 (dr["AutoID"].ToString()); }
            catch { }
            try { GrantID = System.Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            // This is a direct cast: a missing key assigns null, while DBNull or a non-string
            // value throws and is swallowed.
            try { ControllerNo = (string)dr["ControllerNo"]; }
            catch { }
            try { ReaderNo = System.Convert.ToInt32(dr["ReaderNo"].ToString()); }
            catch { }
            try { TimeGroupID = System.Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            try { COperID = System.Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Going through ToString and back drops fractional seconds, because the default format
            // stops at seconds: 12:00:00.750 returns as 12:00:00.
            try { CDateTime = System.Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { LMOperID = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { LMDateTime = System.Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { TimeGroupName = (string)dr["TimeGroupName"]; }
            catch { }
            try { ReaderName = (string)dr["ReaderName"]; }
            catch { }
            try { ControllerName = (string)dr["ControllerName"]; }
            catch { }

        }
        #endregion

        #region 属性
       
		/// <summary>
        /// 门禁授权明细自动编号
		/// </summary>
        private int fAutoID;

		public int AutoID
		{
            get { return fAutoID; }
            set { fAutoID = value; }
		}
		/// <summary>
        /// 对应的门禁授权编号
		/// </summary>
        private int fGrantID;

		public int GrantID
		{
            get { return fGrantID; }
            set { fGrantID = value; }
		}
        /// <summary>
        /// 门禁控制器编号
        /// </summary>
        private string fControllerNo;

        public string ControllerNo
        {
            get { return fControllerNo; }
            set { fControllerNo = value; }
        }
		/// <summary>
        /// 门禁读头编号
		/// </summary>
        private int fReaderNo;

		public int ReaderNo
		{
            get { return fReaderNo; }
            set { fReaderNo = value; }
		}
		/// <summary>
        /// 门禁时间组编号
		/// </summary>
        private int fTimeGroupID;

		public int TimeGroupID
		{
            get { return fTimeGroupID; }
            set { fTimeGroupID = value; }
		}

		/// <summary>
        /// 创建人
		/// </summary>
        private int fCOperID;

		public int COperID
		{
            get { return fCOperID; }
            set { fCOperID = value; }
		}
		/// <summary>
        /// 创建时间
		/// </summary>
        private DateTime fCDateTime;

		public DateTime CDateTime
		{
            get { return fCDateTime; }
            set { fCDateTime = value; }
		}
		/// <summary>
        /// 最近修改人
		/// </summary>
        private int fLMOperID;

		public int LMOperID
		{
            get { return fLMOperID; }
            set { fLMOperID = value; }
		}
		/// <summary>
        /// 最近修改时间
		/// </summary>
        private DateTime fLMDateTime;

		public DateTime LMDateTime
		{
            get { return fLMDateTime; }
            set { fLMDateTime = value; }
		}
        /// <summary>
        /// TimeGroupName, ReaderName and ControllerName are filled from same-named keys or columns,
        /// alongside the ID fields, by both conversion paths.
        /// </summary>
        private string fTimeGroupName;

        public string TimeGroupName
        {
            get { return fTimeGroupName; }
            set { fTimeGroupName = value; }
        }
        private string fReaderName;

        public string ReaderName
        {
            get { return fReaderName; }
            set { fReaderName = value; }
        }
        private String fControllerName;

        public String ControllerName
        {
            get { return fControllerName; }
            set { fControllerName = value; }
        }
        #endregion
         /// <summary>
        /// DataRow转Entity
        /// </summary>
        /// <returns>converted entity</returns>
        public static Gat2_GrantD From(System.Data.DataRow dr)
        {
            // Unlike ConvertEntity, this method needs every listed column to exist, or the row
            // indexer throws. A non-empty value that int.Parse or DateTime.Parse rejects also
            // throws out of the method. The empty checks catch DBNull, whose ToString is an empty
            // string, so null columns leave the defaults. ControllerNo is copied without a check,
            // so a null column gives it an empty string rather than null.
            Gat2_GrantD entity = new Gat2_GrantD();
            if (dr["AutoID"].ToString() != "")
            {
                entity.AutoID = int.Parse(((dr["AutoID"]).ToString()));
            }
            if (dr["GrantID"].ToString() != "")
            {
                entity.GrantID = int.Parse(((dr["GrantID"]).ToString()));
            }
             //门禁控制器编号
            entity.ControllerNo= (dr["ControllerNo"]).ToString();
            //读头编号
            if (dr["ReaderNo"].ToString() != "")
            {
                entity.ReaderNo = int.Parse(((dr["ReaderNo"]).ToString()));
            }
             if (dr["TimeGroupID"].ToString() != "")
            {
                entity.TimeGroupID = int.Parse(((dr["TimeGroupID"]).ToString()));
            }
            //时间组名称
            if (dr["TimeGroupName"].ToString() != "")
            {
                // The name columns are assigned only when non-empty, so a null column leaves the
                // name null rather than an empty string.
                entity.TimeGroupName = (dr["TimeGroupName"]).ToString();
            }
            //读头名称
            if (dr["ReaderName"].ToString() != "")
            {
                entity.ReaderName = (dr["ReaderName"]).ToString();
            }
            //控制器名称
            if (dr["ControllerName"].ToString() != "")
            {
                entity.ControllerName = (dr["ControllerName"]).ToString();
            }
             if (dr["COperID"].ToString() != "")
            {
                entity.COperID = int.Parse(((dr["COperID"]).ToString()));
            }
             if (dr["CDateTime"].ToString() != "")
            {
                entity.CDateTime = DateTime.Parse(((dr["CDateTime"]).ToString()));
            }
             if (dr["LMOperID"].ToString() != "")
            {
                entity.LMOperID = int.Parse(((dr["LMOperID"]).ToString()));
            }
             if (dr["LMDateTime"].ToString() != "")
            {
                // As in ConvertEntity, parsing the string form of a date keeps only whole seconds.
                entity.LMDateTime = DateTime.Parse(((dr["LMDateTime"]).ToString()));
            }

            return entity;
        }

    }
}
