/*
 * Builds post records from database results the same way the duty model does: the IDataReader and
 * DataRow constructors and the static GetList copy columns into a Hashtable keyed by exact column
 * name, and the Hashtable constructor takes one directly. ConvertEntity then maps a fixed set of
 * keys onto properties, defaulting any absent key. The parameterless constructor does no
 * conversion, leaving every field at its type default.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.Post
{
    [DataContractAttribute]
    public class PostModel : tordenia.os.Util.ResultData
    {

        public PostModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public PostModel(Hashtable dr)
        {
            // ConvertEntity is public, so callers may also reuse an existing instance by passing
            // it another table; every mapped field is overwritten.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">IDataReader</param>
        public PostModel(IDataReader dr)
        {
            // Only the current row is copied; the reader must already have been advanced with
            // Read, and this constructor does not move it.
            Hashtable ht = new Hashtable();
            // Hashtable.Add throws ArgumentException when two columns share a name, such as the
            // same name selected from two joined tables.
            for (int i = 0; i < dr.FieldCount; i++)
                ht.Add(dr.GetName(i), dr[i]);
            ConvertEntity(ht);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">DataRow</param>
        public PostModel(DataRow dr)
        {
            Hashtable ht = new Hashtable();
            // Each cell is read by index; DBNull values are copied unchanged and handled by
            // ConvertEntity.
            for (int i = 0; i < dr.Table.Columns.Count; i++)
                ht.Add(dr.Table.Columns[i].ColumnName, dr[i]);
            ConvertEntity(ht);
        }

        /// <summary>
        /// One PostModel per row in row order; an empty table yields an empty list, and a null
        /// table throws.
        /// </summary>
        public static IList<PostModel> GetList(DataTable dt)
        {
            IList<PostModel> objListT = new List<PostModel>();
            for (int iIndex = 0; iIndex < dt.Rows.Count; iIndex++)
            {
                Hashtable objHashT = new Hashtable();
                foreach (DataColumn objDataColumnT in dt.Columns)
                {
                    // Cells are looked up by column name; the Hashtable keeps the name's case, so
                    // ConvertEntity only matches columns spelled exactly like its keys.
                    objHashT.Add(objDataColumnT.ColumnName, dt.Rows[iIndex][objDataColumnT.ColumnName]);
                }

                objListT.Add(new PostModel(objHashT));
            }
            return objListT;
        }
        /// <summary>
        /// De ConvertEntity
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Missing columns fall back to 0, "" or default DateTime. A present column holding
            // DBNull gives "" from ToString, so Convert.ToInt32 throws for PostID, while the other
            // numeric or date fields take the default and string fields become "".
            PostID = dr.ContainsKey("PostID") ? Convert.ToInt32(dr["PostID"].ToString()) : 0;
            // PostName and Remark use ToString directly, so DBNull turns into "" but a null value
            // placed in a Hashtable by a caller throws.
            PostName = dr.ContainsKey("PostName") ? dr["PostName"].ToString() : "";
            Remark = dr.ContainsKey("Remark") ? dr["Remark"].ToString() : "";
            // Example: an int cell 7 becomes "7" and then 7; a DBNull cell skips Convert and gives
            // 0.
            COperID = dr.ContainsKey("COperID") && !(dr["COperID"] is DBNull) ? Convert.ToInt32(dr["COperID"].ToString()) : 0;
            // Dates are converted to text with the current culture and parsed back, dropping
            // fractional seconds; absent or DBNull gives DateTime.MinValue.
            CDateTime = dr.ContainsKey("CDateTime") && !(dr["CDateTime"] is DBNull) ? Convert.ToDateTime(dr["CDateTime"].ToString()) : new DateTime();
            LMOperID = dr.ContainsKey("LMOperID") && !(dr["LMOperID"] is DBNull) ? Convert.ToInt32(dr["LMOperID"].ToString()) : 0;
            LMDateTime = dr.ContainsKey("LMDateTime") && !(dr["LMDateTime"] is DBNull) ? Convert.ToDateTime(dr["LMDateTime"].ToString()) : new DateTime();
            ThirdpartyId = dr.ContainsKey("ThirdpartyId") ? (dr["ThirdpartyId"].ToString()) : ""; //第三方系统的ID
            ThirdpartyDataId = dr.ContainsKey("ThirdpartyDataId") ? (dr["ThirdpartyDataId"].ToString()) : "";   //第三方系统数据的ID
            ThirdpartyPID = dr.ContainsKey("ThirdpartyPID") ? (dr["ThirdpartyPID"].ToString()) : "";    //第三方系统数据的父ID
            ThisLeader = dr.ContainsKey("ThisLeader") ? (dr["ThisLeader"].ToString()) : "";   //上级领导
            // Status falls back to 0 when absent or DBNull.
            Status = dr.ContainsKey("Status") && !(dr["Status"] is DBNull) ? Convert.ToInt32(dr["Status"].ToString()) : 0;
        }

        #region Model
        private int _postid;
        private string _postname;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        /// <summary>
        /// 岗位ID号
        /// </summary>
        [DataMemberAttribute]
        public virtual int PostID
        {
            set { _postid = value; }
            get { return _postid; }
        }
        /// <summary>
        /// 岗位名称
        /// </summary>
        [DataMemberAttribute]
        public virtual string PostName
        {
            set { _postname = value; }
            get { return _postname; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMemberAttribute]
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 创建人ID
        /// </summary>
        [DataMemberAttribute]
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMemberAttribute]
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 修改人ID
        /// </summary>
        [DataMemberAttribute]
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMemberAttribute]
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }

        /// <summary>
        /// Status and the four third-party string properties are not virtual, unlike PostID through
        /// LMDateTime.
        /// </summary>
        private int _status;
        [DataMemberAttribute]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        
        /// <summary>
        /// 第三方系统的ID
        /// </summary>
        private string _ThirdpartyId;
        [DataMemberAttribute]
        public string ThirdpartyId
        {
            get
            {
                return _ThirdpartyId;
            }

            set
            {
                _ThirdpartyId = value;
            }
        }

        /// <summary>
        /// 第三方系统数据的ID
        /// </summary>
        private string _ThirdpartyDataId;
        [DataMemberAttribute]
        public string ThirdpartyDataId
        {
            get
            {
                return _ThirdpartyDataId;
            }

            set
            {
                _ThirdpartyDataId = value;
            }
        }

        /// <summary>
        /// 第三方系统数据的父ID
        /// </summary>
        private string _ThirdpartyPID;
        [DataMemberAttribute]
        public string ThirdpartyPID
        {
            get
            {
                return _ThirdpartyPID;
            }

            set
            {
                _ThirdpartyPID = value;
            }
        }

               /// <summary>
        /// 上级领导
        /// </summary>
        private string _ThisLeader;
        [DataMemberAttribute]
        public string ThisLeader
        {
            get
            {
                return _ThisLeader;
            }

            set
            {
                _ThisLeader = value;
            }
        }
        #endregion
    }
}
