/*
 * Maps a row linking a role id to a port id with an ordering number into an object. Reader,
 * Hashtable and DataTable inputs all reach ConvertEntity as a column-name Hashtable. Each of the
 * four integer columns is converted separately through ToString and Convert.ToInt32, so any column
 * that is missing, DBNull or non-numeric stays 0 on a new instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_ExamineRolePortRelation 。
    /// </summary>	
    [Serializable]
    public class Pub_ExamineRolePortRelation
    {
        public Pub_ExamineRolePortRelation()
        { }
        #region Model
        public Pub_ExamineRolePortRelation(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExamineRolePortRelation(IDataReader dr)
        {
            Hashtable obj = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                obj.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(obj);
        }

        public static IList<Pub_ExamineRolePortRelation> GetList(DataTable dt)
        {
            IList<Pub_ExamineRolePortRelation> obj = new List<Pub_ExamineRolePortRelation>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable objHT = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    objHT.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                obj.Add(new Pub_ExamineRolePortRelation(objHT));
            }
            return obj;
        }
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // These keys are spelled AutoID, PortID and RoleID. Because the lookup is
                // case-sensitive, a result set returning AutoId would leave this field unset.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                _portid = Convert.ToInt32(dr["PortID"].ToString());
            }
            catch
            { }
            try
            {
                _roleid = Convert.ToInt32(dr["RoleID"].ToString());
            }
            catch
            { }
            try
            {
                // For example, an OrderNum column holding the text 2.5 fails ToInt32 and reads
                // back as 0, the same as a real order of 0.
                _ordernum = Convert.ToInt32(dr["OrderNum"].ToString());
            }
            catch
            { }
        }
        private int _autoid;
        private int _portid;
        private int _roleid;
        private int _ordernum;
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual int PortID
        {
            get { return _portid; }
            set { _portid = value; }
        }
        public virtual int RoleID
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        public virtual int OrderNum
        {
            get { return _ordernum; }
            set { _ordernum = value; }
        }
        #endregion Model
    }
}
