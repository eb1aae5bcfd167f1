/*
 * Reads and writes Dalrobex person, class, leave and free-out records in SQL Server by building
 * T-SQL text and passing it to DBAccessor. Each save method sends one batch that inserts the
 * record when its key is absent and otherwise rewrites the row only when a timestamp column
 * differs. String values go through Escape before being formatted into quoted literals. Delete
 * methods prune rows older than the current time or year, or rows matching given Ids. Reads pass a
 * row processor to DBAccessor.Query: this class maps ClassInfo rows, and nested classes map the
 * other three types; the "Face" reads keep only records whose person has a Pub_HR_User row and a
 * Pub_FaceEnroll entry.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Park.Dalrobex
{
    /// <summary>
    /// SQLSERVER DAO实现
    /// </summary>
    public class DalrobexDaoSqlServer : DaoBase, DalrobexDao,DBResultSetProcessor
    {
        /// <summary>
        /// Maps a Dalrobex_ClassInfo row. A DBNull column leaves its property at its default.
        /// DataRow lookups by name ignore case, so "id" finds an "Id" column.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            ClassInfo classInfo = new ClassInfo();
            if (!System.DBNull.Value.Equals(row["id"]))
            {
                classInfo.Id = Convert.ToInt32(row["id"]);
            }
            if (!System.DBNull.Value.Equals(row["JobNo"]))
            {
                classInfo.JobNo = row["JobNo"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["name"]))
            {
                classInfo.Name = row["name"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["ClassType"]))
            {
                classInfo.ClassType = row["ClassType"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["StartTime"]))
            {
                classInfo.StartTime = row["StartTime"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["EndTime"]))
            {
                classInfo.EndTime = row["EndTime"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["UpdateTime"]))
            {
                classInfo.UpdateTime = row["UpdateTime"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["StartTime1"]))
            {
                classInfo.StartTime1 = row["StartTime1"].ToString();
            }
            if (!System.DBNull.Value.Equals(row["EndTime1"]))
            {
                classInfo.EndTime1 = row["EndTime1"].ToString();
            }

            // Every column named above must be present in the row, because the DataRow indexer
            // throws for an unknown column; the select * and a.* queries on Dalrobex_ClassInfo
            // supply all nine.
            return classInfo;
        }

        //人员信息 - 新增或修改
        public void SavePersonInfos(PersonInfo person)
        {
            // Persons are matched by JobNo, not Id, so Id is written only on insert. If the row
            // exists and its UpdateTime equals the incoming one, neither branch runs and nothing
            // changes. Id, Sex and IsDirector are placed unquoted, as numbers.
            string sql =
                string.Format(
                    @"if (not exists(select JobNo from Dalrobex_PersonInfo where JobNo = '{1}'))
                      begin 
                        insert into Dalrobex_PersonInfo(Id,JobNo,Name ,BelongOrg ,Sex ,IdCard ,PostCode ,IsDirector ,QuitTime ,UpdateTime ) values({0},'{1}','{2}','{3}',{4},'{5}','{6}',{7},'{8}','{9}')
                      end
                      else if (exists(select JobNo from Dalrobex_PersonInfo where JobNo = '{1}' and UpdateTime <> '{9}'))
                      begin 
                        update Dalrobex_PersonInfo set Name='{2}',BelongOrg='{3}',Sex={4},IdCard='{5}',PostCode='{6}',IsDirector={7},QuitTime='{8}',UpdateTime='{9}' where JobNo='{1}'
                      end"
                    , person.Id, Escape(person.JobNo), Escape(person.Name), Escape(person.BelongOrg), person.Sex, Escape(person.IdCard), Escape(person.PostCode), person.IsDirector, Escape(person.QuitTime), Escape(person.UpdateTime)
                    );
            // The existence test and the insert or update are sent together as one batch in a
            // single call.
            DBAccessor.ExecuteNonQuery(sql);
        }


        /**
         * 存储班级信息
         * 
         * @param classInfo
         */
        public void SaveClassInfos(ClassInfo classInfo)
        {
            // An insert happens when no row has this Id. Otherwise the row
            // with this Id is rewritten, and only if its UpdateTime differs.
            string sql =
                string.Format(
                    @"if (not exists(select id from Dalrobex_ClassInfo where Id={0}))
                  begin 
                    insert into Dalrobex_ClassInfo(Id,JobNo,Name ,ClassType ,StartTime ,EndTime ,UpdateTime ,StartTime1 ,EndTime1 ) values({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')
                  end
                  else if (exists(select id from Dalrobex_ClassInfo where Id={0} and UpdateTime <> '{6}'))
                  begin 
                    update Dalrobex_ClassInfo set JobNo='{1}',Name='{2}',ClassType='{3}',StartTime='{4}',EndTime='{5}',UpdateTime='{6}',StartTime1='{7}',EndTime1='{8}' where Id={0}
                  end"
                    , classInfo.Id, Escape(classInfo.JobNo), Escape(classInfo.Name), Escape(classInfo.ClassType), Escape(classInfo.StartTime), Escape(classInfo.EndTime), Escape(classInfo.UpdateTime), Escape(classInfo.StartTime1), Escape(classInfo.EndTime1)
                    );
            // Example: Id 5 exists with UpdateTime T, and the incoming UpdateTime is also T, so
            // the batch leaves the row untouched.
            DBAccessor.ExecuteNonQuery(sql);
        }

        //请假信息 - 新增或修改
        public void SaveLeaveInfos(LeaveInfo leave)
        {
            // Leave records are keyed by Id, and a change is detected through CreateTime rather
            // than an update time. PersonId is written as a quoted string.
            string sql =
                       string.Format(
                           @"if (not exists(select Id from Dalrobex_LeaveInfo where Id={0}))
                  begin
                    insert into Dalrobex_LeaveInfo(Id,LeaveType,PersonId  ,StartTime  ,RecordOrCancel, EndTime  ,CreateTime  ,Remark ) values({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}')
                  end
                  else if (exists(select Id from Dalrobex_LeaveInfo where Id={0} and CreateTime <> '{6}'))
                  begin
                    update Dalrobex_LeaveInfo set LeaveType='{1}',PersonId='{2}',StartTime='{3}',RecordOrCancel='{4}',EndTime='{5}',CreateTime='{6}',Remark='{7}' where Id={0}
                  end"
                           , leave.Id, Escape(leave.LeaveType), Escape(leave.PersonId), Escape(leave.StartTime), Escape(leave.RecordOrCancel), Escape(leave.EndTime), Escape(leave.CreateTime), Escape(leave.Remark)
                           );
            DBAccessor.ExecuteNonQuery(sql);
        }

        //自由外出信息 - 新增或修改
        public void SaveFreeOutInfos(FreeOutInfo freeOutInfo)
        {
            // Free-out records are keyed by Id and rewritten only when UpdateTime differs, like
            // class records.
            string sql =
                       string.Format(
                           @"if (not exists(select Id from Dalrobex_FreeOutInfo where Id={0}))
                  begin
                    insert into Dalrobex_FreeOutInfo(Id,JobNo,Name   ,PostCode   ,ApplyTime , UpdateTime ) values({0},'{1}','{2}','{3}','{4}','{5}')
                  end
                  else if (exists(select Id from Dalrobex_FreeOutInfo where Id={0} and UpdateTime <> '{5}'))
                  begin
                    update Dalrobex_FreeOutInfo set JobNo='{1}',Name='{2}',PostCode='{3}',ApplyTime='{4}', UpdateTime='{5}' where Id={0}
                  end"
                           , freeOutInfo.Id, Escape(freeOutInfo.JobNo), Escape(freeOutInfo.Name), Escape(freeOutInfo.PostCode),
                           Escape(freeOutInfo.ApplyTime), Escape(freeOutInfo.UpdateTime)
                           );

            DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Doubling each single quote keeps a value inside its '...' placeholder, so O'Neil becomes
        /// O''Neil. A null passes through, and string.Format writes it as empty text, so the column
        /// receives '' rather than NULL.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public List<PersonInfo> GetPersonInfos()
        {
            // Left joins keep every person even when no user matches, and UserNo is then DBNull. A
            // person with several matching Pub_FaceEnroll rows comes back once per row.
            return DBAccessor.Query<PersonInfo>("select a.*,b.UserNo from Dalrobex_PersonInfo a left join Pub_HR_User b on a.JobNo=b.IdLabel left join Pub_FaceEnroll c on b.UserNo=c.UserNo", new PersonInfoDBResultSetProcessor());
        }

        public void DeleteInvalidClassInfos()
        {
            // A class expires by EndTime1 when that column is non-empty, and otherwise by EndTime.
            // Both are compared as stored values against the current time formatted by
            // DateUtil.Format.
            DBAccessor.ExecuteNonQuery(
            string.Format(@"delete from Dalrobex_ClassInfo where (isnull(EndTime1,'')<>'' and EndTime1<'{0}') or (isnull(EndTime1,'')='' and EndTime<'{0}')",
                DateUtil.Format(DateTime.Now)));
        }

        public void DeleteInvalidLeaveInfos()
        {
            // Removes leave records whose EndTime is earlier than the current time formatted by
            // DateUtil.Format.
            DBAccessor.ExecuteNonQuery(
            string.Format(@"delete from Dalrobex_LeaveInfo where EndTime<'{0}'",
                DateUtil.Format(DateTime.Now)));
        }

        public void DeleteLeaveInfos(List<int> idList)
        {
            // Returning early matters: with no ids the statement would end in "where " and be
            // invalid SQL.
            if(idList == null || idList.Count == 0)
            {
                return;
            }
            // For ids [3, 7] the condition becomes "Id=3 or Id=7". Ids are ints, so no quoting or
            // escaping is needed, and a duplicate only repeats a term.
            StringBuilder subSql = new StringBuilder();
            foreach(int id in idList)
            {
                if(subSql.Length>0)
                {
                    subSql.Append(" or ");
                }
                subSql.AppendFormat("Id={0}",id);
            }
            DBAccessor.ExecuteNonQuery(
            string.Format(@"delete from Dalrobex_LeaveInfo where {0}",
                subSql));
        }

        public void DeleteInvalidFreeOutInfos()
        {
            // Keeps only the current calendar year: for year Y, rows with ApplyTime before
            // 'Y-01-01 00:00:00' are deleted.
            DBAccessor.ExecuteNonQuery(
            string.Format(@"delete from Dalrobex_FreeOutInfo where ApplyTime<'{0}-01-01 00:00:00'",
                DateTime.Now.Year));
        }

        /// <summary>
        /// Builds the same OR-joined Id condition as DeleteLeaveInfos, on the free-out table.
        /// </summary>
        public void DeleteFreeOutInfos(List<int> idList)
        {
            if (idList == null || idList.Count == 0)
            {
                return;
            }
            StringBuilder subSql = new StringBuilder();
            foreach (int id in idList)
            {
                if (subSql.Length > 0)
                {
                    subSql.Append(" or ");
                }
                subSql.AppendFormat("Id={0}", id);
            }
            DBAccessor.ExecuteNonQuery(
            string.Format(@"delete from Dalrobex_FreeOutInfo where {0}",
                subSql));
        }

        public List<PersonInfo> GetQuitPersonInfos()
        {
            // A person counts as quit when QuitTime is neither NULL nor empty text.
            return DBAccessor.Query<PersonInfo>("select a.*,b.UserNo from Dalrobex_PersonInfo a left join Pub_HR_User b on a.JobNo=b.IdLabel where isnull(a.QuitTime,'')<>''", new PersonInfoDBResultSetProcessor());
        }

        public List<PersonInfo> GetFacePersonInfos()
        {
            // Inner joins drop persons without a matching user or without a face enrollment.
            return DBAccessor.Query<PersonInfo>(
                "select a.*,b.UserNo from Dalrobex_PersonInfo a inner join Pub_HR_User b on a.JobNo=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo",
                new PersonInfoDBResultSetProcessor());
        }
        public List<ClassInfo> GetClassInfos()
        {
            // The instance itself is the processor, so rows go through the ProcessResultSet
            // defined at the top of this class.
            return DBAccessor.Query<ClassInfo>("select * from Dalrobex_ClassInfo", this);
        }
        public List<LeaveInfo> GetLeaveInfos()
        {
            return DBAccessor.Query<LeaveInfo>("select * from Dalrobex_LeaveInfo", new LeaveInfoDBResultSetProcessor());
        }

        public List<FreeOutInfo> GetFreeOutInfos()
        {
            return DBAccessor.Query<FreeOutInfo>("select * from Dalrobex_FreeOutInfo", new FreeOutInfoDBResultSetProcessor());
        }

        public List<ClassInfo> GetFaceClassInfos()
        {
            return
                DBAccessor.Query<ClassInfo>(
                    "select a.* from Dalrobex_ClassInfo a inner join Pub_HR_User b on a.JobNo=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo",
                    this);
        }
        public List<ClassInfo> GetValidFaceClassInfos()
        {
            // A class is returned when EndTime1 is set and not yet past, or when EndTime is not
            // yet past. A row whose EndTime1 has passed but whose EndTime has not is still
            // returned here, while DeleteInvalidClassInfos removes it.
            return
                DBAccessor.Query<ClassInfo>(
                    string.Format(@"select a.* from Dalrobex_ClassInfo a inner join Pub_HR_User b on a.JobNo=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo
                                                where (isnull(a.EndTime1,'')<>'' and a.EndTime1>='{0}') or a.EndTime>='{0}'",DateUtil.Format(DateTime.Now)),this);
        }

        public List<LeaveInfo> GetFaceLeaveInfos()
        {
            // Leave records link to users through PersonId rather than JobNo.
            return
                DBAccessor.Query<LeaveInfo>(
                    "select a.* from Dalrobex_LeaveInfo a inner join Pub_HR_User b on a.PersonId=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo",
                    new LeaveInfoDBResultSetProcessor());
        }

        public List<LeaveInfo> GetValidFaceLeaveInfos()
        {
            // Returns enrolled persons' leave whose EndTime is at or after the current formatted
            // time.
            return
                DBAccessor.Query<LeaveInfo>(
                    string.Format(@"select a.* from Dalrobex_LeaveInfo a inner join Pub_HR_User b on a.PersonId=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo
                                                where a.EndTime>='{0}'", DateUtil.Format(DateTime.Now)),
                    new LeaveInfoDBResultSetProcessor());
        }
        public List<FreeOutInfo> GetFaceFreeOutInfos()
        {
            // Free-out records link to users through JobNo, the same as class records.
            return
                DBAccessor.Query<FreeOutInfo>(
                    "select a.* from Dalrobex_FreeOutInfo a inner join Pub_HR_User b on a.JobNo=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo",
                    new FreeOutInfoDBResultSetProcessor());
        }
        public List<FreeOutInfo> GetValidFaceFreeOutInfos()
        {
            // The window covers all of the current year, from 'Y-01-01 00:00:00' to 'Y-12-31
            // 23:59:59', and matches what DeleteInvalidFreeOutInfos keeps.
            return
                DBAccessor.Query<FreeOutInfo>(
                    string.Format(@"select a.* from Dalrobex_FreeOutInfo a inner join Pub_HR_User b on a.JobNo=b.IdLabel inner join Pub_FaceEnroll c on b.UserNo=c.UserNo
                                                where ApplyTime>='{0}-01-01 00:00:00' and ApplyTime<='{0}-12-31 23:59:59'", DateTime.Now.Year),
                    new FreeOutInfoDBResultSetProcessor());
        }
        /// <summary>
        /// Maps the person queries, which also select b.UserNo; without that column the lookup
        /// throws.
        /// </summary>
        private class PersonInfoDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                PersonInfo person = new PersonInfo();
                // Convert.ToInt32 throws on DBNull, so id, sex and IsDirector must hold values.
                // Convert.ToString turns DBNull into empty text.
                person.Id = Convert.ToInt32(row["id"]);
                person.JobNo = Convert.ToString(row["jobno"]);
                person.Name = Convert.ToString(row["name"]);
                // BelongOrg and QuitTime stay null on DBNull, unlike the other text fields, which
                // become empty text.
                if (!System.DBNull.Value.Equals(row["belongorg"]))
                {
                    person.BelongOrg = row["belongorg"].ToString();
                }
                person.Sex = Convert.ToInt32(row["sex"]);
                person.IdCard = Convert.ToString(row["IdCard"]);
                person.PostCode = Convert.ToString(row["PostCode"]);
                person.IsDirector = Convert.ToInt32(row["IsDirector"]);
                if (!System.DBNull.Value.Equals(row["QuitTime"]))
                {
                    person.QuitTime = row["QuitTime"].ToString();
                }
                person.UpdateTime = Convert.ToString(row["UpdateTime"]);
                // UserNo becomes empty text when the left join found no user.
                person.UserNo = Convert.ToString(row["UserNo"]);
                return person;
            }
        }

        /// <summary>
        /// Maps Dalrobex_LeaveInfo rows. Only remark keeps null for DBNull, and the other text
        /// columns become empty text.
        /// </summary>
        private class LeaveInfoDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                LeaveInfo leave = new LeaveInfo();
                leave.Id = Convert.ToInt32(row["id"]);
                leave.LeaveType = Convert.ToString(row["LeaveType"]);
                leave.PersonId = Convert.ToString(row["PersonId"]);
                leave.StartTime = Convert.ToString(row["StartTime"]);
                leave.RecordOrCancel = Convert.ToString(row["RecordOrCancel"]);
                leave.EndTime = Convert.ToString(row["EndTime"]);
                leave.CreateTime = Convert.ToString(row["CreateTime"]);
                if (!System.DBNull.Value.Equals(row["remark"]))
                {
                    leave.Remark = row["remark"].ToString();
                }
                return leave;
            }
        }

        /// <summary>
        /// Maps Dalrobex_FreeOutInfo rows. A DBNull id throws in Convert.ToInt32, and DBNull text
        /// becomes empty text.
        /// </summary>
        private class FreeOutInfoDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(System.Data.DataRow row)
            {
                FreeOutInfo freeOutInfo = new FreeOutInfo();
                freeOutInfo.Id = Convert.ToInt32(row["id"]);
                freeOutInfo.JobNo = Convert.ToString(row["JobNo"]);
                freeOutInfo.Name = Convert.ToString(row["name"]);
                freeOutInfo.PostCode = Convert.ToString(row["PostCode"]);
                freeOutInfo.ApplyTime = Convert.ToString(row["ApplyTime"]);
                freeOutInfo.UpdateTime = Convert.ToString(row["UpdateTime"]);
                return freeOutInfo;
            }
        }
    }
}
