/*
 * Reads and writes face enrollment records in SQL Server, along with their device grants,
 * attendance flags and per-controller download bookkeeping. Add, Update and Delete each run inside
 * one transaction on a connection from GetConnection. That transaction covers the enrollment row,
 * its Pub_FaceGrant rows, the Pub_FaceAdd rows that list which controllers still need the face,
 * and the Pub_HR_Attendance row maintained by UpdateAttendance. Most reads use Dapper
 * multi-mapping, splitting each joined row at the UserID column into an enrollment and a grant;
 * the paged list instead goes through DbHelperMSSQL and DataRow conversion. Non-guest faces take
 * their name from Pub_HR_User and guests take theirs from Pub_ExamineUser, chosen by IsGuest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using TordeNia.CardSystem.Function;
using MELTERIA.Interface;
using MELTERIA.Entity;
using Dapper;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_FaceEnroll
    /// </summary>
    public class Pub_FaceEnroll : IPub_FaceEnroll
    {
        /// <summary>
        /// Enrollment column list without FaceImgData, substituted for {0} in the grant queries
        /// when the caller asks for no image. The image variants are this same list with
        /// f.FaceImgData appended.
        /// </summary>
        private const string FIELDS_FACEENROLL_NOIMAGE = "f.UUID,f.UserNo,f.RegisterTime,f.CardType,f.CardID,f.IDCard,f.CertificationType,f.EnableStudentAttendanceTotal,f.FaceFeature,f.Status,f.IsGuest,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime,f.FaceStrategyAllowID";

        private const string SQL_GET_ALLGRANT =
            @" select null as ControllerNo
                                ,isnull(u.FstName,u2.UserName) as UserName
                                ,isnull(u.Gender,u2.Gender) as Gender
                                ,{0}
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime  
                                ,g.StartTime 
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
                            left join [Pub_HR_User] u
                            on f.UserNo=u.UserNo and isnull(f.IsGuest,0)=0
                            left join Pub_ExamineUser u2
                            on f.UserNo=u2.AutoID and f.IsGuest=1
	                        where g.AllGrant=1 and g.ModuleType=@ModuleType ";

        private const string SQL_GET_GRANT =
            @" select 
                                v.ControllerNo
                                ,isnull(u.FstName,e.UserName) as UserName
                                ,isnull(u.Gender,e.Gender) as Gender
                                ,{0}
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,m.AutoID as GrantID
                                ,g.ExpiryTime 
                                ,g.StartTime
                            from [Pub_FaceEnroll] f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
	                        inner join [Pub_VGrantM] m
	                        on m.AutoID in (SELECT * FROM dbo.ToArrayInt(g.GrantStr))
	                        inner join [Pub_VGrantD] d
	                        on d.GrantID=m.AutoID
	                        inner join [Pub_VideoCtrl] v
	                        on v.ControllerNo=d.ControllerNo
                            left join [Pub_HR_User] u
                            on isnull(f.IsGuest,0)=0 and f.UserNo=u.UserNo
                            left join Pub_ExamineUser e
                            on f.IsGuest=1 and f.UserNo=CAST(e.AutoID AS VARCHAR(255))
	                        where g.AllGrant=0 
			                        and g.GrantID is not null  
                                    and g.ModuleType=@ModuleType
                                    and v.ControllerNo in @ControllerNos and d.ControllerNo in @ControllerNos ";

        private const string SQL_GET_ALLGRANT_COUNT =
            @" select count(1)
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
	                        where g.AllGrant=1 and g.ModuleType=@ModuleType ";

        /// <summary>
        /// Counts the join rows SQL_GET_GRANT would produce for a single controller, so a face
        /// reaching that controller through two groups counts twice.
        /// </summary>
        private const string SQL_GET_GRANT_COUNT =
            @" select count(1)
                            from [Pub_FaceEnroll] f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
	                        inner join [Pub_VGrantM] m
	                        on m.AutoID in (SELECT * FROM dbo.ToArrayInt(g.GrantStr))
	                        inner join [Pub_VGrantD] d
	                        on d.GrantID=m.AutoID
	                        inner join [Pub_VideoCtrl] v
	                        on v.ControllerNo=d.ControllerNo
	                        where g.AllGrant=0 
			                        and g.GrantID is not null  
                                    and g.ModuleType=@ModuleType
                                    and v.ControllerNo = @ControllerNo and d.ControllerNo = @ControllerNo ";

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_FaceEnroll()
        { }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="UUID"></param>
        /// <returns></returns>
        public bool Exists(string UUID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Pub_FaceEnroll");
            strSql.Append(" where UUID=@UUID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UUID", SqlDbType.VarChar,40)			};
            parameters[0].Value = UUID;

            // Returns what DbHelperMSSQL.Exists reports for the count over rows with this UUID.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        public Entity.Pub_FaceEnroll GetModelByCardId(string cardId)
        {
            StringBuilder strSql = new StringBuilder();
            // top 1 returns a single enrollment even when several share the card, and with no
            // order by, which one is returned is not fixed. select * carries no name or gender
            // columns, which is why the row is converted without user info.
            strSql.Append("select  top 1 * from Pub_FaceEnroll ");
            strSql.Append(" where CardID=@CardID ");
            SqlParameter[] parameters = {
                new SqlParameter("@CardID", cardId)};
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntityWithoutUserInfo(ds.Tables[0].Rows[0]);
            }
            else
            {
                // No enrollment holds this card.
                return null;
            }
        }

        /// <summary>
        /// Reports whether Pub_HR_Attendance already has a row for the user number. It runs through
        /// DbHelperMSSQL outside any transaction, so Add and Update call it before opening theirs
        /// and pass the result to UpdateAttendance.
        /// </summary>
        private bool ExistsAttendance(string userNo)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            parms.Add(new SqlParameter("@UserNo", userNo));
            string sql = "select count(0) from Pub_HR_Attendance where UserNo=@UserNo ";
            int count = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, parms.ToArray()));
            return count > 0;
        }


        /// <summary>
        /// Keeps Pub_HR_Attendance in step with the enrollment's EnableStudentAttendanceTotal flag.
        /// It uses the caller's connection and transaction, so its change commits or rolls back
        /// with the enrollment write. Faces with IsGuest true are left untouched. existsAttendance
        /// must be read beforehand, because it decides between update and insert.
        /// </summary>
        private void UpdateAttendance(Entity.Pub_FaceEnroll model, SqlConnection conn, SqlTransaction trans,bool existsAttendance)
        {
          
            //更新是否上报考勤
            if (model.IsGuest == null || !model.IsGuest.Value)
            {
                if (model.EnableStudentAttendanceTotal != null && model.EnableStudentAttendanceTotal.Value)
                {
                    // The operator written to the attendance row is LMOperID, else COperID, else
                    // 0. With COperID 5 and LMOperID null the operator is 5; with LMOperID 9 it is
                    // 9 whatever COperID holds.
                    var attendStatusOperator = 0;
                    //添加
                    if (model.COperID != null) { attendStatusOperator = model.COperID.Value; }
                    if (existsAttendance)
                    {
                        // An existing row is set back to AttendStatus=1 rather than duplicated.
                        conn.Execute("update Pub_HR_Attendance set AttendStatus=1,LMOperID=@OperID,LMDateTime=getdate() where UserNo=@UserNo", new { OperID = model.LMOperID ?? attendStatusOperator, UserNo = model.UserNo }, trans);
                    }
                    else
                    {
                        // A new row gets the same operator as both creator and last modifier.
                        conn.Execute("insert into Pub_HR_Attendance(UserNo,AttendStatus,COperID,CDateTime,LMOperID,LMDateTime) values(@UserNo,1,@OperID,getdate(),@OperID,getdate())", new { OperID = model.LMOperID ?? attendStatusOperator, UserNo = model.UserNo }, trans);
                    }               
                    
                }
                else
                {
                    // When the flag is false or null, any existing row is deleted, so turning
                    // attendance off removes the record rather than marking it.
                    if (existsAttendance)
                    {
                        conn.Execute("delete from Pub_HR_Attendance where UserNo=@UserNo", new { UserNo = model.UserNo }, trans);
                    }
                }
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.Pub_FaceEnroll model)
        {
            // Every @name in the insert is bound by Dapper from the same-named property of the
            // model passed as the parameter object.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_FaceEnroll(");
            strSql.Append("UUID,UserNo,RegisterTime,CardType,CardID,IDCard,CertificationType,EnableStudentAttendanceTotal,FaceImgData,FaceFeature,STATUS,IsGuest,Remark,COperID,CDateTime,LMOperID,LMDateTime,FaceStrategyAllowID)");
            strSql.Append(" values (");
            strSql.Append("@UUID,@UserNo,@RegisterTime,@CardType,@CardID,@IDCard,@CertificationType,@EnableStudentAttendanceTotal,@FaceImgData,@FaceFeature,@STATUS,@IsGuest,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@FaceStrategyAllowID)");
            

            int rowAffected = 0;

            // Attendance presence is looked up only for non-guests and before the transaction
            // opens; for guests it stays false, and UpdateAttendance skips guests anyway.
            var existsAttendance = false;
            if(model.IsGuest==null || !model.IsGuest.Value)
            existsAttendance = ExistsAttendance(model.UserNo);

            using (SqlConnection conn = GetConnection())
            {
                // There is no explicit rollback. If a step throws before Commit, disposing the
                // connection ends the uncommitted transaction, so the enrollment, grant, face-add
                // and attendance writes are undone together.
                var trans = conn.BeginTransaction();
                rowAffected = conn.Execute(strSql.ToString(), model, trans);
                // Grant and face-add rows are written only when the enrollment insert affected a
                // row.
                if (rowAffected > 0)
                {
                    if (model.Grants != null && model.Grants.Count > 0)
                    {
                        var grantSql = @" insert into Pub_FaceGrant
                                            (UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime) 
                                            values 
                                            (@UUID,@UserID,@ModuleType,@AllGrant,@GrantID,@GrantStr,@StartTime,@ExpiryTime)";
                        // A grant with no start time keeps StartTime NULL, as an imported one does.
                        conn.Execute(grantSql, model.Grants.Select(g => new { g.UUID, g.UserID, g.ModuleType, g.AllGrant, g.GrantID, g.GrantStr, StartTime = g.StartTime == DateTime.MinValue ? (DateTime?)null : g.StartTime, g.ExpiryTime }), trans);

                        //record face adding
                        foreach (var item in model.Grants)
                        {
                            // Inserts one Pub_FaceAdd row per selected controller for this face,
                            // stamped with the current time; @UserID and @GrantStr are bound from
                            // the grant item.
                            var faceAddStatueSql = @"  Insert into Pub_FaceAdd(UUID ,ControllerNo,CDateTime,ModifyTime) select @UserID,ControllerNo,getdate(),getdate() from Pub_VideoCtrl     ";
                            // An all-grant targets every controller in Pub_VideoCtrl.
                            if (item.AllGrant)
                                conn.Execute(faceAddStatueSql, item, trans);
                            else
                            {
                                // Otherwise the controllers are those in the grant's groups. They
                                // come from GrantStr when it is non-empty, and otherwise from the
                                // single GrantID, which is written into the SQL text. For example,
                                // an empty GrantStr with GrantID 4 produces "where GrantID in
                                // (4)".
                                faceAddStatueSql += !string.IsNullOrEmpty(item.GrantStr) ? " where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in (SELECT * FROM dbo.ToArrayInt(@GrantStr)) )" :
                                $" where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in ({item.GrantID}) )";
                                conn.Execute(faceAddStatueSql, item, trans);
                            }
                        }
                    }
                }

                //是否上报考勤
                UpdateAttendance(model, conn, trans,existsAttendance);

                // Commits the enrollment, grants, face-add rows and the attendance change just
                // before it; the attendance step runs even when the enrollment insert affected no
                // rows.
                trans.Commit();
            }

            // The result reflects only the enrollment insert, not the grant or attendance writes.
            if (rowAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Bulk-loads the rows of hrUserData into Pub_HR_User with SqlBulkCopy on its own
        /// connection, and returns true whenever WriteToServer does not throw.
        /// </summary>
        public bool BulkCopyFace(DataTable faceEnrollData, List<Entity.Pub_FaceEnroll> faceGrantData, DataTable hrUserData)
        {
            // bulk insert for sql server
            using (SqlBulkCopy reader = new SqlBulkCopy(DbHelperMSSQL.connectionString))
            {
                // Sends every row in a single batch. A row count of 0 gives BatchSize 0, which
                // SqlBulkCopy also treats as one batch.
                reader.BatchSize = hrUserData.Rows.Count;
                reader.DestinationTableName = "Pub_HR_User";

                for (int i = 0; i < hrUserData.Columns.Count; i++)
                {
                    // Maps each source column by name to the destination column at the same
                    // ordinal, so hrUserData's column order must follow Pub_HR_User's.
                    reader.ColumnMappings.Add(hrUserData.Columns[i].ColumnName, i);
                }
                reader.WriteToServer(hrUserData);
            }
            return true;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_FaceEnroll model)
        {
            // RegisterTime, COperID and CDateTime are absent from the set list, so an update keeps
            // their stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_FaceEnroll set ");
            strSql.Append("UserNo=@UserNo,");
            strSql.Append("CardType=@CardType,");
            strSql.Append("CardID=@CardID,");
            strSql.Append("IDCard=@IDCard,");
            strSql.Append("CertificationType=@CertificationType,");
            strSql.Append("EnableStudentAttendanceTotal=@EnableStudentAttendanceTotal,");
            strSql.Append("FaceImgData=@FaceImgData,");
            strSql.Append("FaceFeature=@FaceFeature,");
            strSql.Append("Status=@Status,");
            strSql.Append("IsGuest=@IsGuest,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("LMDateTime=@LMDateTime,");
            strSql.Append("FaceStrategyAllowID=@FaceStrategyAllowID");
            strSql.Append(" where UUID=@UUID ");

            // As in Add, attendance presence is read for non-guests before the transaction starts.
            var existsAttendance = false;
            if (model.IsGuest == null || !model.IsGuest.Value)
                existsAttendance = ExistsAttendance(model.UserNo);
            
            int rowAffected = 0;
            using (SqlConnection conn = GetConnection())
            {
                var trans = conn.BeginTransaction();
                rowAffected = conn.Execute(strSql.ToString(), model, trans);
                // Grants are replaced only when the enrollment row exists. The delete removes
                // every grant of the UUID before the new set goes in, so an empty Grants list
                // leaves the face with no grants.
                if (rowAffected > 0)
                {
                    conn.Execute(" delete Pub_FaceGrant where UserID=@UserID ", new { UserID = model.UUID }, trans);

                    if (model.Grants != null && model.Grants.Count > 0)
                    {
                        var grantSql = @" insert into Pub_FaceGrant
                                              (UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime) 
                                              values 
                                              (@UUID,@UserID,@ModuleType,@AllGrant,@GrantID,@GrantStr,@StartTime,@ExpiryTime)";
                        // Dapper runs the insert once for each grant in the list.
                        conn.Execute(grantSql, model.Grants, trans);

                        //record face adding
                        conn.Execute("  delete from Pub_FaceAdd where UUID=@UUID ", new { UUID = model.UUID }, trans);
                        // Pub_FaceAdd rows for the UUID were cleared just before this loop, so
                        // every controller reached by the new grants gets a fresh row. When Grants
                        // is null or empty, neither the clearing nor the loop runs and the old
                        // Pub_FaceAdd rows stay.
                        foreach (var item in model.Grants)
                        {
                            // Unlike Add, this insert leaves CDateTime unset and binds @UUID from
                            // the grant's UserID.
                            var faceAddStatueSql = @"  Insert into Pub_FaceAdd(UUID,ControllerNo,ModifyTime) select @UUID ,ControllerNo,getdate() from Pub_VideoCtrl   ";
                            if (item.AllGrant)
                                conn.Execute(faceAddStatueSql, new { UUID = item.UserID }, trans);
                            else
                            {
                                // Uses the same controller selection as Add: groups from GrantStr
                                // when present, otherwise the single GrantID written into the
                                // text.
                                faceAddStatueSql += !string.IsNullOrEmpty(item.GrantStr) ? " where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in (SELECT * FROM dbo.ToArrayInt(@GrantStr))  )" :
                                $" where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in ({item.GrantID})  )";
                                conn.Execute(faceAddStatueSql, new { UUID = item.UserID, GrantStr = item.GrantStr }, trans);
                            }
                        }
                    }
                }

                //是否上报考勤
                UpdateAttendance(model, conn, trans,existsAttendance);
                // Commits the enrollment update, grant replacement, face-add rows and attendance
                // change as one unit.
                trans.Commit();
            }
            

            // True only when the enrollment update itself matched a row.
            if (rowAffected > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(List<string> ids)
        {
            var rowCount = 0;
            using (var conn = GetConnection())
            {
                // Dapper expands the ids list into an IN list for each statement that uses
                // @UserIds.
                var param = new { UserIds = ids };
                // Attendance rows are deleted first because their subquery finds UserNo through
                // Pub_FaceEnroll; run after the enrollment delete, it would match nothing.
                var trans = conn.BeginTransaction();
                //人脸删除，考勤表记录也删除
                conn.Execute(" delete from Pub_HR_Attendance where UserNo in (select UserNo from Pub_FaceEnroll where UUID in @UserIds) ", param, trans);
                //删除人脸记录
                rowCount = conn.Execute(" delete from Pub_FaceEnroll where UUID in @UserIds ", param, trans);
                // Grants are removed only when at least one enrollment was deleted.
                if (rowCount > 0)
                {
                    //删除人脸授权记录
                    conn.Execute(" delete Pub_FaceGrant where UserID in @UserIds ", param, trans);
                }
                trans.Commit();
            }

            if (rowCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 认证下线
        /// </summary>
        public bool ExamineLogout(List<string> ids)
        {
            var rowCount = 0;
            using (var conn = GetConnection())
            {
                var param = new { UserIds = ids };
                var trans = conn.BeginTransaction();
                // Sets Status to 6 on every listed UUID in one statement; the method returns true
                // when at least one row changed.
                rowCount = conn.Execute(" update Pub_FaceEnroll set Status=6 where UUID in @UserIds ", param, trans);
                trans.Commit();
            }
            return rowCount > 0;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_FaceEnroll GetModel(string uuid)
        {
            // The two branches split on isnull(IsGuest,0), so each enrollment appears in exactly
            // one of them. The left joins keep a face without grants as a single row with NULL
            // grant columns. UserName comes from FstName for staff and from Pub_ExamineUser for
            // guests.
            string sql = @" select f.*,u.fstName UserName,g.UserID,g.ModuleType,g.AllGrant,g.GrantID,g.ExpiryTime,g.StartTime,g.GrantStr from Pub_FaceEnroll f
	                        left join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID 
	                        left join pub_hr_user u on f.UserNo = u.userno
                            where isnull(f.IsGuest,0)=0 and f.UUID=@UUID
                            union all
                            select f.*,u.UserName,g.UserID,g.ModuleType,g.AllGrant,g.GrantID,g.ExpiryTime,g.StartTime,g.GrantStr from Pub_FaceEnroll f
	                        left join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID 
	                        left join Pub_ExamineUser u on f.UserNo=u.AutoID
                            where isnull(f.IsGuest,0)=1 and f.UUID=@UUID";
            Entity.Pub_FaceEnroll model = null;
            using (SqlConnection conn = GetConnection())
            {
                var param = new { UUID = uuid };
                // Folds every row of the same UUID into the first enrollment object seen, so that
                // object's Grants collects one entry per grant row.
                var lookup = new Dictionary<string, Entity.Pub_FaceEnroll>();
                var queryResult = conn.Query<Entity.Pub_FaceEnroll, Entity.Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g)
                    => {
                        Entity.Pub_FaceEnroll faceEnrollItem = null;
                        if (!lookup.TryGetValue(f.UUID, out faceEnrollItem))
                        {
                            faceEnrollItem = f;
                            lookup.Add(f.UUID, faceEnrollItem);
                        }

                        if (faceEnrollItem.Grants == null)
                        {
                            faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                        }
                        // When the left join finds no grant, the UserID split column is NULL and
                        // Dapper passes g as null, which leaves an empty Grants list.
                        if (g != null)
                        {
                            faceEnrollItem.Grants.Add(g);
                        }

                        return f;
                    }, param, null, true, "UserID");

                // Buffered mapping processes every row before FirstOrDefault runs, so the first
                // object returned, which is the lookup entry, already holds all grants. For
                // example, two grant rows for one UUID give two objects, and the first carries
                // both grants. The result is null when no row matches.
                model = queryResult.FirstOrDefault();
            }

            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_FaceEnroll GetModelByUserNo(string userNo)
        {
            // No name join is made here, so UserName stays unfilled. Several enrollments may share
            // a UserNo; each gathers its own grants, and with no order by, which one comes first
            // and is returned is not fixed.
            string sql = @" select f.*,g.UserID,g.ModuleType,g.AllGrant,g.GrantID,g.ExpiryTime,g.StartTime from Pub_FaceEnroll f
	                        left join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID  where f.UserNo=@UserNo";
            Entity.Pub_FaceEnroll model = null;
            using (SqlConnection conn = GetConnection())
            {
                var param = new { UserNo = userNo };
                var lookup = new Dictionary<string, Entity.Pub_FaceEnroll>();
                var queryResult = conn.Query<Entity.Pub_FaceEnroll, Entity.Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g)
                    => {
                        Entity.Pub_FaceEnroll faceEnrollItem = null;
                        if (!lookup.TryGetValue(f.UUID, out faceEnrollItem))
                        {
                            faceEnrollItem = f;
                            lookup.Add(f.UUID, faceEnrollItem);
                        }

                        if (faceEnrollItem.Grants == null)
                        {
                            faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                        }
                        if (g != null)
                        {
                            faceEnrollItem.Grants.Add(g);
                        }

                        return f;
                    }, param, null, true, "UserID");

                model = queryResult.FirstOrDefault();
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_FaceEnroll GetModelByIDCard(string idCard)
        {
            // Uses the same folding as GetModelByUserNo, keyed on IDCard; when several enrollments
            // share an ID card, which one is returned is not fixed.
            string sql = @" select f.*,g.UserID,g.ModuleType,g.AllGrant,g.GrantID,g.ExpiryTime,g.StartTime from Pub_FaceEnroll f
	                        left join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID  where f.IDCard=@IDCard";
            Entity.Pub_FaceEnroll model = null;
            using (SqlConnection conn = GetConnection())
            {
                var param = new { IDCard = idCard };
                var lookup = new Dictionary<string, Entity.Pub_FaceEnroll>();
                var queryResult = conn.Query<Entity.Pub_FaceEnroll, Entity.Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g)
                    => {
                        Entity.Pub_FaceEnroll faceEnrollItem = null;
                        if (!lookup.TryGetValue(f.UUID, out faceEnrollItem))
                        {
                            faceEnrollItem = f;
                            lookup.Add(f.UUID, faceEnrollItem);
                        }

                        if (faceEnrollItem.Grants == null)
                        {
                            faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                        }
                        if (g != null)
                        {
                            faceEnrollItem.Grants.Add(g);
                        }

                        return f;
                    }, param, null, true, "UserID");

                model = queryResult.FirstOrDefault();
            }
            return model;
        }

        /// <summary>
        /// 人脸记录总数
        /// </summary>
        /// <returns></returns>
        public int GetFaceCount()
        {
            string strSql = "select count(*) from Pub_FaceEnroll";
            object count = DbHelperMSSQL.GetSingle(strSql);
            // A null scalar is reported as 0.
            return count != null ? Convert.ToInt32(count) : 0;

        }

        /// <summary>
        /// 获得人脸记录列表(分页）
        /// </summary>
        /// <returns></returns>
        public List<Entity.Pub_FaceEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty filter becomes an always-true condition, so the procedure always receives a
            // where clause. Where and OrderBy are passed to it as text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
							new SqlParameter("@PageSize", SqlDbType.Int, 4),
							new SqlParameter("@PageIndex", SqlDbType.Int, 4),
                            new SqlParameter("@Condition",SqlDbType.VarChar,8000),
							new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
							new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
                            new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                            new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The paged source is the derived table FUData, which unions staff rows named from
            // Pub_HR_User with guest rows named from Pub_ExamineUser and includes FaceImgData,
            // UserName and Gender for ConvertRowToEntity.
            parameters[3].Value = @" (SELECT f.[UUID],f.[UserNo],u.FstName as UserName,f.[RegisterTime]
                                      ,f.[CardType],f.[CardID],f.[CertificationType],f.EnableStudentAttendanceTotal,u.[Gender],f.[FaceImgData]
                                      ,f.[FaceFeature],f.[Status],f.IsGuest
                                      ,f.[Remark],f.[COperID],f.[CDateTime],f.[LMOperID],f.[LMDateTime]
                                  FROM [dbo].[Pub_FaceEnroll] f
                                  left join Pub_HR_User u
                                  on f.UserNo=u.UserNo
                                  where isnull(f.IsGuest,0)=0
                            union all
                            SELECT f.[UUID],f.[UserNo],u.UserName,f.[RegisterTime]
                                      ,f.[CardType],f.[CardID],f.[CertificationType],f.EnableStudentAttendanceTotal,u.[Gender],f.[FaceImgData]
                                      ,f.[FaceFeature],f.[Status],f.IsGuest
                                      ,f.[Remark],f.[COperID],f.[CDateTime],f.[LMOperID],f.[LMDateTime]
                                  FROM [dbo].[Pub_FaceEnroll] f
                                  left join Pub_ExamineUser u
                                  on f.UserNo=u.AutoID
                                  where isnull(f.IsGuest,0)=1) AS FUData ";

            // Selects every FUData column and passes RegisterTime as @TableID.
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "RegisterTime";

            // The procedure's DataSet is read with the first table as the page rows and the second
            // as the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<Entity.Pub_FaceEnroll> lst = new List<Entity.Pub_FaceEnroll>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    lst = ConvertDtToList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet comes back; otherwise the caller's value
                // is kept and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return lst;

        }

        /// <summary>
        /// 通过设备号人脸授权记录表，关联顺序拉取可用于设备的人脸记录列表(不分页)
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <param name="returnFaceImgData"></param>
        /// <returns></returns>
        public List<Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos, string moduleType, bool returnFaceImgData)
        {
            string fieldStr = null; ;
            // Chooses between the column list with FaceImgData and FIELDS_FACEENROLL_NOIMAGE;
            // leaving the image out makes each row smaller.
            if (returnFaceImgData)
            {
                fieldStr = "f.UUID,f.UserNo,f.RegisterTime,f.CardType,f.CardID,f.IDCard,f.CertificationType,f.EnableStudentAttendanceTotal,f.FaceFeature,f.Status,f.IsGuest,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime,f.FaceStrategyAllowID,f.FaceImgData";
            }
            else
            {
                fieldStr = FIELDS_FACEENROLL_NOIMAGE;
            }


            // The trailing space in SQL_GET_GRANT lets the order by be appended directly.
            string querySql = String.Format(SQL_GET_GRANT, fieldStr) + "order by ControllerNo";


            List<Acss_FaceEnrollVCDto> result = new List<Acss_FaceEnrollVCDto>();
            using (IDbConnection conn = GetConnection())
            {
                // No lookup is used here, so each joined row becomes its own DTO holding one
                // grant. A face reaching three of the listed controllers appears three times,
                // ordered by ControllerNo.
                result = conn.Query<Acss_FaceEnrollVCDto, Pub_FaceGrant, Acss_FaceEnrollVCDto>(querySql, (f, g)
                    => 
                    {
                        if (f.Grants == null)
                        {
                            f.Grants = new List<Pub_FaceGrant>();
                        }
                        if (g != null)
                        {
                            f.Grants.Add(g);
                        }

                        return f;
                    }, new { ControllerNos = controllerNos, ModuleType = moduleType }, null, true, "UserID").ToList();
            }

            return result;
        }


        public List<Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos, string moduleType)
        {
            // Shortcut that always includes FaceImgData.
            return GetListByControllerNos(controllerNos,moduleType,true);
        }
        public List<Entity.Acss_FaceEnrollVCDto> GetList()
        {
            // Covers every module type and every controller, and matches groups through the single
            // g.GrantID column rather than splitting GrantStr. Only AllGrant=0 grants appear; the
            // staff and guest branches are unioned and the whole result is sorted by ControllerNo.
            string sql = @" select 
                                v.ControllerNo
                                ,u.FstName as UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime 
                                ,g.StartTime
                            from [Pub_FaceEnroll] f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
	                        inner join [Pub_VGrantM] m
	                        on g.GrantID=m.AutoID
	                        inner join [Pub_VGrantD] d
	                        on d.GrantID=m.AutoID
	                        inner join [Pub_VideoCtrl] v
	                        on v.ControllerNo=d.ControllerNo
                            left join [Pub_HR_User] u
                            on f.UserNo=u.UserNo
	                        where isnull(f.IsGuest,0)=0 and g.AllGrant=0
			                        and g.GrantID is not null
                            union all
                            select 
                                v.ControllerNo
                                ,u.UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime 
                                ,g.StartTime
                            from [Pub_FaceEnroll] f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
	                        inner join [Pub_VGrantM] m
	                        on g.GrantID=m.AutoID
	                        inner join [Pub_VGrantD] d
	                        on d.GrantID=m.AutoID
	                        inner join [Pub_VideoCtrl] v
	                        on v.ControllerNo=d.ControllerNo
                            left join Pub_ExamineUser u
                            on f.UserNo=u.AutoID
	                        where isnull(f.IsGuest,0)=1 and g.AllGrant=0
			                        and g.GrantID is not null
                            order by ControllerNo ";
            

            List<Acss_FaceEnrollVCDto> result = new List<Acss_FaceEnrollVCDto>();
            using (IDbConnection conn = GetConnection())
            {
                // As in GetListByControllerNos, each row becomes its own DTO with at most one
                // grant.
                result = conn.Query<Acss_FaceEnrollVCDto, Pub_FaceGrant, Acss_FaceEnrollVCDto>(sql, (f, g)
                    =>
                {

                    if (f.Grants == null)
                    {
                        f.Grants = new List<Pub_FaceGrant>();
                    }
                    if (g != null)
                    {
                        f.Grants.Add(g);
                    }

                    return f;
                }, null, null, true, "UserID").ToList();
            }

            return result;
        }
        /// <summary>
        /// 获取有权限下载的人脸记录列表
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType, string uuid)
        {
            // Returns the all-grant rows of a single face for the module, with the name taken from
            // the staff or guest table according to IsGuest.
            string sql = @" select 
                                u.FstName as UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime  
                                ,g.StartTime  
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
                            left join [Pub_HR_User] u
                            on f.UserNo=u.UserNo
	                        where isnull(f.IsGuest,0)=0 and g.AllGrant=1 and g.ModuleType=@ModuleType and f.uuid =@Uuid 
                            union all
                            select 
                                u.UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime  
                                ,g.StartTime  
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
                            left join Pub_ExamineUser u
                            on f.UserNo=u.AutoID
	                        where isnull(f.IsGuest,0)=1 and g.AllGrant=1 and g.ModuleType=@ModuleType and f.uuid =@Uuid ";
            List<Entity.Pub_FaceEnroll> result = new List<Entity.Pub_FaceEnroll>();
            using (IDbConnection conn = GetConnection())
            {
                // Each row becomes its own entity with one grant; nothing is merged by UUID.
                result = conn.Query<Entity.Pub_FaceEnroll, Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g) =>
                {
                    Entity.Pub_FaceEnroll faceEnrollItem = null;
                    faceEnrollItem = f;

                    if (faceEnrollItem.Grants == null)
                    {
                        faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                    }
                    if (g != null)
                    {
                        faceEnrollItem.Grants.Add(g);
                    }

                    return faceEnrollItem;
                }, new { ModuleType = moduleType, Uuid = uuid }, null, true, "UserID").ToList();
            }
            return result;
        }

        /// <summary>
        /// 获取有权限下载的人脸记录列表
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public List<Entity.Pub_FaceEnroll> GetAllGrantListByuuid(string moduleType, string uuid)
        {
            // Same as GetAllGrantList(moduleType, uuid) but without the AllGrant=1 filter, so
            // group-limited grants of the face are returned too.
            string sql = @" select 
                                u.FstName as UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime  
                                ,g.StartTime  
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
                            left join [Pub_HR_User] u
                            on f.UserNo=u.UserNo
	                        where isnull(f.IsGuest,0)=0 and g.ModuleType=@ModuleType and f.uuid =@Uuid 
                            union all
                            select 
                                u.UserName
                                ,u.Gender
                                ,f.*
                                ,g.UserID
                                ,g.ModuleType
                                ,g.AllGrant
                                ,g.GrantID
                                ,g.ExpiryTime  
                                ,g.StartTime  
                            from Pub_FaceEnroll f
	                        inner join [Pub_FaceGrant] g
	                        on f.UUID=g.UserID
                            left join Pub_ExamineUser u
                            on f.UserNo=u.AutoID
	                        where isnull(f.IsGuest,0)=1 and g.ModuleType=@ModuleType and f.uuid =@Uuid ";
            List<Entity.Pub_FaceEnroll> result = new List<Entity.Pub_FaceEnroll>();
            using (IDbConnection conn = GetConnection())
            {
                result = conn.Query<Entity.Pub_FaceEnroll, Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g) =>
                {
                    Entity.Pub_FaceEnroll faceEnrollItem = null;
                    faceEnrollItem = f;

                    if (faceEnrollItem.Grants == null)
                    {
                        faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                    }
                    if (g != null)
                    {
                        faceEnrollItem.Grants.Add(g);
                    }

                    return faceEnrollItem;
                }, new { ModuleType = moduleType, Uuid = uuid }, null, true, "UserID").ToList();
            }
            return result;
        }

        /// <summary>
        /// 获取有权限下载的人脸记录列表
        /// </summary>
        /// <param name="moduleType"></param>
        /// <param name="returnFaceImgData"></param>
        /// <returns></returns>
        public List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType, bool returnFaceImgData)
        {
            // Picks the same image or no-image column list as GetListByControllerNos.
            string fieldStr = null; ;
            if (returnFaceImgData)
            {
                fieldStr = "f.UUID,f.UserNo,f.RegisterTime,f.CardType,f.CardID,f.IDCard,f.CertificationType,f.EnableStudentAttendanceTotal,f.FaceFeature,f.Status,f.IsGuest,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime,f.FaceStrategyAllowID,f.FaceImgData";
            }
            else
            {
                fieldStr = FIELDS_FACEENROLL_NOIMAGE;
            }



            // ControllerNo is NULL in every row, since all-grant faces are not tied to one
            // controller.
            string sql = string.Format(SQL_GET_ALLGRANT, fieldStr);
            List<Entity.Pub_FaceEnroll> result = new List<Entity.Pub_FaceEnroll>();
            using (IDbConnection conn = GetConnection())
            {
                result = conn.Query<Entity.Pub_FaceEnroll, Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g)
                    => {

                    if (f.Grants == null)
                        {
                            f.Grants = new List<Pub_FaceGrant>();
                        }
                        if (g != null)
                        {
                            f.Grants.Add(g);
                        }

                        return f;
                    }, new { ModuleType = moduleType }, null, true, "UserID").ToList();
            }
            return result;
        }

        public List<Entity.Pub_FaceEnroll> GetAllGrantList(string moduleType)
        {
            // Shortcut that always includes FaceImgData.
            return GetAllGrantList(moduleType, true);
        }

        /// <summary>
        /// Adds the module's all-grant count to the number of group-grant join rows that reach this
        /// controller.
        /// </summary>
        public int GetFaceEnrollCount(string controllerNo, string moduleType)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            parms.Add(new SqlParameter("@ModuleType", moduleType));
            int allGrantCount = Convert.ToInt32(DbHelperMSSQL.GetSingle(SQL_GET_ALLGRANT_COUNT, parms.ToArray()));

            // The same list is reused, so the second query receives both @ModuleType and
            // @ControllerNo. For example, 10 all-grant faces and 4 group rows reaching the
            // controller give 14.
            parms.Add(new SqlParameter("@ControllerNo", controllerNo));
            int grantCount = Convert.ToInt32(DbHelperMSSQL.GetSingle(SQL_GET_GRANT_COUNT, parms.ToArray()));

            return allGrantCount + grantCount;
        }

        public List<Entity.Pub_FaceEnroll> GetFaceEnrollList(List<string> controllerNos, string moduleType, int beginRowIndex, int endRowIndex)
        {
            // This list always includes FaceImgData.
            string fieldStr = "f.UUID,f.UserNo,f.RegisterTime,f.CardType,f.CardID,f.IDCard,f.CertificationType,f.EnableStudentAttendanceTotal,f.FaceFeature,f.Status,f.IsGuest,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime,f.FaceStrategyAllowID,f.FaceImgData";

            // The union works because both queries share one column list, with ControllerNo NULL
            // on the all-grant rows.
            string sql = string.Format(SQL_GET_ALLGRANT, fieldStr) + " union all " + string.Format(SQL_GET_GRANT, fieldStr);
            // Rows are numbered by UUID, and beginRowIndex and endRowIndex are zero-based and
            // inclusive: 0 and 99 select RowNum 1 to 100. The bounds are ints written into the
            // text.
            sql = $"SELECT * FROM (SELECT (ROW_NUMBER() OVER(ORDER BY UUID)) AS RowNum,* FROM ({sql}) AS a) AS temp WHERE RowNum BETWEEN {beginRowIndex + 1} AND {endRowIndex + 1}";


            List<Entity.Pub_FaceEnroll> result = new List<Entity.Pub_FaceEnroll>();
            using (IDbConnection conn = GetConnection())
            {
                // One entity per row, as in GetListByControllerNos, so a face with several
                // matching rows can take several places in the range.
                result = conn.Query<Entity.Pub_FaceEnroll, Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g) =>
                {

                    if (f.Grants == null)
                    {
                        f.Grants = new List<Pub_FaceGrant>();
                    }
                    if (g != null)
                    {
                        f.Grants.Add(g);
                    }

                    return f;
                }, new { ControllerNos = controllerNos, ModuleType = moduleType }, null, true, "UserID").ToList();
            }

            return result;

        }

        /// <summary>
        /// 获得所有人脸情报FUUID列表
        /// 人脸关联处理
        /// </summary>
        public List<string> GetAllFaceUUIDList()
        {
            // Returns every UUID, in no fixed order.
            string sql = "select UUID from Pub_FaceEnroll ";
            List<string> result = new List<string>();
            using (SqlConnection conn = GetConnection())
            {
                result = conn.Query<string>(sql).ToList();
            }
            return result;
        }

        /// <summary>
        /// 人脸情报DataTable 转 List列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<Entity.Pub_FaceEnroll> ConvertDtToList(DataTable dt)
        {

            //人脸列表
            var rowsData = dt.AsEnumerable().ToList();
            // Each row goes through ConvertRowToEntity, so the table must carry UserName and
            // Gender as the paged query does.
            List<Entity.Pub_FaceEnroll> result = new List<Entity.Pub_FaceEnroll>();
            foreach (DataRow row in rowsData)
            {
                var item = ConvertRowToEntity(row);
                result.Add(item);
            }
            return result;

        }

        /// <summary>
        /// Field&lt;T&gt; with a non-nullable type throws on DBNull, so RegisterTime,
        /// CertificationType and STATUS must hold values; the nullable reads accept NULL.
        /// Field&lt;T&gt; also throws when the stored type differs from T.
        /// </summary>
        private Entity.Pub_FaceEnroll ConvertRowToEntityWithoutUserInfo(DataRow row)
        {
            var entity = new Entity.Pub_FaceEnroll();
            entity.UUID = row.Field<string>("UUID");
            entity.UserNo = row.Field<string>("UserNo");
            entity.RegisterTime = row.Field<DateTime>("RegisterTime");
            entity.CardType = row.Field<Int16?>("CardType");
            entity.CardID = row.Field<string>("CardID");
            entity.CertificationType = row.Field<Int16>("CertificationType");
            entity.FaceImgData = row.Field<string>("FaceImgData");
            entity.FaceFeature = row.Field<string>("FaceFeature");
            entity.Status = row.Field<Int16>("STATUS");
            entity.IsGuest = row.Field<Boolean?>("IsGuest");
            entity.Remark = row.Field<string>("Remark");
            // The operator ids are read as Int16 and widened to int?; NULL stays null.
            entity.COperID = row.Field<Int16?>("COperID") == null ? (int?)null : (int?)row.Field<Int16>("COperID");
            entity.LMOperID = row.Field<Int16?>("LMOperID") == null ? (int?)null : (int?)row.Field<Int16>("LMOperID");
            entity.CDateTime = row.Field<DateTime?>("CDateTime");
            entity.LMDateTime = row.Field<DateTime?>("LMDateTime");

            // Convert.ToBoolean accepts a bit or numeric value; NULL leaves the property at its
            // default.
            if (row["EnableStudentAttendanceTotal"] != DBNull.Value)
            {
                entity.EnableStudentAttendanceTotal = Convert.ToBoolean(row["EnableStudentAttendanceTotal"]);
            }

            return entity;
        }

        private Entity.Pub_FaceEnroll ConvertRowToEntity(DataRow row)
        {
            // Name and gender are added on top, since the paged query supplies them and select *
            // does not.
            var entity = ConvertRowToEntityWithoutUserInfo(row);
            entity.UserName = row.Field<string>("UserName");
            entity.Gender = row.Field<Int16?>("Gender");

            return entity;
        }

        /// <summary>
        /// 获取最大的人员工号
        /// </summary> 
        public String GetMaxHrUserNo()
        {
            // Takes the UserNo of the row with the highest AutoID, not the largest UserNo; the
            // result is null when the table is empty.
            string sql = " select top 1 UserNo from Pub_HR_User order by AutoID desc ";
            string result = String.Empty;
            using (SqlConnection conn = GetConnection())
            {
                result = conn.ExecuteScalar<string>(sql);
            }
            return result;
        }

        /// <summary>
        /// Returns an already open connection that the caller owns and disposes with using;
        /// BeginTransaction in Add, Update and Delete relies on it being open.
        /// </summary>
        private static SqlConnection GetConnection()
        {
            var conn = new SqlConnection(DbHelperMSSQL.connectionString);
            conn.Open();
            return conn;
        }

        #region 下载日志表
        /// <summary>
        /// 变更下载状态
        /// </summary>
        public void UpdateDownLoadFStatus(string uuid, string controllerNo, int downLoadStatus)
        {
            using (SqlConnection conmy = Common.GetConnection())
            {
                var param = new
                {
                    UUID = uuid,
                    ControllerNo = controllerNo,
                    DownLoadStatus = downLoadStatus
                };
                string strSql = "  update Pub_FaceAdd set DownStatus=@DownLoadStatus where UUID = @UUID  ";
                // With null or empty controllerNo, every Pub_FaceAdd row of the UUID gets the new
                // status; otherwise only that controller's row does.
                if (!string.IsNullOrEmpty(controllerNo)) strSql += " and ControllerNo=@ControllerNo   ";

                int rows = conmy.Execute(strSql, param);
            }
        }

        public void DeleteStatusByUUID(string uuid)
        {
            using (SqlConnection conmy = Common.GetConnection())
            {
                var param = new { UUID = uuid };
                // The parameter is a single string, so the IN list holds one value and only that
                // UUID's rows are deleted.
                string strSql = "  delete from Pub_FaceAdd where UUID in (  @UUID  )  ";
                int rows = conmy.Execute(strSql, param);
            }
        }

        public void UpdateFaceAdd(List<Entity.Pub_FaceEnroll> faceEnroll)
        {
            // Inserts Pub_FaceAdd rows grant by grant with no transaction, so rows inserted before
            // a failure remain.
            using (SqlConnection con = Common.GetConnection())
            {
                foreach (Entity.Pub_FaceEnroll item in faceEnroll)
                {
                    foreach (Pub_FaceGrant itemGrant in item.Grants)
                    {
                        var faceAddStatueSql = @"  Insert into Pub_FaceAdd(UUID ,ControllerNo,CDateTime,ModifyTime) select @UserID,ControllerNo,getdate(),getdate() from Pub_VideoCtrl   ";
                        // A grant with AllGrant set, or with neither GrantStr nor GrantID, targets
                        // every controller in Pub_VideoCtrl.
                        if (itemGrant.AllGrant || (string.IsNullOrEmpty(itemGrant.GrantStr) && itemGrant.GrantID == null))
                            con.Execute(faceAddStatueSql, itemGrant);
                        else
                        {
                            // Group grants are limited to controllers whose number starts with
                            // 'V'; the selection in Add and Update has no such filter.
                            faceAddStatueSql += !string.IsNullOrEmpty(itemGrant.GrantStr) ? " where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in (SELECT * FROM dbo.ToArrayInt(@GrantStr)) and SUBSTRING(controllerNo,1,1)='V')" :
                                $" where ControllerNo in( select ControllerNo from Pub_VGrantD where GrantID in ({itemGrant.GrantID}) and SUBSTRING(controllerNo,1,1)='V')";
                            con.Execute(faceAddStatueSql, itemGrant);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获得指定授权设备中下载状态为未下载的设备编号
        /// </summary>
        /// <returns></returns>
        public List<string> GetUnDownloadControllerList(List<string> controllerNoList, bool existsAllGrants)
        {
            // With existsAllGrants set, returns the requested controllers that exist in
            // Pub_VideoCtrl regardless of download state. Otherwise it returns each requested
            // controller that has at least one Pub_FaceAdd row at DownStatus 0, listed once.
            string sqlStr = "";
            //添加为人脸入库授权设备时的处理
            if (existsAllGrants)
                //查出指定的设备
                sqlStr = " select ControllerNo FROM Pub_VideoCtrl where ControllerNo in @controllerNos ";
            else
                sqlStr = " select distinct ControllerNo from Pub_FaceAdd where DownStatus=0 and  ControllerNo in @controllerNos ";
            using (SqlConnection con = Common.GetConnection())
            {
                //让有未下载标志的人脸下载
                var param = new
                {
                    controllerNos = controllerNoList
                };
                var data = con.Query<string>(sqlStr, param);
                return data.ToList();
            }
        }

        /// <summary>
        /// 获取指定设备中未下载的人脸记录
        /// </summary>
        /// <param name="ctrlNo"></param>
        /// <returns></returns>
        public List<Pub_FaceAdd> GeFaceAddByCtrlNo(string ctrlNo)
        {
            // Lists only the rows of one controller that are still at DownStatus 0.
            string sqlStr = " select * FROM Pub_FaceAdd where ControllerNo =  @controllerNo and  DownStatus=0  ";
            List<Pub_FaceAdd> result = new List<Pub_FaceAdd>();
            using (IDbConnection conn = GetConnection())
            {
                var param = new
                {
                    controllerNo = ctrlNo
                };
                result = conn.Query<Pub_FaceAdd>(sqlStr, param).ToList();
            }
            return result;
        }

        /// <summary>
        /// 通过userNo来获取人员姓名
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public string GetFstNameByUserNo(string userNo)
        {
            // Takes the name from the newest matching HR row by AutoID; the result is null when
            // none exists.
            string sql = " select top 1 FstName from Pub_HR_User where UserNo = @UserNo order by AutoID desc ";
            string result = String.Empty;
            using (SqlConnection conn = GetConnection())
            {
                result = conn.ExecuteScalar<string>(sql, new { UserNo = userNo });
            }
            return result;
        }

        /// <summary>
        /// 验证人脸数据是否已经存在
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int ExistsNameCount(string userName)
        {
            string strSql = @"select count(*) from Pub_FaceEnroll f 
                              left join Pub_HR_User u on f.userNo = u.UserNo where 1=1  ";
            // An empty name returns 0 without querying. Only faces linked to a Pub_HR_User row
            // with that FstName are counted, so guests named in Pub_ExamineUser never match.
            if (string.IsNullOrEmpty(userName)) return 0;

            if (!string.IsNullOrEmpty(userName))
            {
                strSql += " and u.FstName = @FstName ";
            }
            object count = DbHelperMSSQL.GetSingle(strSql, new SqlParameter[] { new SqlParameter("@FstName", userName) });
            return count != null ? Convert.ToInt32(count) : 0;
        }

        /// <summary>
        /// 验证卡号是否被占用
        /// </summary>
        public bool ExistsCardNo(string cardNo)
        {
            string strSql = @"select count(1) from Pub_FaceEnroll f  where 1=1  ";
            // An empty card number returns false without querying, so blank cards never count as
            // taken.
            if (string.IsNullOrEmpty(cardNo)) return false;

            if (!string.IsNullOrEmpty(cardNo))
            {
                strSql += " and f.CardID = @CardID ";
            }
            return DbHelperMSSQL.Exists(strSql, new SqlParameter[] { new SqlParameter("@CardID", cardNo) });
        }

        /// <summary>
        /// 根据id验证卡号唯一性
        /// 一个卡号只绑定一个人
        /// </summary>
        public bool ExistsCardID(string cardID, string uuID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select  count(1) from Pub_FaceEnroll ");
            // CardID<>'' keeps blank cards from colliding. When uuID is given, that face's own row
            // is excluded: if card 123 belongs only to UUID A, ExistsCardID("123","A") is false
            // and ExistsCardID("123",null) is true.
            strSql.Append(" where CardID<>'' and CardID=@CardID ");
            if (!string.IsNullOrEmpty(uuID))
            {
                strSql.Append(" and UUID <> @UUID");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@UUID", SqlDbType.VarChar,40)			};
            parameters[0].Value = cardID;
            // @UUID is always sent, as DBNull when uuID is null; the SQL refers to it only when
            // uuID is non-empty.
            parameters[1].Value = (object)uuID ?? DBNull.Value;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 通过人员姓名，获取人员信息
        /// </summary>
        public Entity.Pub_FaceEnroll GetModelByUserName(string userName)
        {
            // The inner condition on u.FstName drops faces with no HR user. FstName sits after the
            // UserID split column, so Dapper hands it to the grant part of each row rather than to
            // the enrollment.
            string sql = @" select f.*,g.UserID,g.ModuleType,g.AllGrant,g.GrantID,g.ExpiryTime,g.StartTime,u.FstName from Pub_FaceEnroll f
	                        left join [Pub_FaceGrant] g on f.UUID=g.UserID
	                        left join [Pub_HR_User]  u on f.UserNo=u.UserNo where u.FstName=@FstName";

            Entity.Pub_FaceEnroll model = null;
            using (SqlConnection conn = GetConnection())
            {
                var param = new { FstName = userName };
                var lookup = new Dictionary<string, Entity.Pub_FaceEnroll>();
                var queryResult = conn.Query<Entity.Pub_FaceEnroll, Pub_FaceGrant, Entity.Pub_FaceEnroll>(sql, (f, g)
                    => {
                        Entity.Pub_FaceEnroll faceEnrollItem = null;
                        if (!lookup.TryGetValue(f.UUID, out faceEnrollItem))
                        {
                            faceEnrollItem = f;
                            lookup.Add(f.UUID, faceEnrollItem);
                        }

                        if (faceEnrollItem.Grants == null)
                        {
                            faceEnrollItem.Grants = new List<Pub_FaceGrant>();
                        }
                        if (g != null)
                        {
                            faceEnrollItem.Grants.Add(g);
                        }

                        return f;
                    }, param, null, true, "UserID");

                // Returns the first enrollment, the lookup entry carrying all its grants; with no
                // order by, which one comes first when several people share the name is not fixed.
                model = queryResult.FirstOrDefault();
            }

            return model;
        }
        /// <summary>
        ///根据id判断上报考勤
        /// </summary>
        public bool EnableStudentAttendanceTotal(string userNo)
        {
            string sql = "select top 1 EnableStudentAttendanceTotal from Pub_FaceEnroll where UserNo = @UserNo";
            bool result = false;
            using (SqlConnection conn = GetConnection())
            {
                // With no matching row or a NULL value, ExecuteScalar<bool> gives false; with
                // several enrollments for one UserNo, top 1 with no order picks one of them.
                result = conn.ExecuteScalar<bool>(sql, new { UserNo = userNo });
            }
            return result;
        }
        #endregion

    }
}
