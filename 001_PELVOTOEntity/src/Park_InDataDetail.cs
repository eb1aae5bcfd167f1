/*
 * Holds one entry-side vehicle record: two Int64 serial numbers, entry time, entry controller
 * address, photo and canvas strings, plate, shift, remark, and the collector's number and name.
 * The reader and DataTable paths copy columns into a Hashtable keyed by column name and hand it to
 * ConvertEntity, which is virtual so a subclass can extend the mapping. Each column is converted
 * in its own try block and assigned through its virtual property, so a column that fails leaves
 * only that property at its prior value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    ///入口移动补录通道：Park_InDataDetail 对象
    /// </summary>
    [Serializable]
    public class Park_InDataDetail
    {
        /// <summary>
        ///构造函数
        /// </summary>
        public Park_InDataDetail()
        {
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">HashTable的参数</param>
        public Park_InDataDetail(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public Park_InDataDetail(IDataReader dr)
        {
            // Reads the reader's current row only. A repeated column name makes Add throw outside
            // any catch.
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
        public static IList<Park_InDataDetail> GetList(DataTable dt)
        {
            IList<Park_InDataDetail> EntyList = new List<Park_InDataDetail>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dr in dt.Columns)
                {
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                EntyList.Add(new Park_InDataDetail(ht));
            }

            return EntyList;
        }

        ///注释：实体转换函数
        public virtual void ConvertEntity(Hashtable dr)
        {
            try

            {
                // This is an unboxing cast, so the value must be a boxed Int64, for example from a
                // bigint column. A boxed Int32 or a DBNull throws InvalidCastException, and AutoID
                // stays 0.
                AutoID = (Int64)dr["AutoID"];
            }
            catch
            {
            }
            try

            {
                // Same exact-type rule as AutoID: only a boxed Int64 is accepted.
                CardInID = (Int64)dr["CardInID"];
            }
            catch
            {
            }
            try

            {
                // Convert.ToDateTime(object) returns DateTime.MinValue when the key is missing
                // (null) but throws on DBNull, which leaves the previous value.
                InDateTime = Convert.ToDateTime(dr["InDateTime"]);
            }
            catch
            {
            }
            try

            {
                // Goes through ToString, so a missing key throws and is skipped, and a DBNull
                // becomes "" and fails to parse. A value "7" converts to 7.
                InControlAddr = Convert.ToInt32(dr["InControlAddr"].ToString());
            }
            catch
            {
            }
            try

            {
                // For string columns a DBNull becomes an empty string, while a missing key throws
                // on ToString and leaves the property null.
                Photo_In = dr["Photo_In"].ToString();
            }
            catch
            {
            }
            try

            {
                InCanvas_In = dr["InCanvas_In"].ToString();
            }
            catch
            {
            }
            try

            {
                InLicensePlate = dr["InLicensePlate"].ToString();
            }
            catch
            {
            }
            try

            {
                // Unlike InControlAddr, this passes the object itself to Convert.ToInt32. A
                // missing key therefore gives 0 instead of being skipped, while a DBNull still
                // throws and leaves the previous value.
                Watch_In = Convert.ToInt32(dr["Watch_In"]);
            }
            catch
            {
            }
            try

            {
                InRemark = dr["InRemark"].ToString();
            }
            catch
            {
            }
            try

            {
                // The collector number is kept as a string, so no numeric parsing happens here,
                // unlike InControlAddr.
                InControllerNo = dr["InControllerNo"].ToString();
            }
            catch
            {
            }
            try

            {
                InControllerName = dr["InControllerName"].ToString();
            }
            catch
            {
            }
        }

        #region Get Set  方法

        private Int64 _autoid; //注释：客户端补录表流水号

        /// <summary>
        ///注释：客户端补录表流水号
        /// </summary>
        public virtual Int64 AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private Int64 _cardinid; //注释：卡片进场表流水号

        /// <summary>
        ///注释：卡片进场表流水号
        /// </summary>
        public virtual Int64 CardInID
        {
            get { return _cardinid; }
            set { _cardinid = value; }
        }

        private DateTime _indatetime; //注释：入场时间

        /// <summary>
        ///注释：入场时间
        /// </summary>
        public virtual DateTime InDateTime
        {
            get { return _indatetime; }
            set { _indatetime = value; }
        }

        private Int32 _incontroladdr; //注释：入场控制机ID

        /// <summary>
        ///注释：入场控制机ID
        /// </summary>
        public virtual Int32 InControlAddr
        {
            get { return _incontroladdr; }
            set { _incontroladdr = value; }
        }

        private String _photo_in; //注释：入场车辆照片（压缩）

        /// <summary>
        ///注释：入场车辆照片（压缩）
        /// </summary>
        public virtual String Photo_In
        {
            get { return _photo_in; }
            set { _photo_in = value; }
        }

        private String _incanvas_in; //注释：入场画布

        /// <summary>
        ///注释：入场画布
        /// </summary>
        public virtual String InCanvas_In
        {
            get { return _incanvas_in; }
            set { _incanvas_in = value; }
        }

        private String _inlicenseplate; //注释：入场车牌

        /// <summary>
        ///注释：入场车牌
        /// </summary>
        public virtual String InLicensePlate
        {
            get { return _inlicenseplate; }
            set { _inlicenseplate = value; }
        }

        private Int32 _watch_in; //注释：入场班次

        /// <summary>
        ///注释：入场班次
        /// </summary>
        public virtual Int32 Watch_In
        {
            get { return _watch_in; }
            set { _watch_in = value; }
        }

        private String _inremark; //注释：入场备注

        /// <summary>
        ///注释：入场备注
        /// </summary>
        public virtual String InRemark
        {
            get { return _inremark; }
            set { _inremark = value; }
        }

        private String _incontrollerno; //注释：入场收费员编号

        /// <summary>
        ///注释：入场收费员编号
        /// </summary>
        public virtual String InControllerNo
        {
            get { return _incontrollerno; }
            set { _incontrollerno = value; }
        }

        private String _incontrollername; //注释：入场收费员

        /// <summary>
        ///注释：入场收费员
        /// </summary>
        public virtual String InControllerName
        {
            get { return _incontrollername; }
            set { _incontrollername = value; }
        }

        #endregion
    }
}
