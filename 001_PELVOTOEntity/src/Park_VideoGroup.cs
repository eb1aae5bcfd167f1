/*
 * Represents one video-group row and converts columns directly, with no per-field try/catch. The
 * IDataReader and DataRow constructors therefore throw when a column is missing or an integer
 * column holds DBNull. ConvertEntity on a Hashtable skips only entries that are null.
 */
using System;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 视频分组表
    /// </summary>
    [Serializable]
    public class Park_VideoGroup
    {       
        private Int32 _GroupId ;

        private string _GroupName ;

        private Int32 _GroupType ;

        private Int32 _GroupOrder ;

        public Park_VideoGroup()
        {
        }

        public Park_VideoGroup(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Park_VideoGroup(IDataReader dr)
        {
            // Convert.ToString turns DBNull into an empty string, but Convert.ToInt32 on DBNull
            // throws InvalidCastException, so all three integer columns must hold values.
            GroupId = Convert.ToInt32(dr["GroupId"]);
            GroupName = Convert.ToString(dr["GroupName"]);
            GroupType = Convert.ToInt32(dr["GroupType"]);
            GroupOrder = Convert.ToInt32(dr["GroupOrder"]);
        }

        public Park_VideoGroup(DataRow dr)
        {
            GroupId = Convert.ToInt32(dr["GroupId"]);
            GroupName = Convert.ToString(dr["GroupName"]);
            GroupType = Convert.ToInt32(dr["GroupType"]);
            GroupOrder = Convert.ToInt32(dr["GroupOrder"]);
        }

        public void ConvertEntity(Hashtable dr)
        {
            // GroupId is also skipped when its text is empty, which covers DBNull. The other keys
            // are only null-checked, so DBNull in GroupType or GroupOrder reaches Convert.ToInt32
            // and throws.
            if (dr["GroupId"] != null && (dr["GroupId"].ToString()!=""))
                GroupId = Convert.ToInt32(dr["GroupId"]);
            if (dr["GroupName"] != null)
                GroupName = Convert.ToString(dr["GroupName"]);
            if (dr["GroupType"] != null)
                GroupType = Convert.ToInt32(dr["GroupType"]);
            if (dr["GroupOrder"] != null)
                GroupOrder = Convert.ToInt32(dr["GroupOrder"]);
        }

        public virtual Int32 GroupId { get => _GroupId; set => _GroupId = value; }
        public virtual string GroupName { get => _GroupName; set => _GroupName = value; }
        public virtual Int32 GroupType { get => _GroupType; set => _GroupType = value; }
        public virtual Int32 GroupOrder { get => _GroupOrder; set => _GroupOrder = value; }
    }
}
