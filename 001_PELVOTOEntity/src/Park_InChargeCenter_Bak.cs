/*
 * Extends Park_InChargeCenter with who made a backup copy of a record and when, adding an operator
 * ID, an operator name and a date-time. The ConvertEntity override runs the base conversion first
 * and then reads the three extra columns, so one Hashtable fills both the inherited and the added
 * fields. After the base constructor has run, the reader constructor copies the current row into a
 * Hashtable and converts it again through this override. GetList builds one object per DataTable
 * row through the Hashtable constructor.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
namespace PELVOTO.Entity
{
    /// <summary>
    ///收费员和中心收费员收费当班历史记录：Park_InChargeCenter_Bak对象
    /// </summary>
    [Serializable]
    public class Park_InChargeCenter_Bak :Park_InChargeCenter
    {
        /// <summary>
        ///构造函数
        /// </summary>
        public Park_InChargeCenter_Bak()
        {
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">HashTable的参数</param>
        public Park_InChargeCenter_Bak(Hashtable dr) : base(dr)
        {
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public Park_InChargeCenter_Bak(IDataReader dr) : base(dr)
        {
            Hashtable ht = new Hashtable();
            
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            this.ConvertEntity(ht);
        }

        /// <summary>
        /// 注释:根据DataTable初始化对象列表
        /// </summary>
        /// <param name="dt">DataTable的参数</param>
        public static IList<Park_InChargeCenter_Bak> GetList(DataTable dt)
        {
            IList<Park_InChargeCenter_Bak> EntyList = new List<Park_InChargeCenter_Bak>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dr in dt.Columns)
                {
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                EntyList.Add(new Park_InChargeCenter_Bak(ht));
            }

            return EntyList;
        }

        ///注释：实体转换函数
        public override void ConvertEntity(Hashtable dr)
        {
            base.ConvertEntity(dr);
            // BakOperID and BakOperName share one try. If the ID cannot be converted, the name is
            // not read and stays null. A DBNull ID throws, while a missing key gives 0 and lets
            // the name be read.
            try

            {
                BakOperID = Convert.ToInt32(dr["BakOperID"]);
                BakOperName = dr["BakOperName"].ToString();
            }
            catch
            {
            }
            try

            {
                // A missing key passes null and yields DateTime.MinValue. A DBNull throws and
                // leaves the field at its previous value.
                BakDateTime =Convert.ToDateTime(dr["BakDateTime"]);
            }
            catch
            {
            }
        }

        #region Get Set  方法

        private int bakOperID;//注释：操作员编号

        /// <summary>
        ///注释：操作员编号
        /// </summary>
        public virtual int BakOperID
        {
            get { return bakOperID; }
            set { bakOperID = value; }
        }

        private DateTime bakDateTime;//注释：备份日期时间
        /// <summary>
        ///注释：备份日期时间
        /// </summary>
        public virtual DateTime BakDateTime
        {
            get { return bakDateTime; }
            set { bakDateTime = value; }
        }

        /// <summary>
        /// Backs BakOperName despite its shorter name.
        /// </summary>
        private string operName;//注释：备份操作员

        /// <summary>
        ///注释：备份操作员
        /// </summary>
        public virtual string BakOperName
        {
            get { return operName; }
            set { operName = value; }
        }
        #endregion
    }
}
