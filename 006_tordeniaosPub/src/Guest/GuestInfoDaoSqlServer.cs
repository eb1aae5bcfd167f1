/*
 * Reads and writes visitor records in Pub_ExamineUser, each joined to its Pub_ExamineOrder row and
 * to that order's Pub_ExamineCompany row. Every read method builds SQL text around the same column
 * list and passes it to DBAccessor.Query together with this object, whose ProcessResultSet turns
 * each DataRow into a GuestInfoModel. The single-column updates write OtherID, UploadStatus or
 * PersonCode by AutoID. SaveGuestData looks up a guest by OtherID. If none is found it inserts a
 * user and an order in one transaction; otherwise it updates the existing pair. Parameterized
 * inserts follow the sequence CreateParameters, AddParameters, execute, ClearParameters on the
 * shared DBAccessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using tordenia.os.Util;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 访客数据获取的Dao类
    /// </summary>
    public class GuestInfoDaoSqlServer : DaoBase, GuestInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// Callers append their own WHERE clause. Every alias that ProcessResultSet reads must
        /// appear in this list. The left joins keep guests without an order, and then CompanyID,
        /// CardNo, CallBackState and OtherCompanyID come back as null. A guest with several orders
        /// yields one row per order.
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.IdentityType,a.IdentityNo,a.UserName,a.Gender,a.Mobile,a.HomeAddr,a.CompanyName,a.OfficePhone,a.CompanyAddr
                       ,a.CompanyCode,a.Email,a.Photo,a.LicensePlateNo,a.LicensePlateNoPhotoPath,a.IdentityPhotoPath,a.IdentityPhotoPath2
                       ,a.Indate,a.Remark,a.Birthday,a.Census,a.EmployeeType,a.EntrancePersonType,Position,a.OtherID
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,b.ExamineCompanyID AS CompanyID,b.CardNo,b.CallBackState
                       ,c.OtherID AS OtherCompanyID
                       ,a.PersonCode
                  FROM Pub_ExamineUser a
             LEFT JOIN Pub_ExamineOrder as b on a.AutoID=b.ExamineUserID
             LEFT JOIN Pub_ExamineCompany as c on b.ExamineCompanyID=c.AutoID";

        /// <summary>
        /// Same text as SQL_GET with a TOP {0} placeholder, so any column change must be repeated
        /// here, in SQL_GET and in GetNewGuestInfoByNum. There is no ORDER BY, so which rows TOP
        /// keeps is left to SQL Server.
        /// </summary>
        private const string SQL_GET_NUM = @"
                SELECT top {0} a.AutoID,a.IdentityType,a.IdentityNo,a.UserName,a.Gender,a.Mobile,a.HomeAddr,a.CompanyName,a.OfficePhone,a.CompanyAddr
                       ,a.CompanyCode,a.Email,a.Photo,a.LicensePlateNo,a.LicensePlateNoPhotoPath,a.IdentityPhotoPath,a.IdentityPhotoPath2
                       ,a.Indate,a.Remark,a.Birthday,a.Census,a.EmployeeType,a.EntrancePersonType,Position,a.OtherID
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,b.ExamineCompanyID AS CompanyID,b.CardNo,b.CallBackState
                       ,c.OtherID AS OtherCompanyID
                       ,a.PersonCode
                  FROM Pub_ExamineUser a
             LEFT JOIN Pub_ExamineOrder as b on a.AutoID=b.ExamineUserID
             LEFT JOIN Pub_ExamineCompany as c on b.ExamineCompanyID=c.AutoID";

        /// <summary>
        /// 处理检索到的结果集
        /// </summary>
        /// <param name="row">行</param>
        /// <returns>检索到的结果</returns>
        public object ProcessResultSet(DataRow row)
        {
            // String columns read without a DBNull check go through Convert.ToString, which turns
            // DBNull into an empty string; a guest with no order therefore gets "" for CompanyID
            // and OtherCompanyID. AutoID is read unchecked, and Convert.ToInt64 throws on DBNull.
            GuestInfoModel info = new GuestInfoModel();
            info.AutoID = Convert.ToInt64(row["AutoID"]);
            info.OtherID = Convert.ToString(row["OtherID"]);
            info.UserName = Convert.ToString(row["UserName"]);
            // Gender, IdentityType, Birthday and CallBackState are guarded because Convert.ToInt32
            // and Convert.ToDateTime throw InvalidCastException on DBNull. When the column is null
            // the model keeps its default value.
            if (row["Gender"] != DBNull.Value)
            {
                info.Gender = Convert.ToInt32(row["Gender"]);
            }
            info.Mobile = Convert.ToString(row["Mobile"]);
            if (row["IdentityType"] != DBNull.Value)
            {
                info.IdentityType = Convert.ToInt32(row["IdentityType"]);
            }
            info.IdentityTypeName = Convert.ToString(row["IdentityTypeName"]);
            info.IdentityNo = Convert.ToString(row["IdentityNo"]);
            info.Photo = Convert.ToString(row["Photo"]);
            info.LicensePlate = Convert.ToString(row["LicensePlateNo"]);
            if (row["Birthday"] != DBNull.Value)
            {
                info.Birthday = Convert.ToDateTime(row["Birthday"]);
            }
            info.EmployeeType = Convert.ToString(row["EmployeeType"]);
            info.EntrancePersonType = Convert.ToString(row["EntrancePersonType"]);
            info.Census = Convert.ToString(row["Census"]);
            info.Position = Convert.ToString(row["Position"]);
            info.CompanyID = Convert.ToString(row["CompanyID"]);
            info.OtherCompanyID = Convert.ToString(row["OtherCompanyID"]);

            // Unlike the other string columns, CardNo and PersonCode are only assigned when not
            // null, so a null leaves the model's own value instead of becoming "".
            if (row["CardNo"] != DBNull.Value)
                info.CardNo = Convert.ToString(row["CardNo"]);
            if (row["PersonCode"] != DBNull.Value)
                info.PersonCode = Convert.ToString(row["PersonCode"]);
            if (row["CallBackState"] != DBNull.Value)
                info.CallBackState = Convert.ToInt32(row["CallBackState"]);

            return info;
        }

        /// <summary>
        ///  读取指定“访客数据指示Id”对应的访客数据信息
        /// </summary>
        /// <param name="userID">“访客数据指示Id”</param>
        /// <returns>访客数据</returns>
        public virtual GuestInfoModel GetGuestInfo(long userID)
        {
            // userID is a long, so formatting it adds only digits. Because of the joins several
            // rows can match, and only the first is returned. Null is returned when there is no
            // row or Query gives null.
            string sqlCmd = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, userID);
            List<GuestInfoModel> users = DBAccessor.Query<GuestInfoModel>(sqlCmd, this);
            return users != null && users.Count > 0 ? users[0] : null;
        }
        
        /// <summary>
        /// 根据人员编码及身份证号查询访客信息
        /// </summary>
        /// <param name="personCode">人员编码</param>
        /// <param name="identityNo">身份证号</param>
        /// <returns></returns>
        public virtual GuestInfoModel GetGuestInfo(string personCode, string identityNo)
        {
            // Each value is also compared with '' inside the SQL so that an empty argument cannot
            // match guests whose column is empty; with identityNo "" and personCode "P1" only
            // a.PersonCode='P1' can be true. If the two values match different guests, the first
            // row returned wins.
            string sqlCmd = string.Format(@"{0} WHERE (a.IdentityNo='{1}' and '{1}'<>'') or (a.PersonCode='{2}' and '{2}'<>'')", SQL_GET, GetFieldValueSql(identityNo), GetFieldValueSql(personCode));
            List<GuestInfoModel> users = DBAccessor.Query<GuestInfoModel>(sqlCmd, this);
            return users != null && users.Count > 0 ? users[0] : null;
        }

        /// <summary>
        /// 获取指定数量访客数据
        /// </summary>
        /// <param name="num">数量</param>
        public List<GuestInfoModel> GetGuestInfoByNum(int num)
        {
            // Counts from 0 to 100 pass through unchanged, while -1 or 250 both become 100. A
            // count of 0 gives TOP 0 and an empty list.
            if (num < 0 || num > 100)
            {
                num = 100;
            }
            string sqlCmd = string.Format(SQL_GET_NUM, num);
            List<GuestInfoModel> users = DBAccessor.Query<GuestInfoModel>(sqlCmd, this);
            return users;
        }

        /// <summary>
        /// 获取指定数量未向对方平台上传的访客数据
        /// </summary>
        /// <param name="num">数量</param>
        public List<GuestInfoModel> GetNewGuestInfoByNum(int num)
        {
            if (num < 0 || num > 100)
            {
                num = 100;
            }
            // UploadStatus null or 0 counts as not yet uploaded. A guest drops out of this list
            // once UpdateGuestInfoUploadStatus writes any other value.
            string sqlCmd = string.Format(@"
                SELECT top {0} a.AutoID,a.IdentityType,a.IdentityNo,a.UserName,a.Gender,a.Mobile,a.HomeAddr,a.CompanyName,a.OfficePhone,a.CompanyAddr
                       ,a.CompanyCode,a.Email,a.Photo,a.LicensePlateNo,a.LicensePlateNoPhotoPath,a.IdentityPhotoPath,a.IdentityPhotoPath2
                       ,a.Indate,a.Remark,a.Birthday,a.Census,a.EmployeeType,a.EntrancePersonType,Position,a.OtherID
                       ,(SELECT TOP 1 ItemName FROM Sys_TypeList WHERE SysType='IdentityType' AND ItemID=a.IdentityType) AS IdentityTypeName
                       ,b.ExamineCompanyID AS CompanyID,b.CardNo,b.CallBackState
                       ,c.OtherID AS OtherCompanyID
                       ,a.PersonCode
                  FROM Pub_ExamineUser a
             LEFT JOIN Pub_ExamineOrder as b on a.AutoID=b.ExamineUserID
             LEFT JOIN Pub_ExamineCompany as c on b.ExamineCompanyID=c.AutoID where (a.UploadStatus is null OR a.UploadStatus = 0) ", num);
            List<GuestInfoModel> users = DBAccessor.Query<GuestInfoModel>(sqlCmd, this);
            return users;
        }

        /// <summary>
        /// 绑定第三方指示Id
        /// </summary>
        /// <param name="userID">“访客数据指示Id”</param>
        /// <param name="thirdUserID">第三方用户指示Id</param>
        /// <returns></returns>
        public virtual int UpdateGuestInfo(long userID, string thirdUserID)
        {
            // A null thirdUserID is stored as an empty string, and single quotes are doubled so
            // the value stays inside the SQL literal. The row count from ExecuteNonQuery is
            // returned as is, and 0 means no guest had that AutoID.
            string sqlCmd = string.Format("UPDATE Pub_ExamineUser SET OtherID='{0}' WHERE AutoID={1}", (thirdUserID ?? string.Empty).Replace("'", "''"), userID);
            return DBAccessor.ExecuteNonQuery(sqlCmd);
        }

        /// <summary>
        /// 0:用户初始，1：信息发送成功，2：信息发送失败
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        public virtual int UpdateGuestInfoUploadStatus(long autoID, int uploadStatus)
        {
            // The placeholders are swapped to match the argument order: autoID 42 and uploadStatus
            // 1 give SET UploadStatus=1 WHERE AutoID=42.
            string sqlCmd = string.Format("UPDATE Pub_ExamineUser SET UploadStatus={1} WHERE AutoID={0}", autoID, uploadStatus);
            return DBAccessor.ExecuteNonQuery(sqlCmd);
        }

        /// <summary>
        /// Writes personCode to the guest with this AutoID, doubling single quotes. A null
        /// personCode throws at Replace, whereas UpdateGuestInfo maps null to an empty string.
        /// </summary>
        public int UpdateGuestInfoPersonCode(long autoID, string personCode)
        {
            var strSql = string.Format(@" update Pub_ExamineUser set PersonCode= '{1}' where autoID = {0} ", autoID, personCode.Replace("'", "''"));
            return DBAccessor.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 保存访客数据
        /// </summary>
        /// <param name="info">访客数据</param>
        /// <param name="order">访客申请数据申请数据</param>
        /// <returns></returns>
        public bool SaveGuestData(GuestInfoModel info, GuestOrderModel order)
        {
            // The escaped value is reused by the lookup and both update statements, and a null
            // OtherID is matched as ''. The insert branch passes the unescaped info.OtherID as a
            // parameter instead.
            string otherId = (info.OtherID ?? string.Empty).Replace("'", "''");
            //获得访客信息
            string orderSql = string.Format(@"select * from Pub_ExamineUser where OtherID='{0}'", otherId);
            // A null scalar is taken to mean no guest has this OtherID, which selects the insert
            // branch. Any other result selects the update branch.
            object orderResult = this.DBAccessor.ExecuteScalar(orderSql);
            //存在则更新，不存在就插入
            if (orderResult == null)
            {
                try
                {
                    // The user insert, order-number lookup and order insert share one transaction,
                    // so a failure in any of them rolls back the new user as well.
                    this.DBAccessor.BeginTransaction();
                    string addUserSql = @"INSERT INTO [dbo].[Pub_ExamineUser]
			        ([UserName]
                   ,[IdentityType]
                   ,[IdentityNo]
                   ,[Mobile]
                   ,[LicensePlateNo]
                   ,[Remark]
                   ,[OtherID]
                   ,[IsEnable])
             VALUES
                  (@UserName
                   ,@IdentityType
                   ,@IdentityNo
                   ,@Mobile
                   ,@LicensePlateNo
                   ,@Remark
                   ,@OtherID
                   ,@IsEnable)";
                    // The count given to CreateParameters and the indexes 0 to 7 must change
                    // together whenever a column is added to addUserSql.
                    DBAccessor.CreateParameters(8);
                    DBAccessor.AddParameters(0, "@UserName", info.UserName);
                    DBAccessor.AddParameters(1, "@Mobile", info.Mobile);
                    DBAccessor.AddParameters(2, "@LicensePlateNo", info.LicensePlate);
                    DBAccessor.AddParameters(3, "@Remark", info.Remark);
                    DBAccessor.AddParameters(4, "@OtherID", info.OtherID);
                    DBAccessor.AddParameters(5, "@IdentityType", 5);//无卡出入其他
                    DBAccessor.AddParameters(6, "@IdentityNo", info.LicensePlate);
                    DBAccessor.AddParameters(7, "@IsEnable", 0);//创建时默认出场
                    // userId becomes the order's ExamineUserID. When it is not positive, isAddUser
                    // is false but the order insert still runs.
                    Int64 userId = this.DBAccessor.ExecuteIdentity(addUserSql);
                    bool isAddUser = userId > 0;
                    // Clearing here keeps the user parameters from being attached to the
                    // order-number query and the order insert.
                    DBAccessor.ClearParameters();
                    
                    //获取最新单号，单号格式为：年月日+4位
                    string orderNoSql = @"select top 1 AudioNo from Pub_ExamineOrder order by AudioNo desc";
                    // The highest AudioNo plus one has its first eight characters replaced by
                    // today's yyyyMMdd, keeping the tail. For example, 111122220007 becomes
                    // 111122220008 and then today's date followed by 0008; the counter does not
                    // restart each day. With no orders yet, OrderNo keeps the caller's value. A
                    // non-numeric AudioNo, or a result shorter than eight characters, throws and
                    // rolls back.
                    var orderNoObj = DBAccessor.ExecuteScalar(orderNoSql);
                    if (orderNoObj != null)
                    {
                        string dateStr = DateTime.Now.ToString("yyyyMMdd");
                        order.OrderNo = (Convert.ToInt64(orderNoObj) + 1).ToString(CultureInfo.InvariantCulture);
                        order.OrderNo = dateStr + order.OrderNo.Substring(dateStr.Length);
                    }

                    string addOrderSql = @"INSERT INTO [dbo].[Pub_ExamineOrder]
                   ([ApplyDate]
                   ,[ExamineUserID]
                   ,[InvaliDate]
			       ,[ApplyCausation]
                   ,[AudioNo]
                   ,[CallBackState])
             VALUES
                   (@ApplyDate
                   ,@ExamineUserID
                   ,@InvaliDate
			       ,@ApplyCausation
                   ,@AudioNo
                   ,@CallBackState)";
                    // The order is tied to the new user through userId, and its CallBackState
                    // always starts at 0.
                    DBAccessor.CreateParameters(6);
                    DBAccessor.AddParameters(0, "@ApplyDate", order.ApplyDate);
                    DBAccessor.AddParameters(1, "@ExamineUserID", userId);
                    DBAccessor.AddParameters(2, "@InvaliDate", order.InvaliDate);
                    DBAccessor.AddParameters(3, "@ApplyCausation", order.ApplyCausation);
                    DBAccessor.AddParameters(4, "@AudioNo", order.OrderNo);
                    DBAccessor.AddParameters(5, "@CallBackState", 0);
                    bool isAddOrder = DBAccessor.ExecuteNonQuery(addOrderSql) > 0;
                    DBAccessor.ClearParameters();

                    // The commit happens before the flags are checked, so a statement that
                    // affected no rows still leaves the other committed while the method returns
                    // false.
                    DBAccessor.CommitTransaction();
                    return isAddUser && isAddOrder;
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged. The transaction is rolled back, and the
                    // exception is turned into a false result instead of propagating.
                    Logger.GetRoot().Error(ex.StackTrace);
                    DBAccessor.RollbackTransaction();
                    return false;
                }
            }
            else
            {
                try
                {
                    DBAccessor.BeginTransaction();

                    // Only IsEnable is copied from info, and it applies to every user row that
                    // shares this OtherID.
                    string updateUserSql = string.Format(@"update Pub_ExamineUser set IsEnable={0} where OtherID='{1}'", info.IsEnable, otherId);
                    bool isUpdateUser = DBAccessor.ExecuteNonQuery(updateUserSql) > 0;

                    // Only InvaliDate and CallBackState are taken from order, and every order of
                    // the matched user is updated. If the subquery finds more than one user, SQL
                    // Server raises an error, which the catch block turns into a rollback.
                    string updateOrderSql = string.Format(@"update Pub_ExamineOrder set InvaliDate='{0}', CallBackState={2} 
where ExamineUserID=(select AutoID from Pub_ExamineUser where OtherID='{1}')", order.InvaliDate, otherId,order.CallBackState);
                    bool isUpdateOrder = DBAccessor.ExecuteNonQuery(updateOrderSql) > 0;

                    DBAccessor.CommitTransaction();
                    // Returns false when the guest has no order row. In that case the IsEnable
                    // change has already been committed.
                    return isUpdateUser && isUpdateOrder;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(ex.StackTrace);
                    DBAccessor.RollbackTransaction();
                    return false;
                }
            }

        }
    }
}
