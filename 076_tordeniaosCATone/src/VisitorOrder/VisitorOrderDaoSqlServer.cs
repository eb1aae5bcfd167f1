/*
 * Reads and writes visitor orders in SQL Server through the shared DBAccessor. Each call fills its
 * parameter list with CreateParameters and AddParameters, runs one query or execute call, and then
 * resets the list with ClearParameters. Single-order lookups, inserts and updates touch only
 * Cat_VisitorOrder. The paged search unions those orders with guest orders from Cat_GuestOrder,
 * which are mapped column by column onto the visitor layout. Every result row passes through
 * ProcessResultSet, which builds the model and loads its messages through a lazily fetched message
 * DAO, picking the message type by RecordType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;

namespace tordenia.os.CATone.VisitorOrder
{
    public class VisitorOrderDaoSqlServer : DaoBase, VisitorOrderDao, DBResultSetProcessor
    {
        /// <summary>
        /// Projects guest orders onto the visitor-order layout. The 40 columns line up by position
        /// with SQL_GET, because UNION ALL takes its column names from the first branch. So visitor
        /// name and sex come from Cat_GuestInfo, and the visited name and sex come from Cat_User.
        /// Columns a guest order lacks are selected as null, and RecordType is the literal 0.
        /// Adding or reordering a column here needs the same change in SQL_GET, the outer select
        /// and ProcessResultSet.
        /// </summary>
        const string SQL_GET_GUEST = @"
                SELECT a.AutoID,a.AreaID,a.OrderNo,c.UserName,c.Gender,a.GuestedUserID,d.UserName,d.Gender,c.IdentityType
                       ,c.IdentityNo,c.FacePhotoUrl,c.FacePhoto,c.IdentityPhoto,d.Mobile as VisitedPhone,null as VisitorPhone,a.UsefulDate,a.InvaliDate,a.ApplyCausation,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.OrderStatus
                       ,a.DeptNo,a.DeptName,a.VisitedCellID,a.VisitedCellName,a.GuestedCompanyID as VisitedCompanyID,a.GuestedCompanyName as VisitedCompanyName,null as VisitorApprovalType,null as VisitorApprovalStep,null as EnableFixedVisitedUser
                       ,a.VisitByCar,a.LicensePlate,a.ParkBookingOrderNo,null as AccompanyNameAndPhone,null as Remark,null as VisitorWorkUnit
                       ,b.AreaName,0 as RecordType
                  FROM Cat_GuestOrder a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID
             LEFT JOIN Cat_GuestInfo c ON a.AutoID=c.AutoID
             LEFT JOIN Cat_User d ON a.GuestedUserID=d.UserID";
        /// <summary>
        /// Visitor-order select joined to the area name, with RecordType 1. It ends at the join so
        /// that callers can append a WHERE clause, and as the first union branch its names label
        /// every row.
        /// </summary>
        const string SQL_GET = @"
                SELECT a.AutoID,a.AreaID,a.OrderNo,a.VisitorName,a.VisitorSex,a.VisitedUserID,a.VisitedName,a.VisitedSex,a.VisitorIdentityType,a.VisitorIdentityNo,a.VisitorFacePhotoUrl,a.VisitorFacePhoto,a.VisitorIdentityPhoto,a.VisitedPhone,a.VisitorPhone,a.UsefulDate,a.ExpireDate,a.Aim,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime,a.OrderStatus
                       ,a.DeptNo,a.DeptName,a.VisitedCellID,a.VisitedCellName,a.VisitedCompanyID,a.VisitedCompanyName,a.VisitorApprovalType,a.VisitorApprovalStep,a.EnableFixedVisitedUser
                       ,a.VisitByCar,a.LicensePlate,a.ParkBookingOrderNo,a.AccompanyNameAndPhone,a.Remark,a.VisitorWorkUnit
                       ,b.AreaName,1 as RecordType
                  FROM Cat_VisitorOrder a LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";
     
     
        /// <summary>
        /// Outer select over the union, numbering the merged rows newest first by CDateTime in
        /// RowNum. It has no FROM; the paged search appends the union as the derived table.
        /// </summary>
        const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY CDateTime DESC)) AS RowNum
                       ,AutoID,AreaID,OrderNo,VisitorName,VisitorSex,VisitedUserID,VisitedName,VisitedSex,VisitorIdentityType
                       ,VisitorIdentityNo,VisitorFacePhotoUrl,VisitorFacePhoto,VisitorIdentityPhoto,VisitedPhone,VisitorPhone,UsefulDate,ExpireDate,Aim,CUserID,CDateTime,LMUserID,LMDateTime,OrderStatus
                       ,DeptNo,DeptName,VisitedCellID,VisitedCellName,VisitedCompanyID,VisitedCompanyName,VisitorApprovalType,VisitorApprovalStep,EnableFixedVisitedUser
                       ,VisitByCar,LicensePlate,ParkBookingOrderNo,AccompanyNameAndPhone,Remark,VisitorWorkUnit
                       ,AreaName,RecordType";
     

     const string SQL_INSERT=
            @"
            INSERT INTO Cat_VisitorOrder
           (AreaID,OrderNo,VisitorName,VisitorSex,VisitedUserID,VisitedName,VisitedSex,VisitorIdentityType,VisitorIdentityNo,VisitorFacePhotoUrl,VisitorFacePhoto,VisitorIdentityPhoto,VisitedPhone,VisitorPhone,UsefulDate,ExpireDate,Aim,CUserID,CDateTime,LMUserID,LMDateTime,OrderStatus,DeptNo,DeptName,VisitedCellID,VisitedCellName,VisitedCompanyID,VisitedCompanyName,VisitorApprovalType,VisitorApprovalStep,EnableFixedVisitedUser,VisitByCar,LicensePlate,ParkBookingOrderNo,AccompanyNameAndPhone,Remark,VisitorWorkUnit)
     VALUES(@AreaID,@OrderNo,@VisitorName,@VisitorSex,@VisitedUserID,@VisitedName,@VisitedSex,@VisitorIdentityType,@VisitorIdentityNo,@VisitorFacePhotoUrl,@VisitorFacePhoto,@VisitorIdentityPhoto,@VisitedPhone,@VisitorPhone,@UsefulDate,@ExpireDate,@Aim,@CUserID,@CDateTime,@LMUserID,@LMDateTime,@OrderStatus,@DeptNo,@DeptName,@VisitedCellID,@VisitedCellName,@VisitedCompanyID,@VisitedCompanyName,@VisitorApprovalType,@VisitorApprovalStep,@EnableFixedVisitedUser,@VisitByCar,@LicensePlate,@ParkBookingOrderNo,@AccompanyNameAndPhone,@Remark,@VisitorWorkUnit
	 )";

        /// <summary>
        /// Approval update keyed by AutoID; besides status, step and park booking, it also rewrites
        /// OrderNo.
        /// </summary>
        const string SQL_ConfirmVisitorOrder = @"update Cat_VisitorOrder set OrderNo=@OrderNo, OrderStatus=@OrderStatus,VisitorApprovalStep=@VisitorApprovalStep, ParkBookingOrderNo=@ParkBookingOrderNo where AutoID=@AutoID";

        Msg.MsgDao _msgDao = null;

        /// <summary>
        /// Fetched from ObjectFactory on first access and then reused by this instance;
        /// ProcessResultSet calls it for each row it maps.
        /// </summary>
        Msg.MsgDao MsgDao
        {
            get
            {
                if (_msgDao == null)
                {
                    _msgDao = ObjectFactory.GetDao<Msg.MsgDao>();
                }

                return _msgDao;
            }
        }

        #region VisitorOrderDao 成员 

        /// <summary>
        /// Sets the status of every visitor order carrying this order number and returns the
        /// ExecuteNonQuery result; guest orders are not touched.
        /// </summary>
        public int UpdataVisitorOrderByOrderNo(string orderNo, int orderStatus)
        {           
            string sql = "update Cat_VisitorOrder set OrderStatus=@OrderStatus where OrderNo=@OrderNo";

            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OrderStatus", orderStatus);
            DBAccessor.AddParameters(1, "@OrderNo", orderNo);

            int result = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();

            return result;

        }

        /// <summary>
        /// Looks up one visitor order by AutoID. Guest orders cannot be found here because only
        /// SQL_GET is queried. Returns null when Query yields null or no rows; otherwise it returns
        /// the first row, already mapped with its messages.
        /// </summary>
        public virtual VisitorOrderModel GetVisitorOrder(long autoID)
        {
            string sql = string.Format("{0} WHERE a.AutoID=@AutoID", SQL_GET);

            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoID", autoID);

            List<VisitorOrderModel> modelList = DBAccessor.Query<VisitorOrderModel>(sql, this);
            DBAccessor.ClearParameters();

            VisitorOrderModel m = null;
            if (modelList != null && modelList.Count > 0)
            {
                m = modelList[0];
            }

            return m;
        }

        /// <summary>
        /// Same as GetVisitorOrder but keyed by OrderNo; if several orders share a number, the
        /// first row returned is kept.
        /// </summary>
        public VisitorOrderModel GetVisitorOrderByOrderNo(string orderNo)
        {
            string sql = string.Format("{0} WHERE a.OrderNo=@OrderNo", SQL_GET);

            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo);

            List<VisitorOrderModel> modelList = DBAccessor.Query<VisitorOrderModel>(sql, this);
            DBAccessor.ClearParameters();
            
            VisitorOrderModel m = null;
            if (modelList != null && modelList.Count > 0)
            {
                m = modelList[0];
            }

            return m;
        }
        
        /// <summary>
        /// Visitor orders created by one user, newest first, returned exactly as Query gives them,
        /// so the result may be null or empty.
        /// </summary>
        public virtual List<VisitorOrderModel> GetVisitorOrderList(int cUserID)
        {
            string sql = string.Format("{0} WHERE a.CUserID=@CUserID ORDER BY a.CDateTime DESC", SQL_GET);

            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CUserID", cUserID); 

            List<VisitorOrderModel> modelList = DBAccessor.Query<VisitorOrderModel>(sql, this);
            DBAccessor.ClearParameters();

            return modelList;
        }

        /// <summary>
        /// Paged search across visitor and guest orders. The same where clause, apart from the message
        /// type in the user filter, is applied to both halves of the union and to the count query, so it may only use columns that exist in
        /// both tables under the alias a.
        /// </summary>
        public DBQueryResult<VisitorOrderModel> GetVisitorOrderList(VisitorOrderModel model, DBQueryFormat queryFormat = null)
        {
            // Starts with 1=1 so each filter can be appended as " and ..." without tracking which
            // one comes first. For example, AreaID 5 with no other filters gives " where 1=1 and
            // a.AreaID=5 ", and the guest half reuses that same text.
            string whereSql = " where 1=1";
            string guestWhereSql = null;
            if (model != null)
            {
                // A negative AreaID skips the area filter; 0 and above are matched exactly.
                if (model.AreaID >= 0)
                {
                    whereSql += string.Format(" and a.AreaID={0} ", model.AreaID);
                }

                // Only these three statuses narrow the list; any other OrderStatus value leaves
                // orders of every status in the result.
                if (model.OrderStatus == (int)VisitorOrderStatus.审批中 || model.OrderStatus == (int)VisitorOrderStatus.已预约 || model.OrderStatus == (int)VisitorOrderStatus.已取消)
                {
                    whereSql += string.Format(" and a.OrderStatus={0} ", model.OrderStatus);
                }

                // Both ends must be set. The range runs from midnight of the start day to midnight
                // after the end day, and BETWEEN includes both bounds. For a start and end on the
                // same day D, rows from D 00:00:00 through D+1 00:00:00 match, and the time parts
                // of the inputs are ignored.
                if (model.CDateTimeStart.HasValue && model.CDateTimeEnd.HasValue)
                {
                    whereSql += string.Format(" and a.CDateTime between '{0}' and '{1}' ", model.CDateTimeStart.Value.Date.ToString("yyyy-MM-dd HH:mm:ss"), model.CDateTimeEnd.Value.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
                }

                if (!string.IsNullOrWhiteSpace(model.AreaIDs))
                {
                    // The condition built from AreaIDs is wrapped in parentheses so it stays a
                    // single term of the AND chain; it applies in addition to any single AreaID
                    // filter.
                    whereSql += string.Format(" and ({0})", SqlUtil.GetSqlWhere("a.AreaID", model.AreaIDs));
                }

                // Limits the results to orders for which a type-19 message (type-22 guest order
                // application messages for guest orders) was sent to this user,
                // searching both live and history messages. SourceKey holds the order AutoID as
                // text.
                if (model.CUserID > 0)
                {
                    string msgFilter = " and a.AutoID in (select cast(SourceKey as int) from Cat_Messages where [To]={0} and MsgType={1} union all select cast(SourceKey as int) from Cat_MessagesHistory where [To]={0} and MsgType={1})";
                    // The guest clause is copied before the visitor message filter is appended. It
                    // therefore keeps every earlier filter but matches ApplyGuestOrder messages
                    // instead of type 19.
                    guestWhereSql = whereSql + string.Format(msgFilter, model.CUserID, (int)CatMsgType.ApplyGuestOrder);
                    whereSql += string.Format(msgFilter, model.CUserID, 19);
                }
            }
            // Without a user filter, both halves of the union share one clause.
            guestWhereSql = guestWhereSql ?? whereSql;

            // Total for paging: the two COUNTs are summed so the total matches the rows the union
            // returns under the same clauses.
            string sqlCount = string.Format(
                @"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_VisitorOrder a {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_GuestOrder a {1}) AS temp"
                , whereSql, guestWhereSql);

            // Placeholders: {1} is the visitor select, {2} the guest select, {3} the visitor
            // where clause and {4} the guest one; both selects end in FROM/JOIN, so a clause can be appended to each.
            string sql = string.Format("{0} FROM ({1} {3} UNION ALL {2} {4}) AS tempCat_VisitorOrder", SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_GUEST, whereSql, guestWhereSql);

            // Hands over the count query, the data query, this class as the row mapper, and the
            // optional format, which may be null.
            return DBAccessor.QueryWithFormat<VisitorOrderModel>(sqlCount, sql, this, queryFormat);
        }

        public virtual long AddVisitorOrderModel(VisitorOrderModel model)
        {
            // The count passed here must cover indexes 0 to 36. Parameters bind by name, so their
            // order need not follow the column list. Returns the value from ExecuteIdentity.
            DBAccessor.CreateParameters(37);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(2, "@VisitorName", model.VisitorName);
            DBAccessor.AddParameters(3, "@VisitorSex", model.VisitorSex);
            DBAccessor.AddParameters(4, "@VisitedUserID", model.VisitedUserID);
            DBAccessor.AddParameters(5, "@VisitedName", model.VisitedName);
            DBAccessor.AddParameters(6, "@VisitedSex", model.VisitedSex);
            DBAccessor.AddParameters(7, "@VisitorIdentityType", model.VisitorIdentityType);
            DBAccessor.AddParameters(8, "@VisitorIdentityNo", model.VisitorIdentityNo);
            DBAccessor.AddParameters(9, "@VisitedPhone", model.VisitedPhone);
            DBAccessor.AddParameters(10, "@UsefulDate", model.UsefulDate);
            DBAccessor.AddParameters(11, "@ExpireDate", model.ExpireDate);
            DBAccessor.AddParameters(12, "@Aim", model.Aim);
            DBAccessor.AddParameters(13, "@CUserID", model.CUserID);
            DBAccessor.AddParameters(14, "@CDateTime", model.CDateTime);
            DBAccessor.AddParameters(15, "@LMUserID", model.LMUserID);
            DBAccessor.AddParameters(16, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(17, "@OrderStatus", model.OrderStatus);
            DBAccessor.AddParameters(18, "@VisitorFacePhotoUrl", model.VisitorFacePhotoUrl);
            DBAccessor.AddParameters(19, "@DeptNo", model.DeptNo);
            DBAccessor.AddParameters(20, "@DeptName", model.DeptName);
            DBAccessor.AddParameters(21, "@VisitorApprovalType", model.VisitorApprovalType);
            DBAccessor.AddParameters(22, "@VisitorApprovalStep", model.VisitorApprovalStep);
            DBAccessor.AddParameters(23, "@VisitorPhone", model.VisitorPhone);
            DBAccessor.AddParameters(24, "@VisitedCellID", model.VisitedCellID);
            DBAccessor.AddParameters(25, "@VisitedCellName", model.VisitedCellName);
            DBAccessor.AddParameters(26, "@VisitedCompanyID", model.VisitedCompanyID);
            DBAccessor.AddParameters(27, "@VisitedCompanyName", model.VisitedCompanyName);
            DBAccessor.AddParameters(28, "@EnableFixedVisitedUser", model.EnableFixedVisitedUser);
            DBAccessor.AddParameters(29, "@VisitByCar", model.VisitByCar);
            DBAccessor.AddParameters(30, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(31, "@ParkBookingOrderNo", model.ParkBookingOrderNo);
            DBAccessor.AddParameters(32, "@AccompanyNameAndPhone", model.AccompanyNameAndPhone);
            DBAccessor.AddParameters(33, "@Remark", model.Remark);
            DBAccessor.AddParameters(34, "@VisitorWorkUnit", model.VisitorWorkUnit);
            DBAccessor.AddParameters(35, "@VisitorFacePhoto", model.VisitorFacePhoto);
            DBAccessor.AddParameters(36, "@VisitorIdentityPhoto", model.VisitorIdentityPhoto);
            long result = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();

            return result;
        }

        public virtual int ConfirmVisitorOrder(long autoID, string orderNo, int orderStatus, int visitorApprovalStep, string parkBookingOrderNo)
        {
            // Writes the outcome of an approval step to the visitor order with this AutoID and
            // returns the ExecuteNonQuery result.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@AutoID", autoID);
            DBAccessor.AddParameters(1, "@OrderNo", orderNo);
            DBAccessor.AddParameters(2, "@OrderStatus", orderStatus);
            DBAccessor.AddParameters(3, "@VisitorApprovalStep", visitorApprovalStep);
            DBAccessor.AddParameters(4, "@ParkBookingOrderNo", parkBookingOrderNo);

            int result = DBAccessor.ExecuteNonQuery(SQL_ConfirmVisitorOrder);
            DBAccessor.ClearParameters();

            return result;
        }
        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Maps one row from either union branch; guest rows arrive under the visitor column names.
        /// Columns read with Convert.ToInt32, ToInt64, ToBoolean or ToDateTime without a DBNull
        /// check must not be null, since those conversions throw on DBNull. Convert.ToString, by
        /// contrast, turns DBNull into an empty string.
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            VisitorOrderModel model = new VisitorOrderModel();

            model.AutoID = Convert.ToInt64(row["AutoID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.VisitorName = Convert.ToString(row["VisitorName"]);
            model.VisitorSex = Convert.ToInt32(row["VisitorSex"]);
            model.VisitedUserID = Convert.ToInt32(row["VisitedUserID"]);
            model.VisitedName = Convert.ToString(row["VisitedName"]);
            model.VisitedSex = Convert.ToInt32(row["VisitedSex"]);

            model.VisitorIdentityType = Convert.ToInt32(row["VisitorIdentityType"]);
            model.VisitorIdentityNo = Convert.ToString(row["VisitorIdentityNo"]);
            model.VisitorFacePhotoUrl = Convert.ToString(row["VisitorFacePhotoUrl"]);
            model.VisitorFacePhoto = Convert.ToString(row["VisitorFacePhoto"]);
            model.VisitorIdentityPhoto = Convert.ToString(row["VisitorIdentityPhoto"]);

            model.VisitorPhone = Convert.ToString(row["VisitorPhone"]);
            model.VisitedPhone = Convert.ToString(row["VisitedPhone"]);

            // Only nullable columns are guarded; when the value is null, the property is left
            // unset.
            if (row["UsefulDate"] != DBNull.Value)
            {
                model.UsefulDate = Convert.ToDateTime(row["UsefulDate"]);
            }
            if (row["ExpireDate"] != DBNull.Value)
            {
                model.ExpireDate = Convert.ToDateTime(row["ExpireDate"]);
            }

            model.Aim = Convert.ToString(row["Aim"]);

            model.DeptNo = Convert.ToString(row["DeptNo"]);
            model.DeptName = Convert.ToString(row["DeptName"]);

            if (row["VisitedCellID"] != DBNull.Value)
            {
                model.VisitedCellID = Convert.ToInt32(row["VisitedCellID"]);
            }
            model.VisitedCellName = Convert.ToString(row["VisitedCellName"]);

            if (row["VisitedCompanyID"] != DBNull.Value)
            {
                model.VisitedCompanyID = Convert.ToInt32(row["VisitedCompanyID"]);
            }
            model.VisitedCompanyName = Convert.ToString(row["VisitedCompanyName"]);

            // Approval type, approval step and the fixed-visited flag are always null in guest
            // rows, so guest models leave them unset.
            if (row["VisitorApprovalType"] != DBNull.Value)
            {
                model.VisitorApprovalType = Convert.ToInt32(row["VisitorApprovalType"]);
            }

            if (row["VisitorApprovalStep"] != DBNull.Value)
            {
                model.VisitorApprovalStep = Convert.ToInt32(row["VisitorApprovalStep"]);
            }

            if (row["EnableFixedVisitedUser"] != DBNull.Value)
            {
                model.EnableFixedVisitedUser = Convert.ToBoolean(row["EnableFixedVisitedUser"]);
            }

            if (row["VisitByCar"] != DBNull.Value)
            {
                model.VisitByCar = Convert.ToBoolean(row["VisitByCar"]);
            }

            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.ParkBookingOrderNo = Convert.ToString(row["ParkBookingOrderNo"]);

            model.CUserID = Convert.ToInt32(row["CUserID"]);
            model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            model.LMUserID = Convert.ToString(row["LMUserID"]);
            model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            model.OrderStatus = Convert.ToInt32(row["OrderStatus"]);
            model.AreaName = Convert.ToString(row["AreaName"]);
            // Taken from the select literal: 0 for guest rows, 1 for visitor rows.
            model.RecordType = Convert.ToInt32(row["RecordType"]);

            // Loads AppointmentGuest messages for guest orders and AppointmentVisitor messages for
            // visitor orders, keyed by AutoID as text. This makes one GetMsgList call per mapped
            // row, including every row of a page.
            if (model.RecordType == 0)
            {
                model.ApplyMsgList = MsgDao.GetMsgList(model.AutoID.ToString(), CatMsgType.AppointmentGuest);

            }
            else
            {
                model.ApplyMsgList = MsgDao.GetMsgList(model.AutoID.ToString(), CatMsgType.AppointmentVisitor);
            }
            
            // These three columns are null in every guest row, so they are guarded and stay unset
            // for guest orders.
            if (row["AccompanyNameAndPhone"] != DBNull.Value)
            {
                model.AccompanyNameAndPhone = Convert.ToString(row["AccompanyNameAndPhone"]);
            }

            if (row["Remark"] != DBNull.Value)
            {
               model.Remark= Convert.ToString(row["Remark"]);
            }

            if (row["VisitorWorkUnit"]!= DBNull.Value)
            {
                model.VisitorWorkUnit = Convert.ToString(row["VisitorWorkUnit"]);
            }

            return model;
        }

        #endregion
    }
}
