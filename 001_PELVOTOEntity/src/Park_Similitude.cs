/*
 * Holds one row of the similar-plate special-character table (its character, count text and ID)
 * and loads it the same way as the other entities. The constructors and GetList turn each row into
 * a column-name Hashtable, and ConvertEntity sets each of the three fields in its own try block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 相似车牌特殊字符
    /// </summary>
    [Serializable]
    public class Park_Similitude
    {
        #region 与数据库映射属性		

        private string _character;

        /// <summary>
        /// 特殊字符
        /// </summary>
        public virtual string Character
        {
            get { return _character; }
            set { _character = value; }
        }

        /// <summary>
        /// Kept as a string, so it is set only when the row's value is already a string; a numeric
        /// column value fails the cast in ConvertEntity and leaves it unchanged.
        /// </summary>
        private string _numbers;

        /// <summary>
        /// 特殊数量
        /// </summary>
        public virtual string Numbers
        {
            get { return _numbers; }
            set { _numbers = value; }
        }
        private int _autoid;

        /// <summary>
        /// ID
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        #endregion


        public Park_Similitude()
        { }

        public Park_Similitude(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Park_Similitude(IDataReader dr)
        {
            Hashtable dict = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dict.Add(dr.GetName(i), ((IDataRecord)dr)[i]);
            }
            ConvertEntity(dict);
        }

        public static IList<Park_Similitude> GetList(DataTable dt)
        {

            IList<Park_Similitude> list = new List<Park_Similitude>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dict = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dict.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new Park_Similitude(dict));
            }
            return list;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // A direct cast: a missing column gives null from the Hashtable and sets the field to
            // null, while DBNull throws InvalidCastException, which is swallowed.
            try { _character = (string)dr["Character"]; }
            catch { }
            try { _numbers = (string)dr["Numbers"]; }
            catch { }
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
        }
    }
}
