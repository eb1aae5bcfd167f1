/*
 * Maps booking orders between BookingOrderModel objects and the Park_BookingOrder table on SQL
 * Server. Writes bind each model field into a 30-slot parameter set on the shared DBAccessor, run
 * one statement and then clear the parameters. Reads append a WHERE clause to the shared column
 * list in SQL_GET_BOOKINGORDER and hand each row to ProcessResultSet. The status-change methods
 * first count the matching rows and then issue a separate UPDATE that sets a fixed Status value
 * and stamps LMDateTime with GETDATE(). The two count methods compute parking-lot figures from
 * Status, StartTime and EndTime against the database clock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// 预约
    /// </summary>
    public class BookingOrderDaoSqlServer : DaoBase, BookingOrderDao, DBResultSetProcessor
    {
        //预约数据
        #region 预约

        #region 语句定义
        //添加预约
        private const string SQL_INSERT =
                    @"INSERT INTO Park_BookingOrder
                          (
	                        OrderNo
                            ,StoreNo
                            ,Credential
                            ,CredentialType
                            ,StartTime
                            ,EndTime
                            ,Type
                            ,Status
                            ,CardInId
                            ,CDateTime
                            ,LMDateTime
                            ,ApplyCausation
                            ,COperID
                            ,MOperId
                            ,InOutCount
                            ,ApplyDate
                            ,ApplyComp
                            ,CertificateType
                            ,CertificateNo
                            ,ApplyPerson
                            ,BookingDeptName
                            ,BookingPerson
                            ,BookingPersonTel
                            ,Telphone
                            ,Buffer
                            ,Remark
                            ,OrderClose
                            ,ApplyNo
                            ,Period
                            ,InTime
                       )
                       VALUES
                       (
	                    @OrderNo,
	                    @StoreNo,
	                    @Credential,
	                    @CredentialType,
	                    @StartTime,
	                    @EndTime ,
	                    @Type ,
	                    @Status,
	                    @CardInId ,
                     	@CDateTime,
                      	@LMDateTime,
                       	@ApplyCausation,
                    	@COperID ,
                      	@MOperId,
                    	@InOutCount ,
                    	@ApplyDate,
                      	@ApplyComp ,
                    	@CertificateType,
                      	@CertificateNo ,
                    	@ApplyPerson,
                       	@BookingDeptName ,
                      	@BookingPerson ,
                       	@BookingPersonTel,
                     	@Telphone,
                       	@Buffer,
                    	@Remark,
                    	@OrderClose,
                        @ApplyNo,
                        @Period,
                        @InTime
                        )";
        
        //更新预约
        private const string SQL_UPDATE =
                    @"UPDATE Park_BookingOrder
                        SET OrderNo=@OrderNo,StoreNo=@StoreNo
                            ,Credential=@Credential
                            ,CredentialType=@CredentialType
                            ,StartTime=@StartTime
                            ,EndTime=@EndTime
                            ,Type=@Type
                            ,Status=@Status
                            ,CardInId=@CardInId
                            ,CDateTime=@CDateTime
                            ,LMDateTime=@LMDateTime
                            ,ApplyCausation=@ApplyCausation
                            ,COperID=@COperID
                            ,MOperId=@MOperId
                            ,InOutCount=@InOutCount
                            ,ApplyDate=@ApplyDate
                            ,ApplyComp=@ApplyComp
                            ,CertificateType=@CertificateType
                            ,CertificateNo=@CertificateNo
                            ,ApplyPerson=@ApplyPerson
                            ,BookingDeptName=@BookingDeptName
                            ,BookingPerson=@BookingPerson
                            ,BookingPersonTel=@BookingPersonTel
                            ,Telphone=@Telphone
                            ,Buffer=@Buffer
                            ,Remark=@Remark
                            ,OrderClose=@OrderClose
                            ,ApplyNo=@ApplyNo
                            ,Period=@Period
                            ,InTime=@InTime";
        //预约订单查询
        private const string SQL_GET_BOOKINGORDER = 
         @"SELECT OrderNo,StoreNo,Credential,CredentialType,StartTime,EndTime,Type,Status
            ,CardInId,CDateTime,LMDateTime,ApplyCausation,COperID,MOperId,InOutCount,ApplyDate,ApplyComp,CertificateType
            ,CertificateNo,ApplyPerson,BookingDeptName,BookingPerson,BookingPersonTel,Telphone,Buffer,Remark,OrderClose
            ,ApplyNo,Period,InTime,ApplyNo FROM dbo.Park_BookingOrder";



        #endregion


        /// <summary>
        /// Row mapper that DBAccessor.Query receives as "this" in every read below. It builds one
        /// BookingOrderModel per DataRow. String columns are always assigned: Convert.ToString
        /// turns DBNull into an empty string. Numeric, date and boolean columns are assigned only
        /// when not DBNull, so a NULL column leaves the model's default value in place.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // A fresh model for each row, so no values carry over between rows of one query.
            BookingOrderModel model = new BookingOrderModel();
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.StoreNo = Convert.ToString(row["StoreNo"]);
            model.Credential = Convert.ToString(row["Credential"]);
            // Without this DBNull check, Convert.ToInt32(DBNull.Value) would throw and abort the
            // whole query, not just this row.
            if (row["CredentialType"] != DBNull.Value)
            {
                model.CredentialType = Convert.ToInt32(row["CredentialType"]);
            }
            if (row["StartTime"] != DBNull.Value)
            {
                model.StartTime = Convert.ToDateTime(row["StartTime"]);
            }
            if (row["EndTime"] != DBNull.Value)
            {
                model.EndTime = Convert.ToDateTime(row["EndTime"]);
            }
            if (row["Type"] != DBNull.Value)
            {
                model.Type = Convert.ToInt32(row["Type"]);
            }
            if (row["Status"] != DBNull.Value)
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            if (row["CardInId"] != DBNull.Value)
            {
                model.CardInId = Convert.ToInt64(row["CardInId"]);
            }

            // ApplyCausation, ApplyComp, the certificate and person fields, Remark and ApplyNo are
            // strings read without a DBNull check. A NULL in any of them arrives as "" rather than
            // null.
            model.ApplyCausation = Convert.ToString(row["ApplyCausation"]);
            if (row["InOutCount"] != DBNull.Value)
            {
                model.InOutCount = Convert.ToInt32(row["InOutCount"]);

            }
            if (row["ApplyDate"] != DBNull.Value)
            {
                model.ApplyDate = Convert.ToDateTime(row["ApplyDate"]);
            }

            model.ApplyComp = Convert.ToString(row["ApplyComp"]);
            model.CertificateType = Convert.ToString(row["CertificateType"]);
            model.CertificateNo = Convert.ToString(row["CertificateNo"]);
            model.ApplyPerson = Convert.ToString(row["ApplyPerson"]);
            model.BookingDeptName = Convert.ToString(row["BookingDeptName"]);
            model.BookingPerson = Convert.ToString(row["BookingPerson"]);
            model.BookingPersonTel = Convert.ToString(row["BookingPersonTel"]);
            model.Telphone = Convert.ToString(row["Telphone"]);
            if (row["Buffer"] != DBNull.Value)
            {
                model.Buffer =Convert.ToInt32(row["Buffer"]);
            }
            if (row["OrderClose"] != DBNull.Value)
            {
                // Convert.ToBoolean accepts the bit value SQL Server returns for this column; a
                // NULL leaves OrderClose at its default.
                model.OrderClose = Convert.ToBoolean(row["OrderClose"]);
            }

            model.Remark = Convert.ToString(row["Remark"]);
            if (row["COperID"] != DBNull.Value)
            {

                model.COperID = Convert.ToInt32(row["COperID"]);

            }
            if (row["Period"] != DBNull.Value)
            {
                model.Period = Convert.ToInt32(row["Period"]);

            }
            model.ApplyNo = Convert.ToString(row["ApplyNo"]);
            if (row["InTime"] != DBNull.Value)
            {
                model.InTime = Convert.ToDateTime(row["InTime"]);
            }
            // CDateTime is the creation time that the by-plate update orders by, so a row with
            // NULL here keeps the model's default date.
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }


            if (row["MOperId"] != DBNull.Value)
            {
                model.MOperId = Convert.ToInt32(row["MOperId"]);
            }

            if (row["LMDateTime"] != DBNull.Value)
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }

            // Every column read here must appear in SQL_GET_BOOKINGORDER, because indexing a
            // DataRow by a missing column name throws.
            return model;
        }

        /// <summary>
        /// 添加预约
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddBookingOrder(BookingOrderModel model)
        {
            // Sizes the shared parameter set for slots 0 to 29. Each slot below is filled exactly
            // once, so adding a column needs both a larger count and a new slot.
            DBAccessor.CreateParameters(30);
            DBAccessor.AddParameters(0, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(1, "@StoreNo", model.StoreNo);
            DBAccessor.AddParameters(2, "@Credential", model.Credential);
            DBAccessor.AddParameters(3, "@CredentialType", model.CredentialType);
            // When DateUtil.IsEmpty reports the date as empty, DateTime.Now is written back into
            // the caller's model before binding. The caller therefore sees the stored time after
            // the call. StartTime, EndTime, CDateTime, LMDateTime and ApplyDate all follow this
            // pattern.
            if (DateUtil.IsEmpty(model.StartTime))
            {
                model.StartTime = DateTime.Now;
                DBAccessor.AddParameters(4, "@StartTime", model.StartTime);
            }
            else
                DBAccessor.AddParameters(4, "@StartTime", model.StartTime);
            if (DateUtil.IsEmpty(model.EndTime))
            {
                model.EndTime = DateTime.Now;
                DBAccessor.AddParameters(5, "@EndTime", model.EndTime);
            }
            else
                DBAccessor.AddParameters(5, "@EndTime", model.EndTime);
            DBAccessor.AddParameters(6, "@Type", model.Type);
            DBAccessor.AddParameters(7, "@Status", model.Status);
            DBAccessor.AddParameters(8, "@CardInId", model.CardInId);
            if (DateUtil.IsEmpty(model.CDateTime))
            {
                model.CDateTime = DateTime.Now;
                DBAccessor.AddParameters(9, "@CDateTime", model.CDateTime);
            }
            else
                DBAccessor.AddParameters(9, "@CDateTime", model.CDateTime);
            if (DateUtil.IsEmpty(model.LMDateTime))
            {
                model.LMDateTime = DateTime.Now;
                DBAccessor.AddParameters(10, "@LMDateTime", model.LMDateTime);
            }
            else
                DBAccessor.AddParameters(10, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(11, "@ApplyCausation", model.ApplyCausation);
            DBAccessor.AddParameters(12, "@COperID", model.COperID);
            DBAccessor.AddParameters(13, "@MOperId", model.MOperId);
            DBAccessor.AddParameters(14, "@InOutCount", model.InOutCount);
            if (DateUtil.IsEmpty(model.ApplyDate))
            {
                model.ApplyDate = DateTime.Now;
                DBAccessor.AddParameters(15, "@ApplyDate", model.ApplyDate);
            }
            else
                DBAccessor.AddParameters(15, "@ApplyDate", model.ApplyDate);
            DBAccessor.AddParameters(16, "@ApplyComp", model.ApplyComp);
            DBAccessor.AddParameters(17, "@CertificateType", model.CertificateType);
            DBAccessor.AddParameters(18, "@CertificateNo", model.CertificateNo);
            DBAccessor.AddParameters(19, "@ApplyPerson", model.ApplyPerson);
            DBAccessor.AddParameters(20, "@BookingDeptName", model.BookingDeptName);
            DBAccessor.AddParameters(21, "@BookingPerson", model.BookingPerson);
            DBAccessor.AddParameters(22, "@BookingPersonTel", model.BookingPersonTel);
            DBAccessor.AddParameters(23, "@Telphone", model.Telphone);
            DBAccessor.AddParameters(24, "@Buffer", model.Buffer);
            DBAccessor.AddParameters(25, "@Remark", model.Remark);
            DBAccessor.AddParameters(26, "@OrderClose", model.OrderClose);
            DBAccessor.AddParameters(27, "@Period", model.Period);
            // InTime is the one date that is not defaulted to now: an empty value is bound as
            // null. This lets the insert leave entry time unset until the vehicle arrives, and
            // UpdateBookOrderUploadStatus later tests it with "InTime is not null".
            if (DateUtil.IsEmpty(model.InTime))
            {
                DBAccessor.AddParameters(28, "@InTime", null);
            }
            else
            {
                DBAccessor.AddParameters(28, "@InTime", model.InTime);
            }
            // The slot numbers do not follow the column order of SQL_INSERT (ApplyNo, Period,
            // InTime there versus Period 27, InTime 28, ApplyNo 29 here). The parameter names are
            // what pair each value with its placeholder.
            DBAccessor.AddParameters(29, "@ApplyNo", model.ApplyNo);
            // The return value is the affected-row count from ExecuteNonQuery, which is 1 for a
            // successful single-row insert. BookingOrderBusiness treats any count above zero as
            // success.
            int result = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Parameters live on the shared DBAccessor, so they are cleared here. Otherwise the
            // next statement would start with this order's values still bound.
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新预约
        /// </summary>
        /// <param name="model"></param>
        /// <param name="byLicensePlate">按车牌更新未完成的预约</param>
        /// <returns></returns>
        public int UpdateBookingOrder(BookingOrderModel model, bool byLicensePlate = false)
        {
            // Binds the same 30 slots, with the same empty-date defaulting, as AddBookingOrder.
            // Both methods must change together if a column is added.
            DBAccessor.CreateParameters(30);
            DBAccessor.AddParameters(0, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(1, "@StoreNo", model.StoreNo);
            DBAccessor.AddParameters(2, "@Credential", model.Credential);
            DBAccessor.AddParameters(3, "@CredentialType", model.CredentialType);
            // As with the insert, an empty date is replaced by DateTime.Now in the caller's model.
            // An update therefore overwrites empty StartTime, EndTime, CDateTime, LMDateTime and
            // ApplyDate with the current time rather than keeping the stored values.
            if (DateUtil.IsEmpty(model.StartTime))
            {
                model.StartTime = DateTime.Now;
                DBAccessor.AddParameters(4, "@StartTime", model.StartTime);
            }
            else
                DBAccessor.AddParameters(4, "@StartTime", model.StartTime);
            if (DateUtil.IsEmpty(model.EndTime))
            {
                model.EndTime = DateTime.Now;
                DBAccessor.AddParameters(5, "@EndTime", model.EndTime);
            }
            else
                DBAccessor.AddParameters(5, "@EndTime", model.EndTime);
            DBAccessor.AddParameters(6, "@Type", model.Type);
            DBAccessor.AddParameters(7, "@Status", model.Status);
            DBAccessor.AddParameters(8, "@CardInId", model.CardInId);
            if (DateUtil.IsEmpty(model.CDateTime))
            {
                model.CDateTime = DateTime.Now;
                DBAccessor.AddParameters(9, "@CDateTime", model.CDateTime);
            }
            else
                DBAccessor.AddParameters(9, "@CDateTime", model.CDateTime);
            if (DateUtil.IsEmpty(model.LMDateTime))
            {
                model.LMDateTime = DateTime.Now;
                DBAccessor.AddParameters(10, "@LMDateTime", model.LMDateTime);
            }
            else
                DBAccessor.AddParameters(10, "@LMDateTime", model.LMDateTime);
            DBAccessor.AddParameters(11, "@ApplyCausation", model.ApplyCausation);
            DBAccessor.AddParameters(12, "@COperID", model.COperID);
            DBAccessor.AddParameters(13, "@MOperId", model.MOperId);
            DBAccessor.AddParameters(14, "@InOutCount", model.InOutCount);
            if (DateUtil.IsEmpty(model.ApplyDate))
            {
                model.ApplyDate = DateTime.Now;
                DBAccessor.AddParameters(15, "@ApplyDate", model.ApplyDate);
            }
            else
                DBAccessor.AddParameters(15, "@ApplyDate", model.ApplyDate);
            DBAccessor.AddParameters(16, "@ApplyComp", model.ApplyComp);
            DBAccessor.AddParameters(17, "@CertificateType", model.CertificateType);
            DBAccessor.AddParameters(18, "@CertificateNo", model.CertificateNo);
            DBAccessor.AddParameters(19, "@ApplyPerson", model.ApplyPerson);
            DBAccessor.AddParameters(20, "@BookingDeptName", model.BookingDeptName);
            DBAccessor.AddParameters(21, "@BookingPerson", model.BookingPerson);
            DBAccessor.AddParameters(22, "@BookingPersonTel", model.BookingPersonTel);
            DBAccessor.AddParameters(23, "@Telphone", model.Telphone);
            DBAccessor.AddParameters(24, "@Buffer", model.Buffer);
            DBAccessor.AddParameters(25, "@Remark", model.Remark);
            DBAccessor.AddParameters(26, "@OrderClose", model.OrderClose);
            DBAccessor.AddParameters(27, "@Period", model.Period);
            if (DateUtil.IsEmpty(model.InTime))
            {
                DBAccessor.AddParameters(28, "@InTime", null);
            }
            else
            {
                DBAccessor.AddParameters(28, "@InTime", model.InTime);
            }
            DBAccessor.AddParameters(29, "@ApplyNo", model.ApplyNo);
            // SQL_UPDATE has no WHERE clause of its own and sets every column. The branch below
            // always appends one, so only the selected row is touched.
            string sql = SQL_UPDATE;
            if (byLicensePlate)
            {
                // In plate mode, only the most recently created order for this Credential with
                // Status 0 or 1 is overwritten, so other pending orders keep their own values.
                sql += " WHERE OrderNo=(SELECT TOP 1 OrderNo FROM Park_BookingOrder WHERE Credential=@Credential AND (Status=0 OR Status=1) ORDER BY CDateTime DESC)";
            }
            else
            {
                // By order number, the target row keeps its OrderNo because SET OrderNo=@OrderNo
                // writes the same value back. In plate mode, by contrast, the matched row takes
                // the model's OrderNo.
                sql += " WHERE OrderNo=@OrderNo";
            }
            // The result is the number of rows changed: 0 when no order matches the OrderNo, or
            // when no order for the plate has Status 0 or 1.
            int result = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return result;
        }
        /// <summary>
        /// 获取提前到停车场的已经过了开始时间或已经到达开始时间的订单，在事务里开启订单
        /// </summary>
        /// <param name="status">订单状态无效情况</param>
        /// <returns></returns>
        public List<BookingOrderModel> GetPackOderInData(string status)
        {
            // The status argument is placed between quotes as a string literal, e.g. "1" gives
            // "WHERE Status = '1'". An empty list is returned when nothing matches, as far as
            // DBAccessor.Query returns one.
            string sql = string.Format("{0} WHERE Status = '{1}'",
               SQL_GET_BOOKINGORDER, SqlUtil.GetValue4SqlServer(status));
            return DBAccessor.Query<BookingOrderModel>(sql, this);
        }


        /// <summary>
        /// 释放订单预约的车位
        /// </summary>
        /// <param name="orderNo">预约流水号</param>
        /// <returns></returns>
        public bool ReleasePackBookingOder(string orderNo)
        {
            bool ret = false;
            // Counts rows with this order number whose Status is 0 or 1. Only such rows are
            // released to Status 2.
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(OrderNo) FROM Park_BookingOrder WHERE OrderNo='{0}' and (Status='1' or Status='0')",
                                                                SqlUtil.GetValue4SqlServer(orderNo)));
            // ExecuteScalar may yield null or DBNull, and both are treated as a count of 0, so the
            // method then returns false.
            int checkCount = (scalar == null || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);

            if (checkCount > 0)
            {
                // This UPDATE runs as a separate statement after the count. The method's true
                // result reflects the count check, not the rows this UPDATE actually changed.
                DBAccessor.ExecuteNonQuery(string.Format("Update Park_BookingOrder SET Status='2',LMDateTime=GETDATE() WHERE OrderNo='{0}'", SqlUtil.GetValue4SqlServer(orderNo)));
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 判断预约车牌是否已经预约
        /// </summary>
        /// <param name="plateNo">车牌号码</param>
        /// <returns></returns>
        public bool ExistBookingPlateNo(string plateNo)
        {
            // Orders with Status 1 or 3 count as an existing booking for the plate stored in
            // Credential. Any other status, e.g. 2 after release, does not block a new booking.
            bool exists = true;
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(OrderNo) FROM Park_BookingOrder where Status in(1,3) and Credential = '{0}'",SqlUtil.GetValue4SqlServer(plateNo)));
            int checkCount = (scalar == null || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);
            // The flag starts true and is cleared only on a zero count, so a null or DBNull scalar
            // (mapped to 0) also gives false.
            if( checkCount==0) exists=false;
            return exists;
        }
        /// <summary>
        /// 判断预约订单是否存在
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns></returns>
        public bool ExistBookingOrderNo(string orderNo)
        {
            bool exists = true;
            // Counts the order regardless of its Status, so released or timed-out orders still
            // make this return true.
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(OrderNo) FROM Park_BookingOrder WHERE OrderNo='{0}'",
                                                                SqlUtil.GetValue4SqlServer(orderNo)));
            int checkCount = (scalar == null || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);
            if (checkCount == 0) exists = false;
            return exists;
        }

        /// <summary>
        /// 离场是为空的情况上报过的记录，更改上传状态
        /// </summary>
        /// <param name="orderNo">预约流水号</param>
        /// <returns></returns>
        public bool UpdateBookOrderUploadStatus(string orderNo)
        {
            bool ret = false;


            // Only an order in Status 3 that has an InTime recorded qualifies. Such an order is
            // then moved to Status 5; an order without InTime stays unchanged and false is
            // returned.
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(OrderNo) FROM Park_BookingOrder WHERE OrderNo='{0}' and Status='3' and InTime is not null",
                                                                SqlUtil.GetValue4SqlServer(orderNo)));
            int checkCount = (scalar == null || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);

            if (checkCount > 0)
            {
                DBAccessor.ExecuteNonQuery(string.Format("Update Park_BookingOrder SET Status='5',LMDateTime=GETDATE() WHERE OrderNo='{0}'", SqlUtil.GetValue4SqlServer(orderNo)));
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 将预约订单置于超时状态
        /// </summary>
        /// <param name="orderNo">预约流水号</param>
        /// <returns></returns>
        public bool SetBookOderTimeOutStatus(string orderNo)
        {
            bool ret = false;


            // Only Status 1 orders can be timed out. An order already at 2, 3, 4 or 5 gives false
            // and is left unchanged.
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(OrderNo) FROM Park_BookingOrder WHERE OrderNo='{0}' and Status='1'",
                                                                SqlUtil.GetValue4SqlServer(orderNo)));
            int checkCount = (scalar == null || DBNull.Value == scalar) ? 0 : Convert.ToInt32(scalar);

            if (checkCount > 0)
            {
                // Sets Status 4 and stamps LMDateTime from the database clock. GetTimeOutPackOders
                // then no longer returns this order, because it filters on Status 1.
                DBAccessor.ExecuteNonQuery(string.Format("Update Park_BookingOrder SET Status='4',LMDateTime=GETDATE() WHERE OrderNo='{0}'", SqlUtil.GetValue4SqlServer(orderNo)));
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 获取超时预约订单
        /// </summary>
        /// <returns></returns>
        public List<BookingOrderModel> GetTimeOutPackOders()
        {
            // EndTime is compared with GETDATE(), the database server's clock rather than the
            // application's DateTime.Now. An order ending exactly now already counts as timed out.
            string sql = string.Format("{0} WHERE Status = '1' and EndTime<=GETDATE()",
               SQL_GET_BOOKINGORDER);
            return DBAccessor.Query<BookingOrderModel>(sql,this);
        }
        /// <summary>
        /// 获取未使用的预约订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public BookingOrderModel GetBookingOderByLicensePlate(string licensePlate)
        {
            // Filters only on Status 1 and the plate in Credential, with no ORDER BY. When a plate
            // has several such orders, which one comes first is not fixed by this query.
            string sql = string.Format("{0} WHERE Status='1' and Credential='{1}'",
               SQL_GET_BOOKINGORDER, SqlUtil.GetValue4SqlServer(licensePlate));
            List<BookingOrderModel> modelList = DBAccessor.Query<BookingOrderModel>(sql, this);
            // Returns null for no match, so callers must test for null before using the order.
            return (modelList == null || modelList.Count == 0) ? null : modelList[0];
        }

        /// <summary>
        /// 获取未使用的预约订单
        /// </summary>
        /// <param name="licensePlate">车牌号</param>
        /// <returns></returns>
        public List<BookingOrderModel> GetBookingOderByLicensePlateList(string licensePlate)
        {
            // Same filter as GetBookingOderByLicensePlate but returns every matching order rather
            // than the first.
            string sql = string.Format("{0} WHERE Status='1' and Credential='{1}'",
               SQL_GET_BOOKINGORDER, SqlUtil.GetValue4SqlServer(licensePlate));
            List<BookingOrderModel> modelList = DBAccessor.Query<BookingOrderModel>(sql, this);
            return modelList;
        }

        /// <summary>
        /// 通过订单号获取预约订单
        /// </summary>
        public BookingOrderModel GetBookingOderByOrderNo(string no)
        {
            // Order numbers are matched exactly, and the first row is taken when several rows
            // share one number.
            string sql = string.Format("{0} WHERE OrderNo='{1}' ",
                SQL_GET_BOOKINGORDER,
                 SqlUtil.GetValue4SqlServer(no));
            List<BookingOrderModel> modelList = DBAccessor.Query<BookingOrderModel>(sql, this);
            return (modelList == null || modelList.Count == 0) ? null : modelList[0];
        }

        /// <summary>
        /// 获取预约剩余车位数
        /// </summary>
        public int GetPackResidueCount()
        {
            // For each Park_AreaParams row, remain = total minus vehicles in park_indata for that
            // area minus bookings currently active. A booking is active when its Status is 1 and
            // StartTime <= now < EndTime. For example, total 100, 30 vehicles inside and 5 active
            // bookings give 100 - 30 - 5 = 65. The booking count is not filtered by area, so the
            // same figure is subtracted from every area row.
            object scalar = DBAccessor.ExecuteScalar(
                @"SELECT (total - (SELECT COUNT(*) AS UseLot FROM park_indata WHERE areaID=A.areaID)-(select count(OrderNo) from Park_BookingOrder where (IsNull(Status,0) = 1) and (EndTime>GETDATE()) and (StartTime <= GetDate()))) AS remain FROM Park_AreaParams A");
            // A null or DBNull result, e.g. when Park_AreaParams has no rows, becomes 0. The value
            // can be negative when occupancy plus active bookings exceed total.
            int totalCount = (scalar == null || DBNull.Value == scalar) ? 0 :
                Convert.ToInt32(scalar);
            return totalCount;
        }


        /// <summary>
        /// 预约总剩余总数(临时车位预约数)
        /// </summary>
        public int GetPackTotalCount()
        {
            // IsNull(Status,0) maps a NULL status to 0, so only orders with Status exactly 1 are
            // counted, with no time window. For example, three Status 1 orders and one with NULL
            // status give 3.
            object scalar = DBAccessor.ExecuteScalar("select count(OrderNo) from Park_BookingOrder where (IsNull(Status,0) = 1)");
            int totalCount = (scalar == null || DBNull.Value == scalar) ? 0 :
                Convert.ToInt32(scalar);
            return totalCount;
        }
        #endregion


    }
}
