/*
 * Holds one dining room's ID, name and remark, and can fill itself from a Hashtable row by column
 * name through ConvertEntity.
 */
using System;
using System.Collections;

namespace ELVENIX.Entity
{
    /// <summary>
    /// Toll_DiningRoom
    /// </summary>
    [Serializable]
	public class Toll_DiningRoom
	{
	    #region ctor
            public Toll_DiningRoom()
            { }

            /// <summary>
            /// A null dr throws NullReferenceException at the first key lookup inside
            /// ConvertEntity.
            /// </summary>
            public Toll_DiningRoom(Hashtable dr)
            {
                ConvertEntity(dr);
            }
	    #endregion
        #region   Entity

        /// <summary>
        /// Copies only keys that are present; DBNull.Value leaves AutoID at 0 through the
        /// empty-text test but turns RoomName or Remark into "". Text like "A1" makes int.Parse
        /// throw before the names are read.
        /// </summary>
        public void ConvertEntity(Hashtable row)
        {
            if (row["AutoID"] != null && row["AutoID"].ToString() != "")
            {
                AutoID = int.Parse(row["AutoID"].ToString());
            }
            if (row["RoomName"] != null)
            {
                RoomName = row["RoomName"].ToString();
            }
            if (row["Remark"] != null)
            {
                Remark = row["Remark"].ToString();
            }
        }

        #region Model
        private int _autoid;
        private string _roomname;
        private string _remark;
        /// <summary>
        /// 
        /// </summary>
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 房间名称
        /// </summary>
        public string RoomName
        {
            set { _roomname = value; }
            get { return _roomname; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        #endregion
        #endregion
    }
}
