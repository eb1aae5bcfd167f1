/*
 * Reads staff, shift, leave and free-exit permission rows from a PostgreSQL database and returns
 * them as lists of model objects; despite the method names, nothing is written. Each method opens
 * its own connection from the "xphx.db.connection.string.postgreSQL" setting, runs one SELECT and
 * maps each row field by field, turning timestamps into "yyyy-MM-dd HH:mm:ss" strings. Any
 * exception is logged and swallowed, so callers always get a list, which may be empty or only
 * partly filled. The shift, leave and free-exit queries filter by the current clock, so their
 * results depend on when they are called.
 */
using tordenia.os.Park.Dalrobex;
using tordenia.os.Util;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace tordenia.os.Custom.Dalrobex
{
    /// <summary>
    /// 项目自定义接口工具类
    /// </summary>
    [DataContract]
    public class DalrobexUtil
    {
        /// <summary>
        /// 从数据库查询员工基本信息
        /// </summary>
        /// <returns></returns>
        public static List<PersonInfo> NpgSqlSavePersonInfo()
        {
            // The list is created before the try, so rows already read are still returned if a
            // later row or the connection fails.
            List<PersonInfo> list = new List<PersonInfo>();
            // The using block disposes the connection on every path, including after the catch has
            // logged an error.
            using (NpgsqlConnection con = new NpgsqlConnection(Config.Get("xphx.db.connection.string.postgreSQL")))
            {
                try
                {
                    con.Open();
                    // No filter is applied, so the whole table is loaded on each call.
                    string sql = @"SELECT * FROM person_info;";
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                    {
                        using (NpgsqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                PersonInfo personInfo = new PersonInfo();
                                // Convert.ToInt32 throws on a NULL column; the catch then ends the
                                // loop and the list keeps only the rows read before it.
                                personInfo.Id = Convert.ToInt32(dr["id"]);
                                personInfo.JobNo = dr["job_no"].ToString();
                                personInfo.Name = dr["name"].ToString();
                                // Nullable columns are checked against DBNull so the property
                                // stays null; unchecked string columns such as job_no come back as
                                // an empty string for NULL through DBNull's ToString.
                                if (dr["belong_org"] != DBNull.Value)
                                {
                                    personInfo.BelongOrg = dr["belong_org"].ToString();
                                }
                                personInfo.Sex = Convert.ToInt32(dr["sex"]);
                                personInfo.IdCard = dr["id_card"].ToString();
                                personInfo.PostCode = dr["post_code"].ToString();
                                personInfo.IsDirector = Convert.ToInt32(dr["is_director"]);
                                if (dr["quit_time"] != DBNull.Value)
                                {
                                    // Only people with a quit time get one; for everyone else
                                    // QuitTime stays null.
                                    personInfo.QuitTime = Convert.ToDateTime(dr["quit_time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                personInfo.UpdateTime = Convert.ToDateTime(dr["update_time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                list.Add(personInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged and not rethrown, so a caller cannot tell a failure
                    // from an empty table.
                    Logger.GetRoot().Error("同步人员基本信息失败！", ex);
                }
            }
            return list;
        }

        /// <summary>
        /// 从数据库查询班组基本信息
        /// </summary>
        /// <returns></returns>
        public static List<ClassInfo> NpgSqlSaveClassInfo()
        {
            List<ClassInfo> list = new List<ClassInfo>();
            using (NpgsqlConnection con = new NpgsqlConnection(Config.Get("xphx.db.connection.string.postgreSQL")))
            {
                try
                {
                    con.Open();
                    // Keeps shifts whose first or second end time is at or after now, so a shift
                    // whose End_Time has passed is still returned while End_Time1 lies ahead. The
                    // current time is formatted by DateUtil.Format and placed into the SQL text.
                    string sql = string.Format(@"SELECT * FROM class_info where End_Time>='{0}' or End_Time1>='{0}';", DateUtil.Format(DateTime.Now));
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                    {
                        using (NpgsqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ClassInfo classInfo = new ClassInfo();
                                classInfo.Id = Convert.ToInt32(dr["id"]);
                                classInfo.JobNo = Convert.ToString(dr["job_no"]);
                                classInfo.Name = Convert.ToString(dr["name"]);
                                // Every column other than id, job_no and name is copied only when
                                // present, so a missing time leaves its property null rather than
                                // holding a formatted string.
                                if (dr["class_type"] != DBNull.Value)
                                {
                                    classInfo.ClassType = Convert.ToString(dr["class_type"]);
                                }
                                if (dr["Start_Time"] != DBNull.Value)
                                {
                                    classInfo.StartTime = Convert.ToDateTime(dr["Start_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (dr["End_Time"] != DBNull.Value)
                                {
                                    classInfo.EndTime = Convert.ToDateTime(dr["End_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (dr["Update_Time"] != DBNull.Value)
                                {
                                    classInfo.UpdateTime = Convert.ToDateTime(dr["Update_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (dr["Start_Time1"] != DBNull.Value)
                                {
                                    classInfo.StartTime1 = Convert.ToDateTime(dr["Start_Time1"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                if (dr["End_Time1"] != DBNull.Value)
                                {
                                    classInfo.EndTime1 = Convert.ToDateTime(dr["End_Time1"]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                list.Add(classInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("同步排班基本信息失败！", ex);
                }
            }
            return list;
        }

        /// <summary>
        /// 从数据库查询请假基本信息
        /// </summary>
        /// <returns></returns>
        public static List<LeaveInfo> NpgSqlSaveLeaveInfo()
        {
            List<LeaveInfo> list = new List<LeaveInfo>();
            using (NpgsqlConnection con = new NpgsqlConnection(Config.Get("xphx.db.connection.string.postgreSQL")))
            {
                try
                {
                    con.Open();
                    // Only leave whose End_Time is at or after now is returned, so leave that has
                    // already ended is dropped.
                    string sql = string.Format(@"SELECT * FROM leave_info where End_Time>='{0}';", DateUtil.Format(DateTime.Now));
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                    {
                        using (NpgsqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                LeaveInfo leaveInfo = new LeaveInfo();
                                leaveInfo.Id = Convert.ToInt32(dr["id"]);
                                leaveInfo.LeaveType = Convert.ToString(dr["Leave_Type"]);
                                leaveInfo.PersonId = Convert.ToString(dr["Person_Id"]);
                                // Start, end and create times are read without a DBNull check, so
                                // a NULL in any of them throws and ends the read with only the
                                // rows collected so far.
                                leaveInfo.StartTime = Convert.ToDateTime(dr["Start_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                leaveInfo.RecordOrCancel = Convert.ToString(dr["Record_Or_Cancel"]);
                                leaveInfo.EndTime = Convert.ToDateTime(dr["End_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                leaveInfo.CreateTime = Convert.ToDateTime(dr["Create_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                if (dr["Remark"] != DBNull.Value)
                                {
                                    leaveInfo.Remark = Convert.ToString(dr["Remark"]);
                                }
                                list.Add(leaveInfo);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("同步排班基本信息失败！", ex);
                }
            }
            return list;
        }

        /// <summary>
        /// 从数据库查询免单出厂权限基本信息
        /// </summary>
        /// <returns></returns>
        public static List<FreeOutInfo> NpgSqlSaveFreeOutInfo()
        {
            List<FreeOutInfo> list = new List<FreeOutInfo>();
            using (NpgsqlConnection con = new NpgsqlConnection(Config.Get("xphx.db.connection.string.postgreSQL")))
            {
                try
                {
                    con.Open();
                    // Limits rows to applications whose Apply_Time falls in the current calendar
                    // year: for year Y the bounds are 'Y-01-01 00:00:00' and 'Y-12-31 23:59:59'.
                    string sql = string.Format(@"SELECT * FROM free_out_info where Apply_Time>='{0}-01-01 00:00:00' and Apply_Time<='{0}-12-31 23:59:59';", DateTime.Now.Year);
                    using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                    {
                        using (NpgsqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                FreeOutInfo info = new FreeOutInfo();
                                info.Id = Convert.ToInt32(dr["id"]);
                                info.JobNo = Convert.ToString(dr["job_no"]);
                                info.Name = Convert.ToString(dr["Name"]);
                                info.PostCode = Convert.ToString(dr["Post_Code"]);
                                // Apply_Time and Update_Time are converted without a DBNull check,
                                // so a NULL in either throws and is caught below.
                                info.ApplyTime = Convert.ToDateTime(dr["Apply_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                info.UpdateTime = Convert.ToDateTime(dr["Update_Time"]).ToString("yyyy-MM-dd HH:mm:ss");
                                list.Add(info);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("同步免单出厂权限申请失败！", ex);
                }
            }
            // Returns the rows collected so far; the list is empty if the connection or the query
            // failed.
            return list;
        }
    }
}
