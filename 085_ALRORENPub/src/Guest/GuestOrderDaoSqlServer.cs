/*
 * Reads and updates visit orders in the Pub_ExamineOrder table through the DbContext passed to the
 * constructor. All read queries start from SQL_GET and append an extra "AND" condition, and each
 * returned row goes through ProcessResultSet. That method maps the columns onto a GuestOrderModel
 * and loads the matching guest through a GuestInfoDao that is created on first use and shares the
 * same DbContext. Writes build SQL text with string.Format: string arguments pass through
 * SqlEscape first, and numeric arguments are formatted straight in. The list queries return null,
 * not an empty list, when no row matches.
 */
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ALROREN.Pub.Guest
{
    /// <summary>
    /// 访客机订单Dao实现，SqlServer
    /// </summary>
    public class GuestOrderDaoSqlServer : GuestOrderDao
    {
        /// <summary>
        /// The WHERE clause keeps orders that are either checked out (CallBackState=1) with a
        /// non-empty CardNo, or have BindType=0. Appended "AND" conditions apply to that whole
        /// group. The LEFT JOINs add names for the card, company, user and both operators, and a
        /// join with no match gives NULL.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.AudioNo,a.ApplyDate,a.UsefulDate,a.InvaliDate,a.ExamineCompanyID,a.ApplyPersonID,a.ApplyCausation
                       ,a.ExamineUserID,a.CardNo,a.COperID,a.CallBackState,a.CallBackCOperID,a.CallBackCDateTime,a.Remark,a.BindType
                       ,a.QrCode,a.UploadStatus,a.UploadTime
                       ,c.NumNo,d.FullName AS GuestedCompany,f.UserName AS GuestedUser,g.OperName,h.OperName AS CallBackOperName
                  FROM Pub_ExamineOrder a 
             LEFT JOIN Pub_CardInfo c ON a.CardNo=c.CardNo
             LEFT JOIN Pub_ExamineCompany d ON a.ExamineCompanyID=d.AutoID
             LEFT JOIN Pub_ExamineCompanyUser f ON a.ApplyPersonID=f.AutoID
             LEFT JOIN Pub_Operator g ON a.COperID=g.OperID
             LEFT JOIN Pub_Operator h ON a.CallBackCOperID=h.OperID
                 WHERE ((a.CallBackState=1 and Len(ISNULL(a.CardNo,''))>0) OR a.BindType=0)";

        /// <summary>
        /// The same context is passed on to the GuestInfoDao below, so both DAOs work on one
        /// connection setup.
        /// </summary>
        private DbContext _db;
        public GuestOrderDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        private GuestInfoDao _guestInfoDao = null;
        private GuestInfoDao GuestInfoDao
        {
            get
            {
                // Created once, on the first ProcessResultSet call, and reused for every later
                // row.
                if (_guestInfoDao == null)
                {
                    _guestInfoDao = PubFactory.GetDao<GuestInfoDao>(_db);
                }
                return _guestInfoDao;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside the quoted literal, for example
            // O'Neil becomes O''Neil. Null stays null, and string.Format renders null as empty
            // text, so a null order number is compared with ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转换成访客机订单模型
        /// </summary>
        /// <param name="row"></param>
        /// <returns>GuestOrderModel</returns>
        public GuestOrderModel ProcessResultSet(DataRow row)
        {
            GuestOrderModel item = new GuestOrderModel();
            
            // AutoID and ApplyDate are converted without a DBNull check, so every row must carry
            // both values; Convert on DBNull throws for these types.
            item.AutoID = Convert.ToInt64(row["AutoID"]);
            // The order number comes from the AudioNo column, which is also the column every
            // string-keyed method below filters on.
            item.OrderNo = Convert.ToString(row["AudioNo"]);
            item.ApplyCausation = Convert.ToString(row["ApplyCausation"]);
            item.CardNo = Convert.ToString(row["CardNo"]);
            item.NumNo = Convert.ToString(row["NumNo"]);
            item.ApplyDate = Convert.ToDateTime(row["ApplyDate"]);
            // Each nullable column is converted only when it has a value; otherwise the model
            // keeps its default for that property.
            if (row["UsefulDate"] != DBNull.Value)
            {
                item.UsefulDate = Convert.ToDateTime(row["UsefulDate"]);
            }
            if (row["InvaliDate"] != DBNull.Value)
            {
                item.InvaliDate = Convert.ToDateTime(row["InvaliDate"]);
            }
            if (row["ExamineCompanyID"] != DBNull.Value)
            {
                item.GuestedCompanyID = Convert.ToInt32(row["ExamineCompanyID"]);
            }
            // Joined names go through Convert.ToString, which turns a NULL from an unmatched LEFT
            // JOIN into an empty string.
            item.GuestedCompany = Convert.ToString(row["GuestedCompany"]);
            if (row["ApplyPersonID"] != DBNull.Value)
            {
                item.GuestedUserID = Convert.ToInt32(row["ApplyPersonID"]);
            }
            item.GuestedUser = Convert.ToString(row["GuestedUser"]);
            if (row["ExamineUserID"] != DBNull.Value)
            {
                item.ExamineUserID = Convert.ToInt32(row["ExamineUserID"]);
            }
            if (row["COperID"] != DBNull.Value)
            {
                item.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            item.CreateOperName = Convert.ToString(row["OperName"]);
            if (row["CallBackState"] != DBNull.Value)
            {
                item.CallBackState = Convert.ToInt32(row["CallBackState"]);
            }
            if (row["CallBackCOperID"] != DBNull.Value)
            {
                item.CallBackCOperID = Convert.ToInt32(row["CallBackCOperID"]);
            }
            item.CallBackCOperName = Convert.ToString(row["CallBackOperName"]);
            if (row["CallBackCDateTime"] != DBNull.Value)
            {
                item.CallBackCDateTime = Convert.ToDateTime(row["CallBackCDateTime"]);
            }
            item.Remark = Convert.ToString(row["Remark"]);
            if (row["BindType"] != DBNull.Value)
            {
                // Convert.ToBoolean maps a zero value to false and any non-zero value to true.
                item.BindType = Convert.ToBoolean(row["BindType"]);
            }
            if (row["QrCode"] != DBNull.Value)
            {
                item.QrCode = Convert.ToString(row["QrCode"]);
            }
            if (row["UploadStatus"] != DBNull.Value)
            {
                item.UploadStatus = Convert.ToInt16(row["UploadStatus"]);
            }
            if (row["UploadTime"] != DBNull.Value)
            {
                item.UploadTime = Convert.ToDateTime(row["UploadTime"]);
            }
            
            //访客机订单的ExamineUserID字段实际是GuestInfo表的AutoID
            GuestInfoModel guest = GuestInfoDao.GetGuestInfo(item.ExamineUserID);
            // When the lookup returns a guest, GuestList holds exactly that one guest; otherwise
            // it is left untouched. This runs one extra query per row, so a list of 20 orders
            // costs 21 queries.
            if (guest != null)
            {
                item.GuestList = new List<GuestInfoModel>();
                item.GuestList.Add(guest);
            }
            return item;
        }

        /// <summary>
        /// 判断订单是否存在
        /// </summary>
        public bool ExistsOrder(string orderNo)
        {
            // Counts the rows with this order number, so a duplicated number still gives true.
            string sql = string.Format("select COUNT(*) from Pub_ExamineOrder where AudioNo = '{0}'", SqlEscape(orderNo));
            int count = _db.GetSingle<int>(sql);
            return (count > 0);
        }

        /// <summary>
        /// 读取访客机访问申请单
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public virtual GuestOrderModel GetGuestOrder(long autoID)
        {
            GuestOrderModel list = null;
            // autoID is formatted as a number, and only the first returned row is mapped; null is
            // returned when no row matches.
            string sql = string.Format("{0} AND a.AutoID={1}", SQL_GET, autoID);
            DataSet dset = _db.QueryDataSet(sql);
            if (dset.Tables[0].Rows.Count > 0)
            {
                list = ProcessResultSet(dset.Tables[0].Rows[0]);
            }
            return list;
        }

        /// <summary>
        /// 查询未上传到平台的访客机进出订单
        /// </summary>
        /// <returns></returns>
        public virtual List<GuestOrderModel> GetUnuploadInOut()
        {
            List<GuestOrderModel> list = null;
            // A NULL UploadStatus counts as not uploaded, the same as 0.
            string sql = string.Format("{0} AND (a.UploadStatus=0 OR a.UploadStatus IS NULL)", SQL_GET);
            DataSet dset = _db.QueryDataSet(sql);
            if (dset.Tables[0].Rows.Count > 0)
            {
                list = new List<GuestOrderModel>();
                foreach (DataRow row in dset.Tables[0].Rows)
                {
                    list.Add(ProcessResultSet(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询超过访客机登记后指定小时内未进访客机的订单
        /// </summary>
        /// <returns></returns>
        public List<GuestOrderModel> GetRetentionTimeOut(int timeout)
        {
            List<GuestOrderModel> list = null;
            // For example, with timeout=2 and UsefulDate 08:00, the order is returned once the
            // server clock passes 10:00. Because CallBackState must be 0 here, only the BindType=0
            // branch of SQL_GET can match.
            string sql = string.Format("{0} AND isnull(a.CallBackState,0)=0 AND DATEADD(hour,{1},a.UsefulDate)<GETDATE()", SQL_GET, timeout);
            DataSet dset = _db.QueryDataSet(sql);
            if (dset.Tables[0].Rows.Count > 0)
            {
                list = new List<GuestOrderModel>();
                foreach (DataRow row in dset.Tables[0].Rows)
                {
                    list.Add(ProcessResultSet(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询过期的访客申请单
        /// </summary>
        /// <returns></returns>
        public List<GuestOrderModel> GetExpireGuestOrder()
        {
            List<GuestOrderModel> list = null;
            // A NULL InvaliDate makes the comparison unknown, so those orders are never returned.
            // As in the query above, only BindType=0 orders can match.
            string sql = string.Format("{0} AND isnull(a.CallBackState,0)=0 AND a.InvaliDate<GETDATE()", SQL_GET);
            DataSet dset = _db.QueryDataSet(sql);
            if (dset.Tables[0].Rows.Count > 0)
            {
                list = new List<GuestOrderModel>();
                foreach (DataRow row in dset.Tables[0].Rows)
                {
                    list.Add(ProcessResultSet(row));
                }
            }
            return list;
        }

        /// <summary>
        /// 更新订单上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateUploadStatus(long autoID, int uploadStatus)
        {
            // UploadTime is set from the database server clock, not the local machine. Note the
            // placeholders: {0} is autoID and {1} is uploadStatus.
            string sql = string.Format("UPDATE Pub_ExamineOrder SET UploadStatus={1},UploadTime=getdate() WHERE AutoID={0}", autoID, uploadStatus);
            return _db.Excute(sql);

        }

        /// <summary>
        /// 退客（随机登记模式）
        /// </summary>
        /// <param name="autoID">访问申请单AutoID</param>
        /// <param name="operId">操作员</param>
        /// <returns></returns>
        public int Logout(long autoID, int operId)
        {
            // CallBackCOperID records the operator who checked the guest out.
            string sql =
                string.Format("UPDATE Pub_ExamineOrder SET CallBackState=1,CallBackCDateTime=getdate(),CallBackCOperID={1} WHERE AutoID={0}", autoID, operId);
            // Setting CallBackState=1 means the order also matches the first branch of SQL_GET
            // once it has a non-empty CardNo.
            return _db.Excute(sql);
        }

        /// <summary>
        /// 获取订单退客状态
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int GetCallBackStatus(string order)
        {
            string sql = string.Format("select CallBackState from Pub_ExamineOrder where AudioNo = '{0}'", SqlEscape(order));
            // The value is read as a short and widened to the int return type.
            return _db.GetSingle<short>(sql);
        }

        /// <summary>
        /// 作废访客申请单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int CancelVistor(string order)
        {
            // Removes every row with this order number outright, rather than marking it.
            string sql = string.Format("delete from Pub_ExamineOrder where AudioNo = '{0}'", SqlEscape(order));
            return _db.Excute(sql);
        }

        public int GetExamineUserId(string order)
        {
            string sql = string.Format("select ExamineUserID from Pub_ExamineOrder where AudioNo = '{0}'", SqlEscape(order));
            return _db.GetSingle<int>(sql);
        }

        /// <summary>
        /// 访客机退客
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public int ExamineLogOut(string orderNo)
        {
            // A null or empty order number returns 0 without touching the database.
            if (string.IsNullOrEmpty(orderNo)) return 0;
            
            //退客
            _db.Excute(string.Format(" update Pub_ExamineOrder set CallBackState = 1 where AudioNo = '{0}' ;", SqlEscape(orderNo)));
            // The three statements run one after another with no transaction shown here. The
            // second and third look up ExamineUserID again through a subquery, which works because
            // the first statement does not change that column; TOP 1 picks a single row if the
            // number is duplicated.
            _db.Excute(string.Format(" update Pub_ExamineUser set IsEnable = 1 where AutoID = (select top 1 ExamineUserID from Pub_ExamineOrder  where AudioNo = '{0}' ) ;", SqlEscape(orderNo)));
            //变更访客机人员照片上传状态：置为“进访客机已删除人员（6）”
            _db.Excute(string.Format(" update Pub_FaceEnroll set Status = 6 where UserNo =  (select top 1 ExamineUserID from Pub_ExamineOrder  where AudioNo = '{0}' ) ;", SqlEscape(orderNo)));
            // Returns 0 whatever the updates affected.
            return 0;
        }
    }
}
