/*
 * Maps a row holding an AutoId and a ControllerNo into an object. The IDataReader constructor and
 * GetList both build a Hashtable of column name to value and hand it to ConvertEntity. Each of the
 * two columns is read in its own try/catch, so a failing AutoId does not stop ControllerNo from
 * loading.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_AudioController 。
    /// </summary>	
    [Serializable]
    public class Pub_AudioController
    {
        public Pub_AudioController()
        { }
        #region Model
        public Pub_AudioController(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_AudioController(IDataReader dr)
        {
            Hashtable obj = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                obj.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(obj);
        }

        public static IList<Pub_AudioController> GetList(DataTable dt)
        {
            IList<Pub_AudioController> obj = new List<Pub_AudioController>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable objHT = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    objHT.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                obj.Add(new Pub_AudioController(objHT));
            }
            return obj;
        }
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // A DBNull or non-numeric AutoId leaves the id at 0 on a new instance.
                _autoid = Convert.ToInt32(dr["AutoId"].ToString());
            }
            catch
            { }
            try
            {
                // A missing key assigns null, while a DBNull value throws on the cast and the
                // exception is swallowed.
                _controllerno = (string)dr["ControllerNo"];
            }
            catch
            { }
        }
        private int _autoid;
        private string _controllerno;
        public virtual int AutoId
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        #endregion Model

    }
}
