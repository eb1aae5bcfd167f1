/*
 * Reads and writes visitor orders in Cat_GuestOrder and their guests in Cat_GuestInfo, whose
 * AutoID column holds the owning order's AutoID. Order queries join Cat_AreaParams for AreaName
 * and map each row through ProcessResultSet. Each order's guests are then loaded with one extra
 * query per order through the nested GuestDBResultSetProcessor. Parameterized calls share
 * DBAccessor's parameter slots: CreateParameters sizes them, AddParameters fills them by index,
 * the statement runs, and ClearParameters empties them. These steps must stay in that order and
 * must not interleave between statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Guest
{
    /// <summary>
    /// Serves as both the DAO and its own order row mapper, passing this to DBAccessor.Query.
    /// </summary>
    public class GuestOrderDaoSqlServer : DaoBase, GuestOrderDao, DBResultSetProcessor
    {
        #region SQL定义

        private const string SQL_GET = @"
                SELECT a.AutoID,a.AreaID,a.OrderNo,a.ApplyDate,a.GuestCompany,a.ApplyCausation,a.UsefulDate,a.InvaliDate,a.GuestedCompanyID,a.GuestedCompanyName,a.VisitedCellID,a.VisitedCellName
                       ,a.GuestedUserID,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.IsNeedApprove,a.OrderStatus,a.VisitByCar,a.LicensePlate,a.ParkBookingOrderNo
                       ,a.DeptNo,a.DeptName,b.AreaName
                  FROM Cat_GuestOrder a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// Paging template: {0} is the page size and {1} is the number of rows to skip. The outer
        /// query excludes the skipped rows through AutoID NOT IN the inner TOP {1}. Both WHERE 1=1
        /// placeholders are later replaced with the same filter, so the skipped rows come from the
        /// filtered set.
        /// </summary>
        private const string SQL_GET_PAGE = @"
                SELECT top {0} a.AutoID,a.AreaID,a.OrderNo,a.ApplyDate,a.GuestCompany,a.ApplyCausation,a.UsefulDate,a.InvaliDate,a.GuestedCompanyID,a.GuestedCompanyName,a.VisitedCellID,a.VisitedCellName
                       ,a.GuestedUserID,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.IsNeedApprove,a.OrderStatus,a.VisitByCar,a.LicensePlate,a.ParkBookingOrderNo
                       ,a.DeptNo,a.DeptName,b.AreaName
                  FROM Cat_GuestOrder a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID where 1=1 and a.AutoID not in
                    (select top {1} a.AutoID from Cat_GuestOrder a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID where 1=1 )";

        private const string SQL_GET_GUEST = @"
                SELECT AutoID,UserName,Gender,Mobile,IdentityType,IdentityNo,LicensePlate,FacePhotoUrl,FacePhoto,IdentityPhoto
                  FROM Cat_GuestInfo";

        private const string SQL_INSERT = @"
            INSERT INTO Cat_GuestOrder(AreaID,OrderNo,ApplyDate,GuestCompany,ApplyCausation,UsefulDate,InvaliDate,GuestedCompanyID,GuestedCompanyName,VisitedCellID,VisitedCellName,DeptNo,DeptName,GuestedUserID,CUserID,CDateTime,LMUserID,LMDateTime,IsNeedApprove,OrderStatus,VisitByCar,LicensePlate,ParkBookingOrderNo)
                 VALUES(@AreaID,@OrderNo,@ApplyDate,@GuestCompany,@ApplyCausation,@UsefulDate,@InvaliDate,@GuestedCompanyID,@GuestedCompanyName,@VisitedCellID,@VisitedCellName,@DeptNo,@DeptName,@GuestedUserID,@CUserID,@CDateTime,@LMUserID,@LMDateTime,@IsNeedApprove,@OrderStatus,@VisitByCar,@LicensePlate,@ParkBookingOrderNo)";

        /// <summary>
        /// AutoID is supplied here, not generated: it is the AutoID of the order the guest belongs
        /// to.
        /// </summary>
        private const string SQL_INSERT_GUEST = @"
            INSERT INTO Cat_GuestInfo(AutoID,UserName,Gender,Mobile,IdentityType,IdentityNo,LicensePlate,FacePhotoUrl,FacePhoto,IdentityPhoto)
                 VALUES(@AutoID,@UserName,@Gender,@Mobile,@IdentityType,@IdentityNo,@LicensePlate,@FacePhotoUrl,@FacePhoto,@IdentityPhoto)";

        private const string SQL_ConfirmGuestOrder = "update Cat_GuestOrder set OrderNo=@OrderNo, OrderStatus=@OrderStatus, ParkBookingOrderNo=@ParkBookingOrderNo where AutoID=@AutoID";

        #endregion SQL定义

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Nullable columns are copied only when present; otherwise the model keeps its default.
        /// Null string columns become empty strings through Convert.ToString on DBNull. AutoID,
        /// AreaID and ApplyDate are converted without a null check, so they must be non-null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            GuestOrderModel model = new GuestOrderModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.ApplyDate = Convert.ToDateTime(row["ApplyDate"]);
            model.GuestCompany = Convert.ToString(row["GuestCompany"]);
            model.ApplyCausation = Convert.ToString(row["ApplyCausation"]);
            if (!System.DBNull.Value.Equals(row["UsefulDate"]))
            {
                model.UsefulDate = Convert.ToDateTime(row["UsefulDate"]);
            }
            if (!System.DBNull.Value.Equals(row["InvaliDate"]))
            {
                model.InvaliDate = Convert.ToDateTime(row["InvaliDate"]);
            }
            if (!System.DBNull.Value.Equals(row["GuestedCompanyID"]))
            {
                model.GuestedCompanyID = Convert.ToInt32(row["GuestedCompanyID"]);
            }
            model.GuestedCompanyName = Convert.ToString(row["GuestedCompanyName"]);
            if (!System.DBNull.Value.Equals(row["VisitedCellID"]))
            {
                model.VisitedCellID = Convert.ToInt32(row["VisitedCellID"]);
            }
            model.VisitedCellName = Convert.ToString(row["VisitedCellName"]);
            model.DeptNo = Convert.ToString(row["DeptNo"]);
            model.DeptName = Convert.ToString(row["DeptName"]);
            if (!System.DBNull.Value.Equals(row["GuestedUserID"]))
            {
                model.GuestedUserID = Convert.ToInt32(row["GuestedUserID"]);
            }
            if (!System.DBNull.Value.Equals(row["VisitByCar"]))
            {
                model.VisitByCar = Convert.ToBoolean(row["VisitByCar"]);
            }
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.ParkBookingOrderNo = Convert.ToString(row["ParkBookingOrderNo"]);
            if (!System.DBNull.Value.Equals(row["CUserID"]))
            {
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (!System.DBNull.Value.Equals(row["CDateTime"]))
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (!System.DBNull.Value.Equals(row["LMUserID"]))
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (!System.DBNull.Value.Equals(row["LMDateTime"]))
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            model.AreaName = Convert.ToString(row["AreaName"]);
            // A missing IsNeedApprove reads as 0 and a missing OrderStatus reads as 1.
            model.IsNeedApprove = System.DBNull.Value.Equals(row["IsNeedApprove"]) ? 0 : Convert.ToInt32(row["IsNeedApprove"]);
            model.OrderStatus = System.DBNull.Value.Equals(row["OrderStatus"]) ? 1 : Convert.ToInt32(row["OrderStatus"]);
            return model;
        }

        #endregion DBResultSetProcessor 成员

        #region GuestOrderDao 成员

        /// <summary>
        /// Returns null when no row matches; otherwise returns the first row with its guests
        /// loaded.
        /// </summary>
        public virtual GuestOrderModel GetGuestOrder(long autoID)
        {
            string sql = string.Format("{0} WHERE a.AutoID=@AutoID", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", autoID);
            List<GuestOrderModel> list = DBAccessor.Query<GuestOrderModel>(sql, this);
            // Cleared before GetGuestList runs, so the shared slots are empty for the next query.
            DBAccessor.ClearParameters();
            GuestOrderModel model = null;
            if (null != list && list.Count > 0)
            {
                model = list[0];
                model.GuestList = this.GetGuestList(model.AutoID);
            }
            return model;
        }

        public virtual List<GuestOrderModel> GetGuestOrderList(int guestedUserID)
        {
            // Newest InvaliDate comes first. Each returned order then gets its guest list, at the
            // cost of one guest query per order.
            string sql = string.Format("{0} WHERE a.GuestedUserID=@GuestedUserID ORDER BY a.InvaliDate DESC", SQL_GET);
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@GuestedUserID", guestedUserID);
            var list = DBAccessor.Query<GuestOrderModel>(sql, this);
            DBAccessor.ClearParameters();
            if (null != list)
            {
                foreach (GuestOrderModel model in list)
                {
                    model.GuestList = this.GetGuestList(model.AutoID);
                }
            }
            return list;
        }

        public List<GuestOrderModel> GetGuestOrderByModel(GuestOrderModel model, int rowCount, int pageNo)
        {
            // Rows to skip: pageNo 3 with rowCount 20 gives 40, so TOP 20 is taken from rows not
            // in the first 40. A pageNo of 0 or below would give a negative value and is clamped
            // to 0, which is the first page.
            int startRow = (pageNo - 1) * rowCount;
            startRow = startRow < 0 ? 0 : startRow;

            string sql = string.Format(SQL_GET_PAGE, rowCount, startRow);
            // Filters are appended as literal SQL text to this base condition.
            string whereSql = " 1=1 ";

            if (null != model)
            {
                // A negative AreaID means no single area filter.
                if (model.AreaID >= 0)
                {
                    whereSql += string.Format(" and a.AreaID={0} ", model.AreaID);
                }
                // Only the three approval statuses filter the results; any other OrderStatus value
                // returns orders of every status.
                if (model.OrderStatus == (int)GuestingOrderStatus.WAIT_APPROVE || model.OrderStatus == (int)GuestingOrderStatus.PASS_APPROVE || model.OrderStatus == (int)GuestingOrderStatus.NO_PASS_APPROVE)
                {
                    whereSql += string.Format(" and a.OrderStatus={0} ", model.OrderStatus);
                }
                if (model.ApplyDate != DateTime.MinValue)
                {
                    // Used only when ApplyDate is set. The range runs from midnight of ApplyDate's
                    // day to midnight after InvaliDate's day, so here InvaliDate is the end of the
                    // search range.
                    whereSql += string.Format(" and a.ApplyDate between '{0}' and '{1}' ", model.ApplyDate.Date.ToString("yyyy-MM-dd HH:mm:ss"), model.InvaliDate.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
                }


                if (!string.IsNullOrWhiteSpace(model.AreaIDs))
                {
                    // SqlUtil.GetSqlWhere turns AreaIDs into a condition, which is ANDed in
                    // parentheses on top of any single AreaID filter.
                    whereSql += string.Format(" and ({0})", Util.SqlUtil.GetSqlWhere("a.AreaID", model.AreaIDs));
                }

            }

            // Replaces every 1=1 in the template, outer and inner, so paging and filtering agree.
            sql = sql.Replace("1=1", whereSql);

            var list = DBAccessor.Query<GuestOrderModel>(sql, this);
            if (null != list)
            {
                foreach (GuestOrderModel m in list)
                {
                    m.GuestList = this.GetGuestList(m.AutoID);
                }
            }
            return list;
        }

        public virtual List<GuestModel> GetGuestList(long autoId)
        {
            // The order id is formatted into the SQL, so this query needs no parameter slots and
            // can run inside the loops over orders.
            string sql = string.Format("{0} WHERE autoId={1}", SQL_GET_GUEST, autoId);
            return DBAccessor.Query<GuestModel>(sql, new GuestDBResultSetProcessor());
        }

        public virtual int AddGuestOrder(GuestOrderModel model)
        {
            // 23 slots, one per placeholder in SQL_INSERT; adding a column means raising this
            // count and adding a slot.
            DBAccessor.CreateParameters(23);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(2, "@ApplyDate", model.ApplyDate);
            DBAccessor.AddParameters(3, "@GuestCompany", model.GuestCompany);
            DBAccessor.AddParameters(4, "@ApplyCausation", model.ApplyCausation);
            DBAccessor.AddParameters(5, "@UsefulDate", model.UsefulDate);
            DBAccessor.AddParameters(6, "@InvaliDate", model.InvaliDate);
            DBAccessor.AddParameters(7, "@GuestedCompanyID", model.GuestedCompanyID);
            DBAccessor.AddParameters(8, "@GuestedUserID", model.GuestedUserID);
            DBAccessor.AddParameters(9, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(10, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(11, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(12, "@LMDateTime", model.UpdateDate);
            DBAccessor.AddParameters(13, "@IsNeedApprove", model.IsNeedApprove);
            DBAccessor.AddParameters(14, "@OrderStatus", model.OrderStatus);
            DBAccessor.AddParameters(15, "@DeptNo", model.DeptNo);
            DBAccessor.AddParameters(16, "@DeptName", model.DeptName);
            DBAccessor.AddParameters(17, "@GuestedCompanyName", model.GuestedCompanyName);
            DBAccessor.AddParameters(18, "@VisitedCellID", model.VisitedCellID);
            DBAccessor.AddParameters(19, "@VisitedCellName", model.VisitedCellName);
            DBAccessor.AddParameters(20, "@VisitByCar", model.VisitByCar);
            DBAccessor.AddParameters(21, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(22, "@ParkBookingOrderNo", model.ParkBookingOrderNo);

            // ExecuteIdentity returns the new order's generated key. It is written back to the
            // model before the parameters are cleared and is then used to link the guests.
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();

            // The count starts at 1 for the order row and adds each guest insert's result, so an
            // order with 2 guests normally returns 3.
            int count = 1;
            if (null != model.GuestList)
            {
                foreach (GuestModel gm in model.GuestList)
                {
                    gm.AutoID = model.AutoID;
                    // AddGuestInfo reuses the shared parameter slots, which works because the
                    // order's parameters were cleared first.
                    count += this.AddGuestInfo(gm);
                }
            }
            return count;
        }

        public virtual int AddGuestInfo(GuestModel model)
        {
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@AutoID", model.AutoID);
            DBAccessor.AddParameters(1, "@UserName", model.UserName);
            DBAccessor.AddParameters(2, "@Gender", model.Gender);
            DBAccessor.AddParameters(3, "@Mobile", model.Mobile);
            DBAccessor.AddParameters(4, "@IdentityType", model.IdentityType);
            DBAccessor.AddParameters(5, "@IdentityNo", model.IdentityNo);
            DBAccessor.AddParameters(6, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(7, "@FacePhotoUrl", model.FacePhotoUrl);
            DBAccessor.AddParameters(8, "@FacePhoto", model.FacePhoto);
            DBAccessor.AddParameters(9, "@IdentityPhoto", model.IdentityPhoto);
            int n = DBAccessor.ExecuteNonQuery(SQL_INSERT_GUEST);
            DBAccessor.ClearParameters();
            return n;
        }

        /// <summary>
        /// Reassigns the creator: replacedUserId 5 and replaceUserId 9 produce SET CUserID=9 WHERE
        /// CUserID=5. Returns the number of orders changed.
        /// </summary>
        public virtual int UpdateUserID(int replacedUserId, int replaceUserId)
        {
            string sql = string.Format("UPDATE Cat_GuestOrder SET CUserID={1} WHERE CUserID={0}", replacedUserId, replaceUserId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Maps Cat_GuestInfo rows. A null Gender or IdentityType leaves the model default, and
        /// null strings become empty.
        /// </summary>
        private class GuestDBResultSetProcessor : DBResultSetProcessor
        {
            #region DBResultSetProcessor 成员

            public object ProcessResultSet(DataRow row)
            {
                GuestModel model = new GuestModel();
                model.AutoID = Convert.ToInt64(row["AutoID"]);
                model.UserName = Convert.ToString(row["UserName"]);
                if (!System.DBNull.Value.Equals(row["Gender"]))
                {
                    model.Gender = Convert.ToInt32(row["Gender"]);
                }
                model.Mobile = Convert.ToString(row["Mobile"]);
                if (!System.DBNull.Value.Equals(row["IdentityType"]))
                {
                    model.IdentityType = Convert.ToInt32(row["IdentityType"]);
                }
                model.IdentityNo = Convert.ToString(row["IdentityNo"]);
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                model.FacePhotoUrl = Convert.ToString(row["FacePhotoUrl"]);
                model.FacePhoto = Convert.ToString(row["FacePhoto"]);
                model.IdentityPhoto = Convert.ToString(row["IdentityPhoto"]);
                return model;
            }

            #endregion DBResultSetProcessor 成员
        }

        /// <summary>
        /// Sets OrderNo, OrderStatus and ParkBookingOrderNo on one order by AutoID. Returns 0 when
        /// no order has that AutoID.
        /// </summary>
        public virtual int ConfirmGuestOrder(long autoID, string orderNo, int orderStatus, string parkBookingOrderNo)
        {
            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@AutoID", autoID);
            DBAccessor.AddParameters(1, "@OrderNo", orderNo);
            DBAccessor.AddParameters(2, "@OrderStatus", orderStatus);
            DBAccessor.AddParameters(3, "@ParkBookingOrderNo", parkBookingOrderNo);

            int n = DBAccessor.ExecuteNonQuery(SQL_ConfirmGuestOrder);
            DBAccessor.ClearParameters();
            return n;
        }

        #endregion GuestOrderDao 成员
    }
}
