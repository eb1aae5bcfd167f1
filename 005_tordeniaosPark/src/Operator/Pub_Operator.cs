/*
 * Defines Pub_Operator, a plain property bag for one operator account, and OperatortProcessor, the
 * DBResultSetProcessor that produces Pub_Operator objects from a DataRow.
 */
using tordenia.os.Util;
using System;
using System.Data;

namespace tordenia.os.Park.Operator
{
    /// <summary>
    /// Most fields are nullable value types so a record can leave them unset. OperID, SyncType,
    /// SyncVersion, LoginCount and OperStatus are not nullable and read 0 until assigned, and
    /// string fields default to null.
    /// </summary>
    public class Pub_Operator
    {
        public string UserNo { get; set; }
        public short OperID { get; set; }
        public string OperNo { get; set; }
        public string OperName { get; set; }
        public string CardID { get; set; }
        public string Psw { get; set; }
        public byte? Status { get; set; }
        public byte? LoginRoleID { get; set; }
        public DateTime? OperDateTime { get; set; }
        public byte? LangID { get; set; }
        public short? LoginMode { get; set; }
        public string Remark { get; set; }
        public short? COperID { get; set; }
        public DateTime? CDateTime { get; set; }
        public short? LMOperID { get; set; }
        public DateTime? LMDateTime { get; set; }
        public string TaxOperNo { get; set; }
        public short? ChargeDept { get; set; }
        public short SyncType { get; set; }
        public int SyncVersion { get; set; }
        public int LoginCount { get; set; }
        public DateTime? LastLoginTime { get; set; }
        public string LastLoginIP { get; set; }
        public bool? HasSend { get; set; }
        public bool? IsPrimary { get; set; }
        public string StateName { get; set; }
        public string Description { get; set; }
        public string Reason { get; set; }
        public byte? Level { get; set; }
        public short OperStatus { get; set; }
        public bool? IsBusiness { get; set; }
        public short? BusinessID { get; set; }


    }

    public class OperatortProcessor : DBResultSetProcessor
    {
        /// <summary>
        /// Returns the new Pub_Operator typed as object, so callers going through
        /// DBResultSetProcessor must cast the result back.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
               Pub_Operator entloy=new Pub_Operator();
               return entloy;
        }
    }
}
