/*
 * Reads and writes booking orders in the Cat_BookingOrder table on SQL Server, turning rows into
 * BookingOrderModel objects and back. Every query passes this object to DBAccessor as the row
 * processor, so ProcessResultSet maps each row and also marks expired orders as Timeout, writing
 * that status back while the read is still being processed. Parameterized methods share one
 * pattern on the shared DBAccessor: CreateParameters(n), AddParameters by index, execute, then
 * ClearParameters. The list query instead builds its WHERE clause as text and wraps SQL_GET in a
 * derived table so rows can be numbered by creation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// Acts as both the DAO and its own DBResultSetProcessor, which is why every query passes this.
    /// </summary>
    public class BookingOrderDaoSqlServer : DaoBase, BookingOrderDao, DBResultSetProcessor
    {
        /// <summary>
        /// 取得指定记录
        /// </summary>
        protected const String SQL_GET = @"
                SELECT AreaId,OrderNo,Type,StoreNo,Credential,CredentialType,StartTime,EndTime,TimeInterval
                       ,Receivable,PayAmount,CardInId,Status,CUserID,CDateTime,LMUserID,LMDateTime
                       ,BookingPerson,BookingPersonTel,CertificateType,CertificateNo,PersonPhoto,PersonPhotoType,PersonOpenID,NeedLock 
                       ,(SELECT AreaName FROM Cat_AreaParams WHERE Cat_AreaParams.AreaId=a.AreaId) AS AreaName,ApproveCatoneNo,VisitReason  
                  FROM Cat_BookingOrder a";

        /// <summary>
        /// 取得带ROW_NUM的SQL
        /// </summary>
        private const String SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY CDateTime DESC)) AS RowNum,AreaId,OrderNo,Type,StoreNo,Credential,CredentialType,StartTime,EndTime,TimeInterval
                       ,Receivable,PayAmount,CardInId,Status,CUserID,CDateTime,LMUserID,LMDateTime
                       ,BookingPerson,BookingPersonTel,CertificateType,CertificateNo,PersonPhoto,PersonPhotoType,PersonOpenID,NeedLock
                       ,AreaName,ApproveCatoneNo,VisitReason  ";

        /// <summary>
        /// 新增用SQL
        /// </summary>
        private const String SQL_INSERT = @"
            INSERT INTO Cat_BookingOrder
                       (AreaId
                       ,OrderNo
                       ,Type
                       ,StoreNo
                       ,Credential
                       ,CredentialType
                       ,StartTime
                       ,EndTime
                       ,Receivable
                       ,PayAmount
                       ,CardInId
                       ,Status
                       ,CUserID
                       ,CDateTime
                       ,LMUserID
                       ,LMDateTime
                       ,TimeInterval,BookingPerson,BookingPersonTel,CertificateType,CertificateNo,PersonPhoto,PersonPhotoType,PersonOpenID,NeedLock,ApproveCatoneNo,VisitReason)
                 VALUES
                       (@AreaId
                       ,@OrderNo
                       ,@Type
                       ,@StoreNo
                       ,@Credential
                       ,@CredentialType
                       ,@StartTime
                       ,@EndTime
                       ,@Receivable
                       ,@PayAmount
                       ,@CardInId
                       ,@Status
                       ,@CUserID
                       ,@CDateTime
                       ,@LMUserID
                       ,@LMDateTime
                       ,@TimeInterval,@BookingPerson,@BookingPersonTel,@CertificateType,@CertificateNo,@PersonPhoto,@PersonPhotoType,@PersonOpenID,@NeedLock,@ApproveCatoneNo,@VisitReason)";

        /// <summary>
        /// 更新用SQL
        /// </summary>
        private const String SQL_UPDATE = @"
                 UPDATE Cat_BookingOrder
                    SET Type=@Type
                        ,StoreNo=@StoreNo
                        ,Credential=@Credential
                        ,CredentialType=@CredentialType
                        ,StartTime=@StartTime
                        ,EndTime=@EndTime
                        ,Receivable=@Receivable
                        ,PayAmount=@PayAmount
                        ,CardInId=@CardInId
                        ,Status=@Status
                        ,BookingPerson=@BookingPerson,BookingPersonTel=@BookingPersonTel,CertificateType=@CertificateType,CertificateNo=@CertificateNo
                        ,PersonPhoto=@PersonPhoto,PersonPhotoType=@PersonPhotoType,PersonOpenID=@PersonOpenID,NeedLock=@NeedLock
                        ,CUserID=@CUserID
                        ,CDateTime=@CDateTime
                        ,LMUserID=@LMUserID
                        ,LMDateTime=@LMDateTime
                        ,TimeInterval=@TimeInterval
                    WHERE
                        AreaId=@AreaId AND OrderNo=@OrderNo";

        /// <summary>
        /// 数据行处理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            // Maps one result row. Columns read without a DBNull check must not be NULL. Columns
            // behind a check leave the model's default in place when they are NULL.
            BookingOrderModel model = new BookingOrderModel();

            // The SELECT aliases the column as AreaId while the row is read as AreaID. DataRow
            // lookup by column name falls back to a case-insensitive match, so both spellings
            // resolve to the same column.
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            // The integer is cast straight to the enum. An unknown stored value still produces an
            // enum value, just not a named member.
            model.Type = (BookingOrderType)Convert.ToInt32(row["Type"]);
            model.StoreNo = Convert.ToString(row["StoreNo"]);
            model.Credential = Convert.ToString(row["Credential"]);
            model.CredentialType = (BookingCredentialType)Convert.ToInt32(row["CredentialType"]);
            if (row["StartTime"] != DBNull.Value)
            {
                model.StartTime = Convert.ToDateTime(row["StartTime"]);
            }
            if (row["EndTime"] != DBNull.Value)
            {
                model.EndTime = Convert.ToDateTime(row["EndTime"]);
            }

            if (row["TimeInterval"] != DBNull.Value)
            {
                model.TimeInterval = Convert.ToString(row["TimeInterval"]);
            }
            
            // Receivable, PayAmount and Status go through Convert without a DBNull guard. A NULL
            // here makes Convert throw InvalidCastException from DBNull.
            model.Receivable = Convert.ToDecimal(row["Receivable"]);
            model.PayAmount = Convert.ToDecimal(row["PayAmount"]);
            if (row["CardInId"] != DBNull.Value)
            {
                model.CardInId = Convert.ToInt32(row["CardInId"]);
            }
            model.Status = (BookingOrderStatus)Convert.ToInt32(row["Status"]);
            // Expiry rule: the order counts as Valid or has the default status value, and its
            // EndTime is before the current time. For example, EndTime 10:00 read at 10:05 turns
            // it into Timeout. The check is placed after AreaID, Type, OrderNo and EndTime have
            // been filled in, because the write-back needs all four.
            if ((model.Status == BookingOrderStatus.Valid || model.Status == default(BookingOrderStatus)) &&
                model.EndTime < DateTime.Now)
            {
                // From here on the returned model reports Timeout, even though the row that was
                // read still held the old status.
                model.Status = BookingOrderStatus.Timeout; //设置订单超时
                // The status write passes the row's own type, read into model.Type, since
                // UpdateBookingOrderStatus matches on Type.
                UpdateBookingOrderStatus(model.AreaID,model.Type ,model.OrderNo, BookingOrderStatus.Timeout);//写入数据库
            }

            // These optional person fields stay unset when NULL. NeedLock goes through
            // Convert.ToBoolean, so a SQL bit value maps directly.
            if (row["BookingPerson"] != DBNull.Value) model.BookingPerson = Convert.ToString(row["BookingPerson"]);
            if (row["BookingPersonTel"] != DBNull.Value) model.BookingPersonTel = Convert.ToString(row["BookingPersonTel"]);
            if (row["CertificateType"] != DBNull.Value) model.CertificateType = Convert.ToString(row["CertificateType"]);
            if (row["CertificateNo"] != DBNull.Value) model.CertificateNo = Convert.ToString(row["CertificateNo"]);
            if (row["PersonPhoto"] != DBNull.Value) model.PersonPhoto = Convert.ToString(row["PersonPhoto"]);
            if (row["PersonPhotoType"] != DBNull.Value) model.PersonPhotoType = Convert.ToString(row["PersonPhotoType"]);
            if (row["PersonOpenID"] != DBNull.Value) model.PersonOpenID = Convert.ToString(row["PersonOpenID"]);
            if (row["NeedLock"] != DBNull.Value) model.NeedLock = Convert.ToBoolean(row["NeedLock"]);

            // The audit columns map onto the model's CreateOperID/CreateDate and
            // UpdateOperID/UpdateDate.
            if (row["CUserID"] != DBNull.Value)
            {
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMUserID"] != DBNull.Value)
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (row["LMDateTime"] != DBNull.Value)
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            // AreaName comes from the correlated subquery in SQL_GET. It is NULL when no
            // Cat_AreaParams row has the same AreaId.
            if (row["AreaName"]!=DBNull.Value)
            {
                model.AreaName = Convert.ToString(row["AreaName"]);
            }
            if (row["ApproveCatoneNo"]!=DBNull.Value)
            {
                model.ApproveCatoneNo = Convert.ToString(row["ApproveCatoneNo"]);
            }

            if (row["VisitReason"] != DBNull.Value)
            {
                model.VisitReason = Convert.ToString(row["VisitReason"]);
            }

            return model;
        }

        /// <summary>
        /// 获取指定订单
        /// </summary>
        /// <param name="areaId">所属区域</param>
        /// <param name="type">订单类型</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public BookingOrderModel GetBookingOrder(int areaId, BookingOrderType type, string orderNo)
        {
            // All three key parts are bound as parameters. This lookup matches on Type as well as
            // AreaID and OrderNo.
            string sql = string.Format("{0} WHERE AreaID = @AreaID AND Type = @Type AND OrderNo=@OrderNo", SQL_GET);
            // The count passed to CreateParameters must equal the number of indices filled below,
            // here 0 to 2.
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@Type", (int)type);
            DBAccessor.AddParameters(2, "@OrderNo", orderNo);

            List<BookingOrderModel> list = DBAccessor.Query<BookingOrderModel>(sql, this, 0);
            // Returns the first mapped row, or null when DBAccessor returned null or an empty
            // list.
            BookingOrderModel ret = (list != null && list.Count != 0) ? list[0] : null;
            // The parameters live on the shared DBAccessor, so they are cleared after the query
            // and the next call starts empty.
            DBAccessor.ClearParameters();
            return ret;
        }


        /// <summary>
        /// Builds a WHERE clause as literal SQL text from the non-empty fields of condition. A null
        /// condition produces no WHERE at all, so every order is returned.
        /// </summary>
        public virtual DBQueryResult<BookingOrderModel> GetBookingOrderList(BookingOrderModel condition, DBQueryFormat queryFormat = null)
        {
            StringBuilder whereSql = new StringBuilder(); //where条件
            // Once a condition is given, Type is always filtered, which guarantees the clause
            // starts with " WHERE Type=" before any " AND". ToString("D") writes the enum's
            // number; an enum value of 1 gives " WHERE Type=1".
            if (condition != null)
            {
                //类型｛停车，洗车｝
                whereSql.Append(" WHERE Type=").Append(condition.Type.ToString("D"));

                // An AreaID of zero or less means no area filter; the same rule holds for
                // CreateOperID further down.
                if (condition.AreaID > 0)
                {
                    whereSql.Append(" AND AreaID=").Append(condition.AreaID);
                }
                // String values are inlined between quotes after going through GetFieldValueSql,
                // rather than bound as parameters.
                if (!string.IsNullOrEmpty(condition.OrderNo))
                {
                    whereSql.Append(" AND OrderNo='").Append(GetFieldValueSql(condition.OrderNo)).Append("'");
                }
                if (!string.IsNullOrEmpty(condition.Credential))
                {
                    whereSql.Append(" AND Credential='").Append(GetFieldValueSql(condition.Credential)).Append("'");
                }
                if (!string.IsNullOrEmpty(condition.BookingPerson))
                {
                    // The person, phone and certificate filters use LIKE '%value%', so they match
                    // anywhere inside the column.
                    whereSql.Append(" AND BookingPerson like '%").Append(GetFieldValueSql(condition.BookingPerson)).Append("%'");
                }
                if (!string.IsNullOrEmpty(condition.BookingPersonTel))
                {
                    whereSql.Append(" AND BookingPersonTel like '%").Append(GetFieldValueSql(condition.BookingPersonTel)).Append("%'");
                }
                if (!string.IsNullOrEmpty(condition.CertificateNo))
                {
                    whereSql.Append(" AND CertificateNo like '%").Append(GetFieldValueSql(condition.CertificateNo)).Append("%'");
                }
                // A status of All skips the status filter; any other status is matched exactly by
                // its number.
                if (condition.Status != BookingOrderStatus.All)
                {
                    whereSql.Append(" AND Status=").Append(condition.Status.ToString("D"));
                }
                if (condition.CreateOperID > 0)
                {
                    whereSql.Append(" AND CUserID=").Append(condition.CreateOperID);
                }
                //加上车场备案申报待处理情况
                if (condition.Status == BookingOrderStatus.Approve && !string.IsNullOrEmpty(condition.ApproveCatoneNo))
                {
                    // The preceding conditions and this OR are wrapped in one pair of parentheses.
                    // The OR branch keeps Type, AreaID and Status, so a matching ApproveCatoneNo
                    // only relaxes the other filters. The date filters below narrow both branches.
                    whereSql.Insert(" WHERE ".Length, "(");
                    // Worked case: Type 1, AreaID 5, Status Approve with number N, ApproveCatoneNo
                    // "A1". The result is " WHERE (Type=1 AND AreaID=5 AND Status=N or
                    // (ApproveCatoneNo = 'A1' AND Type=1 AND Status=N AND AreaID=5))". The "(" is
                    // inserted at offset 7, the length of " WHERE ", which puts it right before
                    // Type.
                    whereSql.Append(" or (ApproveCatoneNo = '").Append(GetFieldValueSql(condition.ApproveCatoneNo)).Append("' AND Type=").Append(condition.Type.ToString("D")).Append(" AND Status=").Append(condition.Status.ToString("D"));
                    if (condition.AreaID > 0)
                    {
                        whereSql.Append(" AND AreaID=").Append(condition.AreaID);
                    }
                    // The first parenthesis closes the OR branch. The second closes the group
                    // opened by the Insert above.
                    whereSql.Append("))");
                }
                // Each date bound compares text: the column converted with style 120 (yyyy-mm-dd
                // hh:mi:ss) against DateUtil.Format output. The ordering is therefore as correct
                // as the two formats are alike.
                if (condition.CreateDateStart.HasValue)
                {
                    whereSql.Append(string.Format(" AND CONVERT(varchar,CDateTime,120) >= '{0}'", DateUtil.Format(condition.CreateDateStart.Value)));
                }
                if (condition.CreateDateEnd.HasValue)
                {
                    whereSql.Append(string.Format(" AND CONVERT(varchar,CDateTime,120) <= '{0}'", DateUtil.Format(condition.CreateDateEnd.Value)));
                }
                // StartTime and EndTime are tested with DateUtil.IsEmpty, unlike the nullable
                // CreateDate bounds, which use HasValue.
                if (!DateUtil.IsEmpty(condition.StartTime))
                {
                    whereSql.Append(string.Format(" AND CONVERT(varchar,StartTime,120) >= '{0}'", DateUtil.Format(condition.StartTime)));
                }
                if (!DateUtil.IsEmpty(condition.EndTime))
                {
                    whereSql.Append(string.Format(" AND CONVERT(varchar,EndTime,120) <= '{0}'", DateUtil.Format(condition.EndTime)));
                }
            }

            //获取查询总DATA数用SQL
            string sqlText = string.Format("SELECT COUNT(1) AS rownum FROM Cat_BookingOrder {0}", whereSql.ToString());
            // SQL_GET plus the filter becomes the derived table tempCat_BookingOrder, and
            // ROW_NUMBER numbers its rows by CDateTime descending. AreaName already exists inside
            // it, so the outer SELECT can list it. The count query applies the same WHERE text to
            // the base table; this works because the filter only names base columns.
            string sql = string.Format("{0} FROM ({1} {2}) AS tempCat_BookingOrder", SQL_GET_WITH_ROWNUM, SQL_GET, whereSql.ToString());
            // The count SQL, the numbered row SQL, this processor and the optional queryFormat are
            // all handed to DBAccessor together.
            return DBAccessor.QueryWithFormat<BookingOrderModel>(sqlText, sql, this, queryFormat);
        }

        /// <summary>
        /// Inserts every model field. The parameter names match the placeholders in SQL_INSERT, and
        /// the method returns whatever ExecuteNonQuery returns.
        /// </summary>
        public int AddBookingOrder(BookingOrderModel model)
        {
            // 27 must equal the highest index plus one. Adding a column means changing SQL_INSERT,
            // this count and the index sequence together.
            DBAccessor.CreateParameters(27);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(2, "@Type", (int)model.Type);
            DBAccessor.AddParameters(3, "@StoreNo", model.StoreNo);
            DBAccessor.AddParameters(4, "@Credential", model.Credential);
            DBAccessor.AddParameters(5, "@CredentialType", (int)model.CredentialType);
            DBAccessor.AddParameters(6, "@StartTime", model.StartTime);
            DBAccessor.AddParameters(7, "@EndTime", model.EndTime);
            DBAccessor.AddParameters(8, "@Receivable", model.Receivable);
            DBAccessor.AddParameters(9, "@PayAmount", model.PayAmount);
            DBAccessor.AddParameters(10, "@CardInId", model.CardInId);
            DBAccessor.AddParameters(11, "@Status", (int)model.Status);
            DBAccessor.AddParameters(12, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(13, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(14, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(15, "@LMDateTime", model.UpdateDate);
            DBAccessor.AddParameters(16, "@TimeInterval", model.TimeInterval);

            DBAccessor.AddParameters(17, "@BookingPerson", model.BookingPerson);
            DBAccessor.AddParameters(18, "@BookingPersonTel", model.BookingPersonTel);
            DBAccessor.AddParameters(19, "@CertificateType", model.CertificateType);
            DBAccessor.AddParameters(20, "@CertificateNo", model.CertificateNo);
            DBAccessor.AddParameters(21, "@PersonPhoto", model.PersonPhoto);
            DBAccessor.AddParameters(22, "@PersonPhotoType", model.PersonPhotoType);
            DBAccessor.AddParameters(23, "@PersonOpenID", model.PersonOpenID);
            DBAccessor.AddParameters(24, "@NeedLock", model.NeedLock); 
            DBAccessor.AddParameters(25, "@ApproveCatoneNo", model.ApproveCatoneNo);
            DBAccessor.AddParameters(26, "@VisitReason", model.VisitReason);

            int ret = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// Changes only Status on the row matching AreaID, Type and OrderNo. ProcessResultSet calls
        /// it to persist timeouts.
        /// </summary>
        public int UpdateBookingOrderStatus(int areaId, BookingOrderType type, string orderNo, BookingOrderStatus status)
        {
            string sql = "UPDATE Cat_BookingOrder SET Status=@Status WHERE AreaID=@AreaID AND Type=@Type AND OrderNo=@OrderNo";

            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@Status", (int)status);
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            DBAccessor.AddParameters(2, "@Type", (int)type);
            DBAccessor.AddParameters(3, "@OrderNo", orderNo);

            int ret = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return ret;
        }




        /// <summary>
        /// The update matches on AreaId and OrderNo only, and sets Type rather than matching on it.
        /// CUserID and CDateTime are overwritten from the model, so the caller must carry the
        /// original creation values.
        /// </summary>
        public int UpdateBookingOrder(BookingOrderModel model)
        {
            // 25 parameters: ApproveCatoneNo and VisitReason are not in SQL_UPDATE, so an update
            // leaves those columns as they were.
            DBAccessor.CreateParameters(25);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(2, "@Type", (int)model.Type);
            DBAccessor.AddParameters(3, "@StoreNo", model.StoreNo);
            DBAccessor.AddParameters(4, "@Credential", model.Credential);
            DBAccessor.AddParameters(5, "@CredentialType", (int)model.CredentialType);
            DBAccessor.AddParameters(6, "@StartTime", model.StartTime);
            DBAccessor.AddParameters(7, "@EndTime", model.EndTime);
            DBAccessor.AddParameters(8, "@Receivable", model.Receivable);
            DBAccessor.AddParameters(9, "@PayAmount", model.PayAmount);
            DBAccessor.AddParameters(10, "@CardInId", model.CardInId);
            DBAccessor.AddParameters(11, "@Status", (int)model.Status);
            DBAccessor.AddParameters(12, "@CUserID", model.CreateOperID);
            DBAccessor.AddParameters(13, "@CDateTime", model.CreateDate);
            DBAccessor.AddParameters(14, "@LMUserID", model.UpdateOperID);
            DBAccessor.AddParameters(15, "@LMDateTime", model.UpdateDate);
            DBAccessor.AddParameters(16, "@TimeInterval", model.TimeInterval);

            DBAccessor.AddParameters(17, "@BookingPerson", model.BookingPerson);
            DBAccessor.AddParameters(18, "@BookingPersonTel", model.BookingPersonTel);
            DBAccessor.AddParameters(19, "@CertificateType", model.CertificateType);
            DBAccessor.AddParameters(20, "@CertificateNo", model.CertificateNo);
            DBAccessor.AddParameters(21, "@PersonPhoto", model.PersonPhoto);
            DBAccessor.AddParameters(22, "@PersonPhotoType", model.PersonPhotoType);
            DBAccessor.AddParameters(23, "@PersonOpenID", model.PersonOpenID);
            DBAccessor.AddParameters(24, "@NeedLock", model.NeedLock);

            int ret = DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            DBAccessor.ClearParameters();
            return ret;
        }


        /// <summary>
        /// 更新对应的收费员号
        /// </summary>
        /// <param name="replacedUserId"></param>
        /// <param name="replaceUserId"></param>
        /// <returns></returns>
        public virtual int UpdateUserID(int replacedUserId, int replaceUserId)
        {
            // Both IDs are integers formatted into the text: {1} is the new creator and {0} the
            // old one. Every order created by replacedUserId moves over, and no parameters are
            // used, so none are created or cleared.
            String sql = String.Format("UPDATE Cat_BookingOrder SET CUserID={1} WHERE CUserID={0}", replacedUserId, replaceUserId);
            int ret = DBAccessor.ExecuteNonQuery(sql);
            return ret;
        }

        /// <summary>
        /// 更新预约单号，整体绑定到在场车辆上后需要
        /// </summary>
        /// <returns></returns>
        public int UpdateBookingOrderNo(string parkOrderNo,string catOrderNo)
        {
            // Runs two statements in one batch, sharing the same two parameters. It renames the
            // order in Cat_BookingOrder and repoints Cat_Messages.SourceKey, without restricting
            // by AreaID or Type.
            StringBuilder sql = new StringBuilder(); 

            sql.Append(" UPDATE Cat_BookingOrder SET OrderNo=@ParkOrderNo  WHERE OrderNo=@CatOrderNo ; ");
            sql.Append(" UPDATE Cat_Messages set SourceKey=@ParkOrderNo where SourceKey=@CatOrderNo;");

            DBAccessor.CreateParameters(2);
            // Null arguments are passed as empty strings, so both parameters always carry a value.
            DBAccessor.AddParameters(0, "@ParkOrderNo", parkOrderNo ?? string.Empty);
            DBAccessor.AddParameters(1, "@CatOrderNo", catOrderNo ?? string.Empty);

            // The returned count is whatever ExecuteNonQuery reports for the two-statement batch
            // as a whole.
            int ret = DBAccessor.ExecuteNonQuery(sql.ToString());
            DBAccessor.ClearParameters();

            return ret; 
        }
    }
}
