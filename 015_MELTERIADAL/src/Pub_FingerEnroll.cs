/*
 * Reads and writes fingerprint enrollment records in SQL Server. Each enrollment has a
 * Pub_FingerEnroll row keyed by UserNo, fingerprint template rows in Pub_FingerData, permission
 * rows in Pub_FingerGrant keyed by EnrollNo, and Pub_FingerAdd rows that record which controllers
 * still have to download the enrollee. Add and Update write the enrollment, replace its
 * fingerprints and grants, and rebuild the controller queue, all inside one transaction on one
 * connection. Reads use Dapper, mostly with a new connection per call. The detail and list reads
 * use multi-mapping to fold the joined fingerprint rows into one entity per user. The paged list
 * then calls GetUnDownCtrlNum for every row to fill in download counts.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Stateless, so it holds no connection between calls. Every method opens its own connection
    /// through Common.GetConnection or DbHelperMSSQL.
    /// </summary>
    public class Pub_FingerEnroll : IPub_FingerEnroll
    {
        public Pub_FingerEnroll() { }

        /// <summary>
        /// 是否已经存在该记录
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public bool Exists(string userNo)
        {
            StringBuilder strSql = new StringBuilder();
            // count(1) returns one number, which DbHelperMSSQL.Exists turns into the bool. The key
            // is UserNo, not EnrollNo.
            strSql.Append("select count(1) from Pub_FingerEnroll");
            strSql.Append(" where UserNo=@UserNo ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserNo", SqlDbType.VarChar,40)			};
            parameters[0].Value = userNo;
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据卡Id获取登记信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public Entity.Pub_FingerEnroll GetModelByCardId(string cardId)
        {
            StringBuilder strSql = new StringBuilder();
            // top 1 has no ORDER BY. If several enrollments share a card, the query does not
            // decide which one comes back.
            strSql.Append("select  top 1 * from Pub_FingerEnroll ");
            strSql.Append(" where CardID=@CardID ");
            SqlParameter[] parameters = {
					new SqlParameter("@CardID", cardId)
            };

            Entity.Pub_FingerEnroll model = new Entity.Pub_FingerEnroll();
            // The select * result has no UserName column, so it is mapped with
            // ConvertRowToEntityWithoutUserInfo. ConvertRowToEntity would fail reading that
            // missing column.
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters); if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntityWithoutUserInfo(ds.Tables[0].Rows[0]);
            }
            else
            {
                // Returns null, not an empty entity, when no enrollment carries the card.
                return null;
            }
        }

        #region  Method

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.Pub_FingerEnroll model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Pub_FingerEnroll(");
            // DownLoadStatus is written as the literal 0, so a new enrollment always starts with
            // status 0 whatever the model holds. RegisterTime and the creator fields come from the
            // model.
            strSql.Append("UserNo,EnrollNo,FingerPsw,RegisterTime,CardID,IsEnrollAdmin,COperID,CDateTime,LMOperID,LMDateTime,DownLoadStatus)");
            strSql.Append(" values (");
            strSql.Append("@UserNo,@EnrollNo,@FingerPsw,@RegisterTime,@CardID,@IsEnrollAdmin,@COperID,@CDateTime,@LMOperID,@LMDateTime,0)");
            int rowsAffected = 0;
            using (var conn = Common.GetConnection())
            {
                var tran = conn.BeginTransaction();
                // Dapper binds each @name to the model property of the same name. Everything that
                // follows depends on this insert reporting at least one row.
                rowsAffected = conn.Execute(strSql.ToString(), model, tran);
                if (rowsAffected > 0)
                {
                    //删除指纹信息
                    conn.Execute(" delete Pub_FingerData where UserNo=@UserNo ", new { UserNo = model.UserNo }, tran);
                    //添加指纹信息
                    if (model.FingerData != null && model.FingerData.Count > 0)
                    {
                        // The earlier delete clears any fingerprints already stored under
                        // model.UserNo, so the list replaces them instead of adding to them.
                        // Dapper runs this insert once per list element and binds each element's
                        // own UserNo, so every element must carry the same UserNo as the model.
                        string insFingerSql = @" insert into Pub_FingerData
                                                              (UserNo,FingerID,OrderNum,FingerData,COperID,CDateTime) 
                                                              values 
                                                              (@UserNo,@FingerID,@OrderNum,@FingerData,@COperID,@CDateTime)";
                        conn.Execute(insFingerSql, model.FingerData, tran);
                    }
                }
                // Grants are written only when the enrollment row was inserted. A zero-row insert
                // still reaches the commit with nothing written.
                if (rowsAffected > 0)
                {
                    // A null Grants list is treated as empty.
                    foreach (var itm in model.Grants ?? Enumerable.Empty<Pub_FingerGrant>())
                    {
                        if (!string.IsNullOrEmpty(itm.GrantStr))
                        {
                            var aryGrantIds = itm.GrantStr.Split(',');
                            // Rewrites the caller's grant objects in place. Every id is wrapped in
                            // single quotes and embedded quotes are doubled, so "3,7" becomes
                            // "'3','7'". This quoted form is what gets stored, and
                            // GetFingerDataList searches for it. A GrantStr that is already quoted
                            // would be wrapped a second time.
                            itm.GrantStr = string.Join(",", aryGrantIds.Select(p => string.Format("'{0}'", p.Replace("'", "''"))));
                        }
                    }
                    //添加派授权限
                    if (model.Grants != null && model.Grants.Count > 0)
                    {
                        string insGrantsSql = @" insert into Pub_FingerGrant
                                              (EnrollNo,ModuleType,AllGrant,GrantStr,GrantID) 
                                              values 
                                              (@EnrollNo,@ModuleType,@AllGrant,@GrantStr,@GrantID)";
                        // Executed once per grant. Each grant's own EnrollNo is bound, not
                        // model.EnrollNo.
                        conn.Execute(insGrantsSql, model.Grants, tran);
                        //添加到待下载控制器
                        foreach (var itm in model.Grants)
                        {
                            // Without further conditions this queues every controller in
                            // pub_fingerCtrl whose number starts with FM. Both time columns are
                            // set to the server time.
                            var insfingerAddSql = "  Insert into Pub_FingerAdd(EnrollNo,ControllerNo,CDateTime,ModifyTime) select @EnrollNo,ControllerNo,getdate(),getdate() from pub_fingerCtrl  where LEFT(ControllerNo,2)='FM'  ";
                            // An all-controllers grant queues every FM controller. Any other grant
                            // narrows the list to controllers that Acss_GrantD links to the
                            // granted ids.
                            if (itm.AllGrant)
                            {
                                conn.Execute(insfingerAddSql, new { EnrollNo = itm.EnrollNo }, tran);
                            }
                            else
                            {
                                //不存在所有权限控制器
                                insfingerAddSql += !string.IsNullOrEmpty(itm.GrantStr) ? " and ControllerNo in( select ControllerNo from Acss_GrantD where GrantID in (" + itm.GrantStr + ") and SUBSTRING(controllerNo,1,1)='F')" : " and ControllerNo in( select ControllerNo from Acss_GrantD where GrantID in (@GrantID) and SUBSTRING(controllerNo,1,1)='F')";
                                // The quoted GrantStr goes straight into the IN list, so "'3','7'"
                                // gives GrantID in ('3','7'). An empty GrantStr falls back to
                                // binding the grant's GrantID property. Passing itm means
                                // @EnrollNo also comes from the grant.
                                conn.Execute(insfingerAddSql, itm, tran);
                            }

                        }
                    }
                }
                // An exception in any earlier step skips this commit, so none of the writes in
                // this method are committed.
                tran.Commit();
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// 设置注册用户新增所有控制器添加
        /// </summary>
        /// <param name="enrollNo"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool SetEnrollAllCtrl(string enrollNo, string where)
        {
            // Adds queue rows with only EnrollNo and ControllerNo. Nothing removes the enrollee's
            // existing queue rows first, so repeated calls add the same pairs again.
            string selFinFerCtrlSql = "  Insert into Pub_FingerAdd(EnrollNo,ControllerNo) select @EnrollNo,ControllerNo from pub_fingerCtrl  ";
            if (!string.IsNullOrEmpty(where))
            {
                // The where text is appended raw after the table name, so it must start with its
                // own " where " keyword. An empty or null value queues every controller in
                // pub_fingerCtrl.
                selFinFerCtrlSql += where;
            }
            using (var conn = Common.GetConnection())
            {
                try
                {
                    // Runs without a transaction. Any exception, including a syntax error caused
                    // by the where text, is swallowed and reported as false.
                    conn.Execute(selFinFerCtrlSql, new { EnrollNo = enrollNo });
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_FingerEnroll model)
        {
            StringBuilder strSql = new StringBuilder();
            // Matches on UserNo. It changes only these columns, so EnrollNo, RegisterTime and the
            // creator fields stay as they were. Unlike Add, DownLoadStatus is taken from the
            // model.
            strSql.Append("update Pub_FingerEnroll set ");
            strSql.Append("FingerPsw=@FingerPsw,");
            strSql.Append("CardID=@CardID,");
            strSql.Append("IsEnrollAdmin=@IsEnrollAdmin,");
            strSql.Append("LMOperID=@LMOperID,");
            strSql.Append("DownLoadStatus=@DownLoadStatus,");
            strSql.Append("LMDateTime=@LMDateTime");
            strSql.Append(" where UserNo=@UserNo ");
            int rowsAffected = 0;
            using (var conn = Common.GetConnection())
            {
                var tran = conn.BeginTransaction();
                // As in Add, all the child rewrites below depend on this update reporting a row.
                rowsAffected = conn.Execute(strSql.ToString(), model, tran);
                if (rowsAffected > 0)
                {
                    //删除指纹信息
                    conn.Execute(" delete Pub_FingerData where UserNo=@UserNo ", new { UserNo = model.UserNo }, tran);
                    //添加指纹信息
                    if (model.FingerData != null && model.FingerData.Count > 0)
                    {
                        // Same replace-all step as Add. Each finger element must carry the model's
                        // UserNo, because that is the value the insert binds.
                        string insFingerSql = @" insert into Pub_FingerData
                                                              (UserNo,FingerID,OrderNum,FingerData,COperID,CDateTime) 
                                                              values 
                                                              (@UserNo,@FingerID,@OrderNum,@FingerData,@COperID,@CDateTime)";
                        conn.Execute(insFingerSql, model.FingerData, tran);
                    }
                }
                // The grant ids are quoted exactly as in Add. Then every existing grant of
                // model.EnrollNo is deleted, even when the new list is empty.
                if (rowsAffected > 0)
                {
                    foreach (var itm in model.Grants ?? Enumerable.Empty<Pub_FingerGrant>())
                    {
                        if (!string.IsNullOrEmpty(itm.GrantStr))
                        {
                            var aryGrantIds = itm.GrantStr.Split(',');
                            itm.GrantStr = string.Join(",", aryGrantIds.Select(p => string.Format("'{0}'", p.Replace("'", "''"))));
                        }
                    }
                    //删除已授予权限
                    conn.Execute(" delete Pub_FingerGrant where EnrollNo=@EnrollNo ", new { EnrollNo = model.EnrollNo }, tran);
                    //添加派授权限
                    if (model.Grants != null && model.Grants.Count > 0)
                    {
                        // Each grant is inserted with its own EnrollNo. Afterwards only the rows
                        // under model.EnrollNo were cleared, so the two values are expected to
                        // match.
                        string insGrantsSql = @" insert into Pub_FingerGrant
                                              (EnrollNo,ModuleType,AllGrant,GrantStr,GrantID) 
                                              values 
                                              (@EnrollNo,@ModuleType,@AllGrant,@GrantStr,@GrantID)";
                        conn.Execute(insGrantsSql, model.Grants, tran);
                        // The queue is cleared only when there are new grants. With an empty
                        // Grants list the old grants are gone, but the enrollee's queue rows
                        // remain.
                        conn.Execute("  delete from Pub_FingerAdd where EnrollNo=@EnrollNo ", new { EnrollNo = model.EnrollNo }, tran);
                        foreach (var itm in model.Grants)
                        {
                            // Unlike Add, this insert leaves CDateTime unset and only stamps
                            // ModifyTime. DownStatus is not set here, so the new rows take the
                            // table's default.
                            var insfingerAddSql = "Insert into Pub_FingerAdd(EnrollNo,ControllerNo,ModifyTime) select @EnrollNo ,ControllerNo,getdate() from pub_fingerCtrl  where LEFT(ControllerNo,2)='FM' ";
                            if (itm.AllGrant)
                            {
                                conn.Execute(insfingerAddSql, new { EnrollNo = itm.EnrollNo }, tran);
                            }
                            else
                            {
                                //不存在所有权限控制器
                                insfingerAddSql += !string.IsNullOrEmpty(itm.GrantStr) ? " and  ControllerNo in( select ControllerNo from Acss_GrantD where GrantID in (" + itm.GrantStr + ") and SUBSTRING(controllerNo,1,1)='F')" : " and  ControllerNo in( select ControllerNo from Acss_GrantD where GrantID in (@GrantID) and SUBSTRING(controllerNo,1,1)='F')";
                                // Same narrowing as in Add. An all-controllers grant queues every
                                // FM controller, and any other grant queues only the controllers
                                // linked to its quoted ids or, if GrantStr is empty, to its
                                // GrantID.
                                conn.Execute(insfingerAddSql, itm, tran);
                            }

                        }
                    }
                }
                // The commit is reached only if every statement above succeeded.
                tran.Commit();
            }
            return rowsAffected > 0;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool Delete(List<string> ids)
        {
            // Returns true when at least one enrollment row was deleted.
            int rowsAffected = 0;
            using (var conn = Common.GetConnection())
            {
                var childUserNos = new { UserNos = ids };
                // Reads the enrollments before deleting them, because grants are keyed by EnrollNo
                // and the caller supplies only UserNos. Dapper expands the list into an IN list.
                // An empty list matches nothing, and the method then returns false.
                var delRows = conn.Query<Entity.Pub_FingerEnroll>("select * from Pub_FingerEnroll where UserNo in @UserNos", childUserNos).ToList();
                // Only UserNos that really exist go forward, so unknown ids in the input are
                // simply skipped.
                var parentUserNos = new { UserNos = delRows.Select(l => l.UserNo).ToList() };
                // The read above happens outside the transaction, which covers only the deletes.
                var tran = conn.BeginTransaction();
                rowsAffected = conn.Execute(" delete from Pub_FingerEnroll where UserNo in @UserNos ", parentUserNos, tran);
                if (rowsAffected > 0)
                {
                    // Fingerprints and grants are removed only when the parent delete hit rows.
                    // Queue rows in Pub_FingerAdd are not touched here.
                    conn.Execute(" delete Pub_FingerData where UserNo in @UserNos ", parentUserNos, tran);
                    conn.Execute(" delete Pub_FingerGrant where EnrollNo in @EnrollNos ", new { EnrollNos = delRows.Select(l => l.EnrollNo).ToList() }, tran);
                }
                tran.Commit();
            }
            return rowsAffected > 0 ? true : false;
        }

        /// <summary>
        /// 删除掌静脉指纹数据
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="fingerId"></param>
        /// <returns></returns>
        public bool DeleteData(string userNo, int fingerId)
        {
            using (var conn = Common.GetConnection())
            {
                var param = new { UserNo = userNo, FingerID = fingerId };
                // Removes a single finger for one user, without a transaction. It returns false
                // when that finger does not exist.
                int rowsAffected = conn.Execute(" delete Pub_FingerData where UserNo = @UserNo and FingerID=@FingerID ", param);
                return rowsAffected > 0;
            }
        }

        /// <summary>
        /// 更新控制器下载记录
        /// </summary>
        /// <param name="enrollNo"></param>
        /// <param name="controllerNo"></param>
        /// <param name="downLoadStatus"></param>
        public void UpdateDownLoadStatus(string enrollNo, string controllerNo, int downLoadStatus)
        {
            using (var conn = Common.GetConnection())
            {
                var parameters = new { EnrollNo = enrollNo, ControllerNo = controllerNo, DownLoadStatus = downLoadStatus };
                // Sets DownStatus on one enrollee and controller pair. GetUnDownCtrlNum and
                // GetUnDownloadControllerList count a pair as pending while DownStatus is 0. A
                // pair that is not queued is left unchanged, with no error.
                var result = conn.Execute("update Pub_FingerAdd set DownStatus=@DownLoadStatus where EnrollNo= @EnrollNo and ControllerNo=@ControllerNo ", parameters);
            }
        }

        /// <summary>
        /// 获取登记明细记录
        /// </summary>
        /// <returns></returns>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public Entity.Pub_FingerEnroll GetPreModel(string userNo)
        {
            // Starts from Pub_HR_User and uses left joins. A user with no enrollment still gives
            // one row with null enrollment columns, and a user with several fingers gives one row
            // per finger. The second CDateTime belongs to the fingerprint part.
            string sql = " select\r\n\t                             u.UserNo\r\n                                ,u.FstName as UserName \r\n\t                            ,fe.EnrollNo\r\n\t                            ,fe.FingerPsw\r\n\t                            ,fe.CardID\r\n                                ,fe.IsEnrollAdmin\r\n\t                            ,fe.RegisterTime\r\n\t                            ,fe.CDateTime\r\n\t                            ,fe.LMDateTime\r\n                                ,fd.FingerID\r\n                                ,fd.OrderNum\r\n                                ,fd.FingerData\r\n                                ,fd.COperID\r\n                                ,fd.CDateTime \r\n                            from Pub_HR_User u\r\n                            left join  Pub_FingerEnroll fe\r\n                            on u.UserNo=fe.UserNo\r\n                            left join [dbo].[Pub_FingerData] fd\r\n                            on fe.UserNo=fd.UserNo\r\n                            where u.UserNo=@UserNo";
            Entity.Pub_FingerEnroll pub_enroll = null;
            using (var conn = Common.GetConnection())
            {
                // Keyed by UserNo. Every row's fingerprint is appended to the first enrollment
                // object seen for that user.
                var lookup = new Dictionary<string, Entity.Pub_FingerEnroll>();
                // Columns from FingerID onward go to Pub_FingerData, and the earlier ones go to
                // the enrollment.
                var splitOn = "UserNo,FingerID";
                var childs = new { UserNo = userNo };
                var pub_enrolls = conn.Query<Entity.Pub_FingerEnroll, Pub_FingerData, Entity.Pub_FingerEnroll>(sql, (f, fd) =>
                {
                    Entity.Pub_FingerEnroll t_pub_enroll = null;
                    if (!lookup.TryGetValue(f.UserNo, out t_pub_enroll))
                        lookup.Add(f.UserNo, t_pub_enroll = f);
                    if (t_pub_enroll.FingerData == null)
                    {
                        t_pub_enroll.FingerData = new List<Entity.Pub_FingerData>();
                    }
                    // A user without fingerprint rows still gets an empty, non-null FingerData
                    // list.
                    if (fd != null)
                    {
                        t_pub_enroll.FingerData.Add(fd);
                    }
                    // Returns the per-row object, not the lookup entry. It still works because
                    // every row has the same UserNo, and the first row's object is the one stored
                    // in lookup. With three finger rows, FirstOrDefault gets that first object
                    // holding all three fingers.
                    return f;
                }, childs, splitOn: splitOn);
                pub_enroll = pub_enrolls.FirstOrDefault();
                // Null only when the user does not exist. An existing user who is not enrolled
                // comes back with a null EnrollNo.
                if (pub_enroll == null)
                    return null;

                var childEnrollNos = new { EnrollNo = pub_enroll.EnrollNo };
                // With a null EnrollNo, the equality test matches no rows, so Grants becomes an
                // empty list.
                var pub_grants = conn.Query<Pub_FingerGrant>("select * from Pub_FingerGrant where EnrollNo=@EnrollNo", childEnrollNos);
                pub_enroll.Grants = pub_grants.ToList();
            }
            return pub_enroll;
        }

        /// <summary>
        /// 获取登记明细记录
        /// </summary>
        /// <returns></returns>
        public List<Entity.Pub_FingerEnroll> GetList()
        {
            // The inner join limits the result to enrolled users, unlike GetPreModel. There is no
            // ORDER BY, so the list order is not fixed.
            string sql = " select\r\n\t                                 u.UserNo\r\n                                    ,u.FstName as UserName \r\n\t                                ,fe.EnrollNo\r\n\t                                ,fe.FingerPsw\r\n\t                                ,fe.CardID\r\n                                    ,fe.IsEnrollAdmin\r\n\t                                ,fe.RegisterTime\r\n\t                                ,fe.CDateTime\r\n\t                                ,fe.LMDateTime\r\n\t                                ,fe.DownLoadStatus\r\n                                    ,fd.FingerID\r\n                                    ,fd.OrderNum\r\n                                    ,fd.FingerData\r\n                                    ,fd.COperID\r\n                                    ,fd.CDateTime \r\n                                from Pub_HR_User u\r\n                                inner join  Pub_FingerEnroll fe\r\n                                on u.UserNo=fe.UserNo\r\n                                left join [dbo].[Pub_FingerData] fd\r\n                                on fe.UserNo=fd.UserNo ";
            List<Entity.Pub_FingerEnroll> pub_enrolls = new List<Entity.Pub_FingerEnroll>();
            using (var conn = Common.GetConnection())
            {
                var lookup = new Dictionary<string, Entity.Pub_FingerEnroll>();
                var splitOn = "UserNo,FingerID";
                var pub_enrollitms = conn.Query<Entity.Pub_FingerEnroll, Pub_FingerData, Entity.Pub_FingerEnroll>(sql, (f, fd) =>
                {
                    Entity.Pub_FingerEnroll t_pub_enroll = null;
                    if (!lookup.TryGetValue(f.UserNo, out t_pub_enroll))
                        lookup.Add(f.UserNo, t_pub_enroll = f);
                    if (t_pub_enroll.FingerData == null)
                    {
                        t_pub_enroll.FingerData = new List<Entity.Pub_FingerData>();
                    }
                    if (fd != null)
                    {
                        t_pub_enroll.FingerData.Add(fd);
                    }
                    // Every row of the same user returns the same shared instance. Distinct then
                    // collapses those repeats into one entry per user.
                    return t_pub_enroll;
                }, splitOn: splitOn);
                pub_enrolls = pub_enrollitms.Distinct().ToList();
            }
            return pub_enrolls;
        }

        public List<string> GetAcssCardsByUserNo(string userNo)
        {
            // Collects every CardID reachable from the user's cards in Pub_CardInfo. The result is
            // empty when there are none.
            string sqlCommand = @"select CardID from [dbo].[Pub_CardInfo] pc
                            inner join [dbo].[Acss_CardInfo] ac
                            on pc.CardNo=ac.CardNo
                            where pc.UserNo=@UserNo";
            using (var conn = Common.GetConnection())
            {
                var param = new { UserNo = userNo };
                var cardIds = conn.Query<string>(sqlCommand, param);
                return cardIds.ToList();
            }
        }


        public List<string> GetUnDownloadControllerList(List<string> ctrlNos, bool existsAllGrants)
        {
            string sqlCommand = "";
            // When true, every requested controller that exists in Pub_FingerCtrl is returned,
            // whatever its queue state. When false, only controllers with at least one pending row
            // (DownStatus 0) for any enrollee are returned, each once.
            if (existsAllGrants)
            {
                sqlCommand = " select ControllerNo from Pub_FingerCtrl where ControllerNo in @controllerNos ";
            }
            else
            {
                sqlCommand = " select distinct ControllerNo from Pub_FingerAdd where DownStatus=0  and  ControllerNo in @controllerNos ";
            }

            using (var conn = Common.GetConnection())
            {
                // Dapper expands the list into an IN list. An empty list matches no rows.
                var param = new { controllerNos = ctrlNos };
                var cardIds = conn.Query<string>(sqlCommand, param);
                return cardIds.ToList();
            }
        }

        /// <summary>
        /// 获取注册人卡（只获取第一个）
        /// </summary>
        /// <param name="enrollNo"></param>
        /// <returns></returns>
        public string GetCardId(string enrollNo)
        {
            // The inner join drops enrollments whose user no longer exists in Pub_HR_User.
            // FirstOrDefault gives null when nothing matches.
            string sqlCommand = @"select fe.CardID from [dbo].[Pub_FingerEnroll] fe
                          inner join Pub_HR_User u
                          on fe.UserNo=u.UserNo
                          where fe.EnrollNo=@EnrollNo";
            using (var conn = Common.GetConnection())
            {
                var param = new { EnrollNo = enrollNo };
                var cardIds = conn.Query<string>(sqlCommand, param);
                return cardIds.FirstOrDefault();
            }
        }

        public List<Pub_FingerData> GetFingerDataList(List<string> controllerNos, string moduleType)
        {
            // FingerCtrl keeps only the requested controllers of the given module type.
            // AllGrantData keeps the enrollments that hold an all-controllers grant for that
            // module. The final select returns the fingerprint rows of every user who reaches at
            // least one of those controllers.
            string sqlCommand = @"with FingerCtrl as(
	                            select * from [dbo].[Pub_FingerCtrl] where ModuleType=@ModuleType and ControllerNo in @controllerNos
                            ),AllGrantData as(
	                            select fe.*
	                            from [dbo].[Pub_FingerEnroll] fe
	                            inner join [dbo].[Pub_FingerGrant] fg
	                            on fe.EnrollNo=fg.[EnrollNo]
	                            where fg.AllGrant=1 and fg.ModuleType=@ModuleType
                            )
                            select * from [dbo].[Pub_FingerData] where UserNo in(";
            // moduleType arrives as a string and is compared with the enum's integer value written
            // as digits. Only that value takes the door and permission path below. Every other
            // module type uses Pub_FingerGrantD.
            if (moduleType == ((int)MELTERIA.Entity.ModuleType.AM).ToString("D"))
            {
                // CHARINDEX looks for the permission id wrapped in quotes inside the stored
                // GrantStr, which is the format Add and Update write. With GrantStr "'3','15'", id
                // 15 finds "'15'", but id 5 looks for "'5'" and is not matched inside "'15'".
                sqlCommand += @"(select 
		                            fe.UserNo
	                            from FingerCtrl fc
	                            inner join [dbo].[Acss_DoorSet] ds
	                            on fc.ControllerNo=ds.ControllerNo 
	                            inner join [dbo].[Acss_GrantD] gd
	                            on ds.ControllerNo=gd.ControllerNo and ds.DoorNo=gd.DoorNo
	                            inner join [dbo].[Acss_GrantM] gm
	                            on gd.GrantID=gm.AutoID
	                            inner join [dbo].[Pub_FingerGrant] fg
	                            on CHARINDEX(''''+CAST(gm.AutoID as nvarchar)+'''',fg.GrantStr)>0
	                            inner join [dbo].[Pub_FingerEnroll] fe
	                            on fg.EnrollNo=fe.EnrollNo
	                            where isnull(fg.AllGrant,0)=0 and fg.ModuleType=@ModuleType ";
            }
            else
            {
                // Matches a specific grant to controllers through Pub_FingerGrantD on the grant's
                // GrantId. GrantStr is not read on this path.
                sqlCommand += @"(select 
		                            fe.UserNo
	                            from Pub_FingerEnroll fe
	                            inner join Pub_FingerGrant fg
	                            on fg.EnrollNo=fe.EnrollNo
	                            inner join Pub_FingerGrantD gd
	                            on gd.GrantID=fg.GrantId
	                            inner join FingerCtrl fc
	                            on fc.ControllerNo=gd.ControllerNo
	                            where isnull(fg.AllGrant,0)=0 and fg.ModuleType=@ModuleType ";
            }
            // Closes the first subquery and adds the all-grant users, who are paired with every
            // selected controller. Repeated UserNos from union all do not repeat fingerprints,
            // because the outer query only tests membership with IN.
            sqlCommand += @"union all
	                            select 
		                            fe.UserNo
	                            from FingerCtrl fc,AllGrantData fe)
                            )";

            using (var conn = Common.GetConnection())
            {
                var param = new { controllerNos = controllerNos, ModuleType = moduleType };
                var rows = conn.Query<Pub_FingerData>(sqlCommand, param);
                return rows.ToList();
            }
        }

        public List<Entity.Pub_FingerEnroll> GetListWithAllGrant(string moduleType)
        {
            // One row per matching grant. An enrollment with two all-controllers grants for the
            // same module would appear twice.
            string sqlCommand = @" select 
	                            fe.*
                            from [dbo].[Pub_FingerEnroll] fe
                            inner join [dbo].[Pub_FingerGrant] fg
                            on fe.EnrollNo=fg.[EnrollNo]
                            where fg.AllGrant=1 and fg.ModuleType=@ModuleType ";
            using (var conn = Common.GetConnection())
            {
                var param = new { ModuleType = moduleType };
                var rows = conn.Query<Entity.Pub_FingerEnroll>(sqlCommand, param);
                return rows.ToList();
            }
        }

        /// <summary>
        /// 获取登记人最新注册码
        /// </summary>
        /// <returns></returns>
        public string GetMaxEnrollNo()
        {
            //取出表中最大行
            string maxID = "select max(EnrollNo) FROM Pub_FingerEnroll ";
            // On an empty table max returns NULL. Both a null result and DBNull, whose ToString is
            // empty, end up as an empty string.
            object v = DbHelperMSSQL.GetSingle(maxID);
            if (v == null)
                return string.Empty;
            else
                return v.ToString();

        }

        public List<Entity.Pub_FingerEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // OrderBy is placed inside OVER(), so it must be a complete "order by ..." clause.
            // Where follows the keyword where, so it must be a non-empty condition. The left join
            // also lists users who have no enrollment. CollectStatus is the number of fingerprints
            // stored for the user.
            string _sqlTxt = string.Format(@"select *,ROW_NUMBER() OVER({0}) AS RowNumber from (SELECT 
			                        u.[UserNo]
			                        ,u.FstName as UserName
                                    ,f.IsEnrollAdmin
			                        ,f.[RegisterTime]
			                        ,f.[EnrollNo]
			                        ,f.[FingerPsw]
			                        ,f.[CardID]
			                        ,f.[COperID]
			                        ,f.[CDateTime]
			                        ,f.[LMOperID]
			                        ,f.[LMDateTime]
			                        ,f.[DownLoadStatus]
			                        ,f.[UnDownCtrlNum]
                                    ,(select count(0) from [dbo].[Pub_FingerData] pd where u.UserNo=pd.UserNo) as CollectStatus
		                        FROM Pub_HR_User u
		                        left join [dbo].[Pub_FingerEnroll] f
		                        on u.UserNo=f.UserNo
                                where {1}) dd ", OrderBy, Where);

            // The page and the count both wrap the same inner text. The count therefore ignores
            // paging and gives the total number of matches.
            string sql = @" select * from(" + _sqlTxt + ") as FUData  WHERE RowNumber BETWEEN @BeginNum and @EndNum ";
            string sqlCount = @"select count(*) from(" + _sqlTxt + ") as FUData";
            // PageIndex counts from 1. With PageSize 20 and PageIndex 3 the range is 41 to 60,
            // while PageIndex 0 gives -19 to 0, which returns nothing.
            int _beginNum = (PageIndex - 1) * PageSize + 1;
            int _endNum = PageIndex * PageSize;
            List<Entity.Pub_FingerEnroll> pub_enrolls = new List<Entity.Pub_FingerEnroll>();
            using (var conn = Common.GetConnection())
            {
                var param = new { BeginNum = _beginNum, EndNum = _endNum };
                var rows = conn.Query<Entity.Pub_FingerEnroll>(sql, param);
                pub_enrolls = rows.ToList();

                RecordCount = conn.ExecuteScalar<int>(sqlCount);

                foreach (var itm in pub_enrolls)
                {
                    // Each row costs one more query on a new connection. The stored DownLoadStatus
                    // is replaced: 1 while any FM controller is still pending, otherwise 0.
                    itm.UnDownCtrlNum = GetUnDownCtrlNum(itm.EnrollNo);
                    itm.DownLoadStatus = (itm.UnDownCtrlNum) > 0 ? 1 : 0;
                }
            }

            return pub_enrolls;
        }

        /// <summary>
        /// 获取未下载控制器
        /// </summary>
        /// <param name="enrollNo"></param>
        /// <returns></returns>
        public int GetUnDownCtrlNum(string enrollNo)
        {
            // Counts only pending rows (DownStatus 0) on controllers whose number starts with FM.
            // Rows added through SetEnrollAllCtrl for other controllers are not counted.
            string _sqlText = "select COUNT(*) from Pub_FingerAdd where  DownStatus=0 and EnrollNo=@EnrollNo  and   SUBSTRING(controllerNo,1,2)='FM'  ";
            using (var conn = Common.GetConnection())
            {
                object v = conn.ExecuteScalar<object>(_sqlText, new { EnrollNo = enrollNo });
                // COUNT always returns a number. The guard only turns a null or DBNull result into
                // 0.
                return (null == v || v == DBNull.Value) ? 0 : Convert.ToInt32(v);
            }
        }

        /// <summary>
        /// 注册人是否已下载
        /// </summary>
        /// <param name="enrollNo"></param>
        /// <returns></returns>
        public int GetUploadStatus(string enrollNo)
        {
            //定义sql 语句
            string strSql = "select DownLoadStatus FROM Pub_FingerEnroll where EnrollNo = @EnrollNo";
            //执行sql语句
            using (var conn = Common.GetConnection())
            {
                // Returns the stored DownLoadStatus, not the value GetListByPage works out. An
                // unknown enrollee or a NULL column gives 0.
                object v = conn.ExecuteScalar<object>(strSql, new { EnrollNo = enrollNo });
                if (v == null || v == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt32(v);
            }

        }


        #endregion  Method
        /// <summary>
        /// 数据表行转列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<Entity.Pub_FingerEnroll> ConvertDtToList(DataTable dt)
        {
            // Each row goes through ConvertRowToEntity, so the table must have a UserName column
            // as well as every enrollment column.
            List<DataRow> drs = dt.AsEnumerable().ToList();
            List<Entity.Pub_FingerEnroll> listIcs = new List<Entity.Pub_FingerEnroll>();
            foreach (DataRow dr in drs)
            {
                var model = ConvertRowToEntity(dr);
                listIcs.Add(model);
            }
            return listIcs;
        }

        /// <summary>
        /// 数据表行转实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Entity.Pub_FingerEnroll ConvertRowToEntityWithoutUserInfo(DataRow row)
        {
            // Field<bool> and Field<int> fail on DBNull, so IsEnrollAdmin and DownLoadStatus must
            // not be NULL. The two operator columns are read as short? and therefore must be
            // smallint. FingerData, Grants and UserName are left unset.
            Entity.Pub_FingerEnroll enrollInfo = new Entity.Pub_FingerEnroll
            {
                UserNo = row.Field<string>("UserNo"),
                RegisterTime = row.Field<DateTime?>("RegisterTime"),
                CardID = row.Field<string>("CardID"),
                EnrollNo = row.Field<string>("EnrollNo"),
                IsEnrollAdmin=row.Field<bool>("IsEnrollAdmin"),
                FingerPsw = row.Field<string>("FingerPsw"),
                COperID = row.Field<short?>("COperID") ?? null,
                LMOperID = row.Field<short?>("LMOperID") ?? null,
                CDateTime = row.Field<DateTime?>("CDateTime"),
                LMDateTime = row.Field<DateTime?>("LMDateTime"),
                DownLoadStatus = row.Field<int>("DownLoadStatus"),

            }; ;
            return enrollInfo;
        }

        /// <summary>
        /// 数据表行转实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Entity.Pub_FingerEnroll ConvertRowToEntity(DataRow row)
        {
            // Same mapping, plus the UserName alias that the user-joined queries produce.
            var enrollInfo = ConvertRowToEntityWithoutUserInfo(row);
            enrollInfo.UserName = row.Field<string>("UserName");
            return enrollInfo;
        }
    }
}
