/*
 * Describes one reader attached to a controller: its number, its name, a card-number-reverse flag
 * and a usage code. The static From method builds one from a DataRow.
 */
using System;

namespace NORLALIX.Entity
{
    public class Gat2_Reader
    {
        /// <summary>
        /// 门禁读头自动编号
        /// </summary>
        private int fAutoID;

        public int AutoID
        {
            get { return fAutoID; }
            set { fAutoID = value; }
        }
        /// <summary>
        /// 门禁读头所属控制器编号
        /// </summary>
        private string fControllerNo;

        public string ControllerNo
        {
            get { return fControllerNo; }
            set { fControllerNo = value; }
        }
        /// <summary>
        /// 门禁读头的编号
        /// </summary>
        private int fReaderNo;

        public int ReaderNo
        {
            get { return fReaderNo; }
            set { fReaderNo = value; }
        }
        /// <summary>
        ///   门禁读头是否倒卡
        /// </summary>
        private bool fCardNoReverse;

        public bool CardNoReverse
        {
            get { return fCardNoReverse; }
            set { fCardNoReverse = value; }
        }
        /// <summary>
        /// 门禁读头类型
        /// </summary>
        private int fUsage;

        public int Usage
        {
            get { return fUsage; }
            set { fUsage = value; }
        }
        private string fReaderName;

        public string ReaderName
        {
            get { return fReaderName; }
            set { fReaderName = value; }
        }
        /// <summary>
        /// DataRow转Entity
        /// </summary>
        /// <returns>converted entity</returns>
        public static Gat2_Reader From(System.Data.DataRow dr)
        {
            // AutoID, ReaderNo and ReaderName are set only when the column is non-empty, so DBNull
            // leaves 0 or null. A missing column makes the row indexer throw, and a non-numeric
            // number string makes int.Parse throw.
            Gat2_Reader entity = new Gat2_Reader();
            if (dr["AutoID"].ToString() != "")
            {
                entity.AutoID = int.Parse(((dr["AutoID"]).ToString()));
            }
            //门禁控制器编号
            entity.ControllerNo = (dr["ControllerNo"]).ToString();
            //读头编号
            if (dr["ReaderNo"].ToString() != "")
            {
                entity.ReaderNo = int.Parse(((dr["ReaderNo"]).ToString()));
            }
            //读头名称
            if (dr["ReaderName"].ToString() != "")
            {
                entity.ReaderName = (dr["ReaderName"]).ToString();
            }
            // These two lines convert the raw column value directly, with no empty check first, so
            // DBNull here throws InvalidCastException and these columns must be non-null. For
            // example, a bit column holding true gives CardNoReverse true, and an integer 3 gives
            // Usage 3.
            entity.CardNoReverse = System.Convert.ToBoolean(dr["CardNoReverse"]);
            entity.Usage = System.Convert.ToInt32(dr["Usage"]);

            return entity;
        }
    }
}
