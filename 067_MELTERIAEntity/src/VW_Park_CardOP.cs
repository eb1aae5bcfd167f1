/*
 * Maps one row of a card-operation listing onto an entity. It holds the company, staff number,
 * card id, bound number, a title and content, the plate, item, operation type, time, collector and
 * deposit. Rows arrive as a Hashtable, the current row of an IDataReader, or every row of a
 * DataTable. The reader and table paths copy the columns into a Hashtable keyed by exact column
 * name before calling ConvertEntity. ConvertEntity fills each field in its own try block, so a
 * missing or bad column leaves only that field at its default.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MELTERIA.Entity
{
    [Serializable]
    public class VW_Park_CardOP
    {

        /// <summary>
        /// All fields are filled only by ConvertEntity or the property setters. The defaults are
        /// null for strings, DateTime.MinValue and 0.
        /// </summary>
        private string _deptname;  //卡片权属公司物业
        private string _userno;  //工号
        private string _cardid;  //卡片ID
        private string _numno;  //绑定号码
        private string _fstname;  //标题名
        private string _sndname;  //内容
        private string _carplate;  //车牌
        private string _itemname;  //处理项目
        private string _operatetype;  //操作类型
        private DateTime _paydatetime;  //操作时间
        private string _tolloper;  //收费员
        private decimal _foregift;  //押金


        #region Constructor

        public VW_Park_CardOP()
        { }

        public VW_Park_CardOP(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Uses only the reader's current row, which the caller reaches with Read. Two columns with
        /// one name make Hashtable.Add throw, and this constructor does not catch it.
        /// </summary>
        public VW_Park_CardOP(IDataReader dr)
        {
            var dictionary = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dictionary.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dictionary);
        }

        /// <summary>
        /// Each row becomes its own Hashtable and entity, in row order. An empty table gives an
        /// empty list, never null.
        /// </summary>
        public static IList<VW_Park_CardOP> GetList(DataTable dt)
        {
            IList<VW_Park_CardOP> list = new List<VW_Park_CardOP>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dictionary = new System.Collections.Hashtable();
                foreach (DataColumn colum in dt.Columns)
                {
                    dictionary.Add(colum.ColumnName, dt.Rows[i][colum.ColumnName]);
                }
                list.Add(new VW_Park_CardOP(dictionary));
            }
            return list;
        }

        /// <summary>
        /// Every lookup is case-sensitive, so a column named cardid would not fill CardID.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {

            // String fields use ToString, which tells the two kinds of absence apart: a NULL
            // column stores an empty string, while a missing key throws inside the try and leaves
            // null.
            try { _deptname = dr["DeptName"].ToString(); }
            catch { }

            try { _userno = dr["UserNo"].ToString(); }
            catch { }

            try { _cardid = dr["CardID"].ToString(); }
            catch { }

            try { _numno = dr["NumNo"].ToString(); }
            catch { }

            try { _fstname = dr["FstName"].ToString(); }
            catch { }

            try { _sndname = dr["SndName"].ToString(); }
            catch { }

            // The plate is copied as text without any format check.
            try { _carplate = dr["CarPlate"].ToString(); }
            catch { }

            try { _itemname = dr["ItemName"].ToString(); }
            catch { }

            try { _operatetype = dr["OperateType"].ToString(); }
            catch { }

            // The default DateTime text drops fractional seconds, so an operation at 08:15:30.400
            // is stored as 08:15:30. A NULL or missing column leaves DateTime.MinValue.
            try { _paydatetime = Convert.ToDateTime(dr["PayDateTime"].ToString()); }
            catch { }

            try { _tolloper = dr["TollOper"].ToString(); }
            catch { }

            // Parsed from the decimal's current-culture text. A NULL deposit fails and leaves 0,
            // the same as a deposit of zero.
            try { _foregift = Convert.ToDecimal(dr["Foregift"].ToString()); }
            catch { }

        }

        #endregion Constructor

        #region Private variables and properties


        /// <summary>
        /// The properties only wrap the fields. Setting one after ConvertEntity replaces the
        /// converted value, with no conversion or check.
        /// </summary>
        public virtual string DeptName { get { return _deptname; } set { _deptname = value; } }

        /// <summary>
        /// 工号
        /// </summary>
        public virtual string UserNo { get { return _userno; } set { _userno = value; } }

        /// <summary>
        /// 卡片ID
        /// </summary>
        public virtual string CardID { get { return _cardid; } set { _cardid = value; } }

        /// <summary>
        /// 绑定号码
        /// </summary>
        public virtual string NumNo { get { return _numno; } set { _numno = value; } }

        /// <summary>
        /// 标题名
        /// </summary>
        public virtual string FstName { get { return _fstname; } set { _fstname = value; } }

        /// <summary>
        /// 内容
        /// </summary>
        public virtual string SndName { get { return _sndname; } set { _sndname = value; } }

        /// <summary>
        /// 车牌
        /// </summary>
        public virtual string CarPlate { get { return _carplate; } set { _carplate = value; } }

        /// <summary>
        /// 处理项目
        /// </summary>
        public virtual string ItemName { get { return _itemname; } set { _itemname = value; } }

        /// <summary>
        /// 操作类型
        /// </summary>
        public virtual string OperateType { get { return _operatetype; } set { _operatetype = value; } }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime PayDateTime { get { return _paydatetime; } set { _paydatetime = value; } }

        /// <summary>
        /// 收费员
        /// </summary>
        public virtual string TollOper { get { return _tolloper; } set { _tolloper = value; } }

        /// <summary>
        /// 押金
        /// </summary>
        public virtual decimal Foregift { get { return _foregift; } set { _foregift = value; } }

        #endregion Private variables and properties

    }
}
