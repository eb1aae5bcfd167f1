/*
 * Builds duty records from database results. Each input route ends in the same place: the
 * Hashtable constructor passes its table straight through, while the IDataReader and DataRow
 * constructors and the static GetList for a DataTable first copy each column into a Hashtable
 * keyed by column name. ConvertEntity then reads a fixed set of keys and gives absent ones a
 * default. The parameterless constructor skips conversion and leaves every field at its type
 * default.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
namespace tordenia.os.Pub.Duty
{
    [DataContractAttribute]
    public class DutyModel : tordenia.os.Util.ResultData
    {

        public DutyModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">Hashtable</param>
        public DutyModel(Hashtable dr)
        {
            // ConvertEntity is public, so it can also be called again on an existing instance to
            // overwrite every mapped field from a new table.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">IDataReader</param>
        public DutyModel(IDataReader dr)
        {
            // Reads only the row the reader is positioned on and never calls Read, so the caller
            // must advance the reader first; Hashtable.Add throws if two result columns share a
            // name.
            Hashtable ht = new Hashtable();
            // Keys keep the column name's exact case and the Hashtable compares case-sensitively,
            // so a column named dutyid is not found and DutyID stays 0.
            for (int i = 0; i < dr.FieldCount; i++)
                ht.Add(dr.GetName(i), dr[i]);
            ConvertEntity(ht);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr">DataRow</param>
        public DutyModel(DataRow dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.Table.Columns.Count; i++)
                ht.Add(dr.Table.Columns[i].ColumnName, dr[i]);
            ConvertEntity(ht);
        }

        /// <summary>
        /// Returns one model per row in row order; a table with no rows yields an empty list.
        /// </summary>
        public static IList<DutyModel> GetList(DataTable dt)
        {
            IList<DutyModel> objListT = new List<DutyModel>();
            for (int iIndex = 0; iIndex < dt.Rows.Count; iIndex++)
            {
                Hashtable objHashT = new Hashtable();
                foreach (DataColumn objDataColumnT in dt.Columns)
                {
                    objHashT.Add(objDataColumnT.ColumnName, dt.Rows[iIndex][objDataColumnT.ColumnName]);
                }

                objListT.Add(new DutyModel(objHashT));
            }
            return objListT;
        }

        /// <summary>
        /// Description:职务
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Absent columns default to 0, "" or default DateTime; a DBNull in DutyID makes Convert
            // throw because its string form is "", while other numeric or date columns take the default.
            DutyID = dr.ContainsKey("DutyID") ? Convert.ToInt32(dr["DutyID"].ToString()) : 0;
            // DBNull.ToString gives "", so a null database value becomes an empty name; a
            // Hashtable entry holding a C# null instead throws on ToString.
            DutyName = dr.ContainsKey("DutyName") ? dr["DutyName"].ToString() : "";
            Remark = dr.ContainsKey("Remark") ? dr["Remark"].ToString() : "";
            // The DBNull test comes first because converting "" throws. Example: a cell holding 12
            // becomes "12" and then 12; a cell whose text is "12.0" throws FormatException.
            COperID = dr.ContainsKey("COperID") && !(dr["COperID"] is DBNull) ? Convert.ToInt32(dr["COperID"].ToString()) : 0;
            // The value goes through text: DateTime.ToString uses the current culture's general
            // format without fractional seconds, so milliseconds are lost before
            // Convert.ToDateTime parses it back. Absent or DBNull gives DateTime.MinValue.
            CDateTime = dr.ContainsKey("CDateTime") && !(dr["CDateTime"] is DBNull) ? Convert.ToDateTime(dr["CDateTime"].ToString()) : new DateTime();
            LMOperID = dr.ContainsKey("LMOperID") && !(dr["LMOperID"] is DBNull) ? Convert.ToInt32(dr["LMOperID"].ToString()) : 0;
            LMDateTime = dr.ContainsKey("LMDateTime") && !(dr["LMDateTime"] is DBNull) ? Convert.ToDateTime(dr["LMDateTime"].ToString()) : new DateTime();
            // The four string fields are copied as text with no DBNull test, so a DBNull cell
            // becomes "".
            ThirdpartyId = dr.ContainsKey("ThirdpartyId") ? (dr["ThirdpartyId"].ToString()) : ""; //第三方系统的ID
            ThirdpartyDataId = dr.ContainsKey("ThirdpartyDataId") ? (dr["ThirdpartyDataId"].ToString()) : "";   //第三方系统数据的ID
            ThirdpartyPID = dr.ContainsKey("ThirdpartyPID") ? (dr["ThirdpartyPID"].ToString()) : "";    //第三方系统数据的父ID
            ThisLeader = dr.ContainsKey("ThisLeader") ? (dr["ThisLeader"].ToString()) : "";   //上级领导
            // An absent or DBNull status becomes 0 here.
            Status = dr.ContainsKey("Status") && !(dr["Status"] is DBNull) ? Convert.ToInt32(dr["Status"].ToString()) : 0;
        }

        #region Model
        private int _dutyid;
        private string _dutyname;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        /// <summary>
        /// 职务ID号
        /// </summary>
        [DataMemberAttribute]
        public virtual int DutyID
        {
            set { _dutyid = value; }
            get { return _dutyid; }
        }
        /// <summary>
        /// 职务名称
        /// </summary>
        [DataMemberAttribute]
        public virtual string DutyName
        {
            set { _dutyname = value; }
            get { return _dutyname; }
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
        /// Unlike the DutyID through LMDateTime properties, Status and the third-party properties
        /// are not virtual.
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
