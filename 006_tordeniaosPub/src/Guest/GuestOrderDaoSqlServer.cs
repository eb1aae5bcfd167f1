/*
 * Reads visitor appointment orders from Pub_ExamineOrder, joined to card, company, staff and
 * operator tables, and updates their upload status. Every query starts from SQL_GET and appends an
 * AND filter. DBAccessor.Query then passes each DataRow back to ProcessResultSet, which builds a
 * GuestOrderModel and attaches the guest record fetched through the lazily created GuestInfoDao.
 * The single-order lookups take the first row and rebuild GuestList the same way. GetUnuploadInOut
 * and UpdateUploadStatus together track which orders still have UploadStatus 0 or NULL.
 */
using System;
using tordenia.os.Util;
using System.Data;
using System.Collections.Generic;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 访客预约单
    /// </summary>
    public class GuestOrderDaoSqlServer : DaoBase, GuestOrderDao, DBResultSetProcessor
    {
        /// <summary>
        /// Base query that already ends in a WHERE clause, so callers add filters with " AND ...".
        /// The outer parentheses keep the OR inside: GetGuestOrder(42) yields WHERE
        /// ((CallBackState=1 and card not empty) OR BindType=0) AND a.AutoID=42. Only orders with
        /// CallBackState 1 and a non-empty CardNo, or with BindType 0, are ever returned. The LEFT
        /// JOINs keep an order even when its card, company, person or operators are missing; those
        /// name columns then come back NULL.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.AudioNo,a.ApplyDate,a.UsefulDate,a.InvaliDate,a.ExamineCompanyID,a.ApplyPersonID,a.ApplyCausation
                       ,a.ExamineUserID,a.CardNo,a.COperID,a.CallBackState,a.CallBackCOperID,a.CallBackCDateTime,a.Remark,a.BindType
                       ,a.QrCode,a.UploadStatus,a.UploadTime
                       ,c.NumNo,d.FullName AS GuestedCompany,f.FstName AS GuestedUser,g.OperName,h.OperName AS CallBackOperName
                  FROM Pub_ExamineOrder a 
             LEFT JOIN Pub_CardInfo c ON a.CardNo=c.CardNo
             LEFT JOIN Pub_ExamineCompany d ON a.ExamineCompanyID=d.AutoID
             LEFT JOIN Pub_HR_User f ON a.ApplyPersonID=f.AutoID
             LEFT JOIN Pub_Operator g ON a.COperID=g.OperID
             LEFT JOIN Pub_Operator h ON a.CallBackCOperID=h.OperID
                 WHERE ((a.CallBackState=1 and Len(ISNULL(a.CardNo,''))>0) OR a.BindType=0)";

        /// <summary>
        /// Cached guest DAO, filled on first use by the GuestInfoDao property, so read it only
        /// through that property.
        /// </summary>
        private GuestInfoDao _guestInfoDao;

        private GuestInfoDao GuestInfoDao
        {
            get
            {
                if (_guestInfoDao == null)
                {
                    _guestInfoDao = ObjectFactory.GetDao<GuestInfoDao>();
                }
                return _guestInfoDao;
            }
        }

        /// <summary>
        /// 处理SQL语句返回的DATAREADER
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // Called once per result row by DBAccessor.Query. AutoID and ApplyDate are converted
            // without a DBNull check, so those columns must be non-null. Unchecked string columns
            // come back as empty strings when NULL, because Convert.ToString turns DBNull into "".
            GuestOrderModel model = new GuestOrderModel();
            model.AutoID = Convert.ToInt64( row["AutoID"]);
            // The order number is read from the AudioNo column.
            model.OrderNo = Convert.ToString(row["AudioNo"]);
            model.ApplyCausation = Convert.ToString(row["ApplyCausation"]);
            model.CardNo = Convert.ToString(row["CardNo"]);
            model.NumNo = Convert.ToString(row["NumNo"]);
            model.ApplyDate = Convert.ToDateTime(row["ApplyDate"]);
            if (row["UsefulDate"] != DBNull.Value)
            {
                model.UsefulDate = Convert.ToDateTime(row["UsefulDate"]);
            }
            if (row["InvaliDate"] != DBNull.Value)
            {
                model.InvaliDate = Convert.ToDateTime(row["InvaliDate"]);
            }
            if (row["ExamineCompanyID"] != DBNull.Value)
            {
                model.GuestedCompanyID = Convert.ToInt32(row["ExamineCompanyID"]);
            }
            model.GuestedCompany = Convert.ToString(row["GuestedCompany"]);
            if (row["ApplyPersonID"] != DBNull.Value)
            {
                model.GuestedUserID = Convert.ToInt32(row["ApplyPersonID"]);
            }
            model.GuestedUser = Convert.ToString(row["GuestedUser"]);
            if (row["ExamineUserID"] != DBNull.Value)
            {
                model.ExamineUserID = Convert.ToInt32(row["ExamineUserID"]);
            }
            if (row["COperID"] != DBNull.Value)
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            model.CreateOperName = Convert.ToString(row["OperName"]);
            if (row["CallBackState"] != DBNull.Value)
            {
                model.CallBackState = Convert.ToInt32(row["CallBackState"]);
            }
            if (row["CallBackCOperID"] != DBNull.Value)
            {
                model.CallBackCOperID = Convert.ToInt32(row["CallBackCOperID"]);
            }
            model.CallBackCOperName = Convert.ToString(row["CallBackOperName"]);
            if (row["CallBackCDateTime"] != DBNull.Value)
            {
                model.CallBackCDateTime = Convert.ToDateTime(row["CallBackCDateTime"]);
            }
            model.Remark = Convert.ToString(row["Remark"]);
            // BindType is converted to a boolean, where nonzero is true. The BindType 0 orders
            // that SQL_GET admits without a card therefore map to false.
            if (row["BindType"] != DBNull.Value)
            {
                model.BindType = Convert.ToBoolean(row["BindType"]);
            }
            if (row["QrCode"] != DBNull.Value)
            {
                model.QrCode = Convert.ToString(row["QrCode"]);
            }
            if (row["UploadStatus"] != DBNull.Value)
            {
                model.UploadStatus = Convert.ToInt16(row["UploadStatus"]);
            }
            if (row["UploadTime"] != DBNull.Value)
            {
                model.UploadTime = Convert.ToDateTime(row["UploadTime"]);
            }

            // Looks up the guest by ExamineUserID, which adds one GuestInfoDao call per mapped
            // row. When no guest is found, GuestList is left untouched.
            GuestInfoModel guestModel = GuestInfoDao.GetGuestInfo(model.ExamineUserID);
            if (guestModel != null)
            {
                model.GuestList = new List<GuestInfoModel>();
                model.GuestList.Add(guestModel);
            }

            return model;
        }

        /// <summary>
        /// 获取访客预约单明细
        /// </summary>
        /// <param name="autoID"></param>
        /// <returns></returns>
        public virtual GuestOrderModel GetGuestOrder(long autoID) 
        {
            GuestOrderModel orderModel = null;
            // Appends the key filter to SQL_GET. An order that fails the CallBackState/BindType
            // condition is not found, and null is returned.
            string strSQL = string.Format("{0} AND a.AutoID={1}", SQL_GET, autoID);
            var list=DBAccessor.Query<GuestOrderModel>(strSQL, this);
            if (list != null && list.Count > 0)
            {
                orderModel = list[0];

                // Replaces GuestList with a new single-element list from GuestInfoDao. If this
                // lookup returns null, the list set during row mapping is kept.
                GuestInfoModel guestModel = GuestInfoDao.GetGuestInfo(orderModel.ExamineUserID);
                if (guestModel != null)
                {
                    orderModel.GuestList = new List<GuestInfoModel>();
                    orderModel.GuestList.Add(guestModel);
                }
            }

            return orderModel;
        }

        /// <summary>
        /// 根据访客ID获取预约单
        /// </summary>
        /// <param name="guestID"></param>
        /// <returns></returns>
        public virtual GuestOrderModel GetGuestOrderByGuestID(long guestID)
        {
            GuestOrderModel orderModel = null;
            // Filters by ExamineUserID. If several orders match, only the first row returned is
            // used, and no ORDER BY fixes which row that is.
            string strSQL = string.Format("{0} AND a.ExamineUserID={1}", SQL_GET, guestID);
            var list = DBAccessor.Query<GuestOrderModel>(strSQL, this);
            if (list != null && list.Count > 0)
            {
                orderModel = list[0];

                GuestInfoModel guestModel = GuestInfoDao.GetGuestInfo(orderModel.ExamineUserID);
                if (guestModel != null)
                {
                    orderModel.GuestList = new List<GuestInfoModel>();
                    orderModel.GuestList.Add(guestModel);
                }
            }

            return orderModel;
        }

        /// <summary>
        /// 获取未上传的出入信息
        /// </summary>
        /// <returns></returns>
        public virtual List<GuestOrderModel> GetUnuploadInOut()
        {
            // UploadStatus 0 and NULL both count as not uploaded; the 0 is passed in as a format
            // argument.
            string strSQL = string.Format("{0} AND (a.UploadStatus={1} OR a.UploadStatus IS NULL)", SQL_GET,0);
            return DBAccessor.Query<GuestOrderModel>(strSQL, this);
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateUploadStatus(long autoID,int uploadStatus)
        {
            // The format arguments are not in placeholder order: {0} is autoID in the WHERE
            // clause, {1} is the new status and {2} is the current local time as SQL text from
            // GetFieldValueSql. UploadTime is therefore stamped on every call, whatever status is
            // written.
            string strSQL = string.Format("UPDATE Pub_ExamineOrder SET UploadStatus={1},UploadTime={2} WHERE AutoID={0}", autoID, uploadStatus, GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(strSQL);
        }

    }
}
