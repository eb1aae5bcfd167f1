/*
 * Reads and writes controller rows in Pub_FingerCtrl and the rows tied to them: door settings in
 * Acss_DoorSet when ModuleType is "171", pending download entries in Pub_FingerAdd, and the grant,
 * time-group and enrollment data that is joined in to build device downloads. Add, Update and
 * Delete change several tables, so each runs every statement on one Dapper connection inside a
 * single transaction. Most lookups instead go through DbHelperMSSQL and map DataRows by hand
 * through ConvertRowToEntity. Add fills Pub_FingerAdd with every all-grant enrollment for the new
 * controller, and GetEnrollNoByCtrl and GetListWithFingerEnroll later read the entries still at
 * DownStatus 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELTERIA.Interface;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using Dapper;
using System.Data.SqlTypes;

namespace MELTERIA.DAL
{
    /// <summary>
    /// Holds no fields, so every method opens its own connection or helper call and instances carry
    /// no state between calls.
    /// </summary>
    public class Pub_FingerCtrl : IPub_FingerCtrl
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MELTERIA.Entity.Pub_FingerCtrl model)
        {
            // Dapper binds each @name to the model property of the same name. ControllerNo comes
            // from the caller and is not generated here, so the caller must supply a unique value.
            string sql = @" insert into Pub_FingerCtrl(
                 ControllerNo
                ,FullName
                ,Address
                ,PortNo
                ,Location
                ,MagnetSet
                ,MachineSN
                ,FingerCtrlType
                ,MachineNo
                ,MagnetDelay
                ,IsTamper
                ,IOFlag
                ,IsBind
                ,Remark
                ,COperID
                ,CDateTime
                ,LMOperID
                ,LMDateTime
                ,ModuleType)
              values (
             @ControllerNo,@FullName,@Address,@PortNo,@Location,@MagnetSet,@MachineSN,@FingerCtrlType,@MachineNo,@MagnetDelay,@IsTamper,@IOFlag,@IsBind,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ModuleType)";
            // A null value means no door row is written, which is the case for every module type
            // except "171".
            string sqlhan = null;

            // For "171" a matching Acss_DoorSet row is inserted from model.DoorSet, so DoorSet
            // must be set and expose every property the door insert names.
            if (model.ModuleType == "171")
            {
                sqlhan = @"INSERT INTO [Acss_DoorSet](
	                            [ControllerNo],[DoorNo],[DoorName],[Location],[AreaNo],[CtrlGroupID],[MultiCount],AntiFollow,[DoorType],[IOFlag],[OpenMode],[OpenDelay],[COperID],[CDateTime],LMOperID,LMDateTime,Remark,[HasMagnet],[MagnetTime],BindCtrlType
	                            )VALUES(
	                            @ControllerNo,@DoorNo,@DoorName,@Location,@AreaNo,@CtrlGroupID,@MultiCount,@AntiFollow,@DoorType,@IOFlag,@OpenMode,@OpenDelay,@COperID,@CDateTime,@LMOperID,@LMDateTime,@Remark,@HasMagnet,@MagnetTime,@BindCtrlType
	                            )";
            }

            using (IDbConnection conn = Common.GetConnection())
            {
                // All three statements share this transaction. If any Execute throws, Commit is
                // never reached and the exception propagates to the caller.
                IDbTransaction _tran = conn.BeginTransaction();
                int effect = conn.Execute(sql, model, _tran);
                // The door row is inserted only when the controller insert affected a row, so a
                // door is never added for a controller that failed to insert.
                if (effect > 0 && sqlhan != null)
                {
                    // effect is overwritten here, so for "171" the return value reports the door
                    // insert rather than the controller insert.
                    effect = conn.Execute(sqlhan, model.DoorSet, _tran);
                }

                //新增的控制器下载全部人员权限
                string strHis = string.Format(@"  delete from Pub_FingerAdd where ControllerNo=@ControllerNo;
                                                        Insert into Pub_FingerAdd(EnrollNo,ControllerNo,CDateTime) select EnrollNo,@ControllerNo,GETDATE() from  Pub_FingerGrant where AllGrant=1  ");
                // This runs whatever effect is. Deleting first keeps the step repeatable when a
                // ControllerNo is added again. For example, three Pub_FingerGrant rows with
                // AllGrant=1 give the new controller three Pub_FingerAdd rows, which later count
                // as pending.
                conn.Execute(strHis, new { ControllerNo = model.ControllerNo }, _tran);
                _tran.Commit();

                // True when the last counted statement affected at least one row. That is the
                // controller insert for most types and the door insert for "171".
                return effect > 0;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_FingerCtrl model)
        {
            // ControllerNo is only the key and is never changed. ModuleType, COperID and CDateTime
            // are not in the SET list, so the record keeps its creation data and its module type.
            string sql = @"update Pub_FingerCtrl 
                                set 
                            FullName=@FullName,
                            Address=@Address,
                            PortNo=@PortNo,
                            Location=@Location,
                            MagnetSet=@MagnetSet,
                            MachineNo=@MachineNo,
                            MachineSN=@MachineSN,
                            FingerCtrlType=@FingerCtrlType,
                            MagnetDelay=@MagnetDelay,
                            IsTamper=@IsTamper,
                            IOFlag=@IOFlag,
                            IsBind=@IsBind,
                            Remark=@Remark,
                            LMOperID=@LMOperID,
                            LMDateTime=@LMDateTime
                            where ControllerNo=@ControllerNo ";

            string sqlhan = null;
            if (model.ModuleType == "171")
            {
                // Only IOFlag and the edit audit fields are copied, and they go to every door row
                // of this controller. The values come from model.DoorSet, not from the controller
                // model.
                sqlhan = @"update Acss_DoorSet 
                                set IOFlag=@IOFlag
                                    ,LMDateTime=@LMDateTime
                                    ,LMOperID=@LMOperID
                                where ControllerNo=@ControllerNo";
            }

            using (IDbConnection conn = Common.GetConnection())
            {
                IDbTransaction _tran = conn.BeginTransaction();
                int effect = conn.Execute(sql, model, _tran);
                // The door update runs only when the controller row exists. With no matching
                // ControllerNo, nothing changes and the method returns false.
                if (effect > 0 && sqlhan != null)
                {
                    effect = conn.Execute(sqlhan, model.DoorSet, _tran);
                }
                _tran.Commit();
                // For "171" this reports the door update, so it is false when the controller has
                // no Acss_DoorSet rows even though the controller row was updated.
                return effect > 0;
            }
        }

        /// <summary>
        /// 验证指纹机ipaddress是否存在
        /// </summary>
        public bool IsExistsIP(string ipAddress, string moduleType, string controllerNo = null)
        {
            int result = 0;
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            sqlParams.Add(new SqlParameter("Address", ipAddress));
            sqlParams.Add(new SqlParameter("ModuleType", moduleType));
            string sql;
            // With no controllerNo the check covers every controller of the module type, which
            // suits a new record.
            if (string.IsNullOrEmpty(controllerNo))
            {
                sql = "select count(0) from Pub_FingerCtrl where Address=@Address and ModuleType=@ModuleType ";
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, sqlParams.ToArray()));
            }
            else
            {
                // Leaving out the controller's own row lets an edit keep its current address
                // without counting as a duplicate of itself.
                sql = "select count(0) from Pub_FingerCtrl where Address=@Address and ControllerNo !=@ControllerNo and ModuleType=@ModuleType ";
                sqlParams.Add(new SqlParameter("ControllerNo", controllerNo));
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, sqlParams.ToArray()));
            }
            // Addresses are compared only within the same ModuleType, so the same address under
            // another module type is not reported.
            return result > 0;
        }

        /// <summary>
        /// 验证指纹机SN是否存在
        /// </summary>
        public bool IsExistsSN(string sn, string moduleType, string controllerNo = null)
        {
            int result = 0;
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            sqlParams.Add(new SqlParameter("MachineSN", sn));
            sqlParams.Add(new SqlParameter("ModuleType", moduleType));
            string sql;
            // The same two-way check as IsExistsIP, applied to the serial number, with the same
            // module-type scope.
            if (string.IsNullOrEmpty(controllerNo))
            {
                sql = "select count(0) from Pub_FingerCtrl where MachineSN=@MachineSN and ModuleType=@ModuleType ";
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, sqlParams.ToArray()));
            }
            else
            {
                // Leaving out the edited controller means it does not clash with its own existing
                // serial number.
                sql = "select count(0) from Pub_FingerCtrl where MachineSN=@MachineSN and ControllerNo !=@ControllerNo and ModuleType=@ModuleType ";
                sqlParams.Add(new SqlParameter("ControllerNo", controllerNo));
                result = Convert.ToInt32(DbHelperMSSQL.GetSingle(sql, sqlParams.ToArray()));
            }
            return result > 0;
        }

        public bool UpdateLDFingerDateTime(string controllerNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pub_FingerCtrl set ");
            strSql.Append("LDFingerDateTime=@LDFingerDateTime");
            strSql.Append(" where ControllerNo=@ControllerNo ");

            // The timestamp is the application's local clock (DateTime.Now), not the database
            // server's time.
            SqlParameter[] parameters = {
					new SqlParameter("@LDFingerDateTime", DateTime.Now), 
					new SqlParameter("@ControllerNo", controllerNo)};
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            // False when no controller with this number exists.
            if (rows > 0)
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
        public bool Delete(string ControllerNo)
        {
            string sql = "delete from Pub_FingerCtrl where ControllerNo=@ControllerNo ";
            string sqlHan = "delete from Acss_DoorSet where ControllerNo=@ControllerNo ";
            string sqlFinger = "delete from Pub_FingerAdd  where ControllerNo=@ControllerNo ";

            using (IDbConnection conn = Common.GetConnection())
            {
                var model = new { ControllerNo = ControllerNo };
                IDbTransaction _tran = conn.BeginTransaction();

                 // Removes the controller, its door rows and its pending download entries
                 // together. The order does not matter because all three run in one transaction.
                 conn.Execute(sql, model, _tran);
                 conn.Execute(sqlHan, model, _tran);
                 conn.Execute(sqlFinger, model, _tran);
                _tran.Commit();

            }
            // Returns true whenever no exception is thrown, even if no rows matched the given
            // number.
            return true;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_FingerCtrl GetModel(string ControllerNo)
        {
            // top 1 guarantees at most one row, so SingleOrDefault gives either the record or null
            // and never throws for duplicates.
            string sql = "select top 1 * from Pub_FingerCtrl where ControllerNo=@ControllerNo ";
            using (IDbConnection conn = Common.GetConnection())
            {
                var model = conn.Query<MELTERIA.Entity.Pub_FingerCtrl>(sql, new { ControllerNo = ControllerNo }).SingleOrDefault();
                return model;
            }
        }

        /// <summary>
        /// 根据grantID得到控制器集合
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerCtrl> GetByGrantID(int grantID)
        {
            // Returns one row per grant detail line, so a controller that appears twice under the
            // grant yields two entries. A detail line with no matching time group gets a fixed
            // default label through isnull.
            string sql = @"select 
                                c.*,d.AutoID as GrantDID,d.GrantID,m.GrantName,d.TimeGroupID,isnull(g.GroupName,'全时段') as TimeGroupName
                            from Pub_FingerGrantM m
                            inner join Pub_FingerGrantD d
                            on m.AutoID=d.GrantID
                            inner join Pub_FingerCtrl c
                            on d.ControllerNo=c.ControllerNo
                            left join Pub_GroupTimeSect g
                            on g.AutoID=d.TimeGroupID where m.AutoID=@GrantID ";
            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", grantID)
			    };
            DataSet ds = DbHelperMSSQL.Query(sql, parameters);
            List<MELTERIA.Entity.Pub_FingerCtrl> list = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            // When the query returns no data the method returns an empty list, never null.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Uses the grant-aware converter because the extra joined columns are not read
                    // by ConvertRowToEntity.
                    list = ConvertDtToListForGrant(ds.Tables[0]);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据权限获取控制器集合
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerCtrlGrantStatus> GetVCGrantStatus(int grantId, string moduleType)
        {
            // Lists every controller of the module type. The correlated subquery sets IsGrant to 1
            // when the controller has at least one detail row under this grant and to 0 otherwise,
            // so an unassigned controller still appears.
            string sql = @"select c.FullName,
	                              c.ControllerNo,
	                              c.Address,
	                              c.PortNo,
                                  c.Location,
	                              (select cast((case when count(d.ControllerNo)>0 then 1 else 0 end) as bit)  from Pub_FingerGrantM m
	                              inner join Pub_FingerGrantD d
	                              on m.AutoID=d.GrantID
	                              where c.ControllerNo=d.ControllerNo and d.GrantID=@GrantID) as IsGrant
                             FROM Pub_FingerCtrl c 
                            where c.ModuleType=@ModuleType";
            SqlParameter[] parameters = {
					new SqlParameter("@GrantID", grantId),
					new SqlParameter("@ModuleType", moduleType)
			    };
            DataSet ds = DbHelperMSSQL.Query(sql, parameters);
            var listRel = new List<MELTERIA.Entity.Pub_FingerCtrlGrantStatus>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    var dataRows = ds.Tables[0].AsEnumerable().ToList<DataRow>();
                    MELTERIA.Entity.Pub_FingerCtrlGrantStatus model;
                    foreach (DataRow dr in dataRows)
                    {
                        model = new MELTERIA.Entity.Pub_FingerCtrlGrantStatus();
                        model.FullName = dr.Field<string>("FullName");
                        model.ControllerNo = dr.Field<string>("ControllerNo");
                        model.Address = dr.Field<string>("Address");
                        // Field<int> throws on a database null, so PortNo must be filled for every
                        // controller of this module type.
                        model.PortNo = dr.Field<int>("PortNo");
                        model.Location = dr.Field<string>("Location");
                        // IsGrant is cast to bit in the query so that it reads directly as a bool.
                        model.IsGrant = dr.Field<bool>("IsGrant");
                        listRel.Add(model);
                    }
                }
            }
            return listRel;
        }

        /// <summary>
        /// 根据设备号查看实体
        /// </summary>
        public MELTERIA.Entity.Pub_FingerCtrl GetModelByMachineNo(int machineNo, string moduleType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_FingerCtrl ");
            strSql.Append(" where MachineNo=@MachineNo and ModuleType=@ModuleType ");

            SqlParameter[] parameters = {
					new SqlParameter("@MachineNo", machineNo),
                    new SqlParameter("@ModuleType", moduleType)
			};
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // ds is used without a null check here, unlike the list methods. If several
            // controllers share the machine number, top 1 picks one of them.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps every controller of every module type with Dapper's by-name mapping instead of
        /// ConvertRowToEntity.
        /// </summary>
        public List<MELTERIA.Entity.Pub_FingerCtrl> GetAll()
        {
            string sql = "select * FROM Pub_FingerCtrl ";
            using (IDbConnection conn = Common.GetConnection())
            {
                var list = conn.Query<MELTERIA.Entity.Pub_FingerCtrl>(sql);
                return list.ToList();
            }
        }

        public string GetMaxControllerNo(string moduleType)
        {
            // max over ControllerNo compares strings, not numbers, so "9" ranks above "10" unless
            // the numbers share a fixed width.
            string sql = "select max(ControllerNo) FROM Pub_FingerCtrl where ModuleType=@ModuleType ";
            var obj = DbHelperMSSQL.GetSingle(sql, new SqlParameter[] { new SqlParameter("@ModuleType", moduleType) });
            // When the helper returns null the caller gets an empty string. A module type with no
            // controllers gives no row values to max.
            if (obj == null)
            {
                return string.Empty;
            }
            return obj.ToString();
        }

        public string GetControllerNoByIp(string ip)
        {
            // Not filtered by ModuleType. If several controllers share the address, the value
            // comes from whichever row the database returns first.
            string sql = "select ControllerNo FROM Pub_FingerCtrl where Address=@IP ";
            using (SqlConnection conn = Common.GetConnection())
            {
                // ExecuteScalar<string> gives null when no row matches.
                return conn.ExecuteScalar<string>(sql, new { IP = ip });
            }
        }

        public MELTERIA.Entity.Pub_FingerCtrl GetControllerByIP(string ip)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Pub_FingerCtrl ");
            strSql.Append(" where Address=@IP ");

            SqlParameter[] parameters = {
					new SqlParameter("@IP", ip)
			};
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString(), parameters);
            // Like GetControllerNoByIp this ignores ModuleType, but it returns the whole record
            // through ConvertRowToEntity, or null when no row matches.
            return ds.Tables[0].Rows.Count > 0 ? ConvertRowToEntity(ds.Tables[0].Rows[0]) : null;
        }

        public List<string> GetEnrollNoByCtrl(string controller)
        {
            // Only entries still at DownStatus 0 are returned, which are the ones Add queued or
            // that are otherwise still pending for this controller.
            var sql = "select EnrollNo from Pub_FingerAdd where  DownStatus=0 and ControllerNo = @ControllerNo ";
            using (IDbConnection conn = Common.GetConnection())
            {
                var list = conn.Query<string>(sql, new { ControllerNo = controller });
                return list.ToList();
            }
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListByPage(MELTERIA.Entity.Pub_PageVM pageVM, ref int RecordCount)
        {
            // The paging procedure receives the filter as text, so an empty filter is replaced
            // with an always-true clause to keep the where clause valid.
            if (string.IsNullOrWhiteSpace(pageVM.Where))
            {
                pageVM.Where = " where 1=1 ";
            }
            // The procedure takes the table, columns, order and key column as text parameters.
            // Values are assigned by position below, so the array order must match.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};
            parameters[0].Value = pageVM.PageSize;
            parameters[1].Value = pageVM.PageIndex;
            parameters[2].Value = pageVM.Where;
            // The controller table, all columns and ControllerNo as the key are fixed, and only
            // size, index, filter and order come from pageVM.
            parameters[3].Value = "Pub_FingerCtrl";
            parameters[4].Value = "*";
            parameters[5].Value = pageVM.OrderByString;
            parameters[6].Value = "ControllerNo";

            // The procedure's result set is read as two tables: table 0 holds the page rows and
            // table 1 holds the total count in its first cell.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            List<MELTERIA.Entity.Pub_FingerCtrl> lqpls = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    lqpls = ConvertDtToList(ds.Tables[0]);
                }

                // RecordCount is written only when a DataSet came back, otherwise the caller's
                // value is left unchanged.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return lqpls;
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> Search(string keyWord, string moduleType)
        {
            StringBuilder sql = new StringBuilder();
            // Only bound controllers (IsBind=1) of the requested module type can match.
            sql.Append("select * FROM Pub_FingerCtrl where IsBind=1 ");
            List<SqlParameter> prams = new List<SqlParameter>();
            sql.Append(" and ModuleType=@ModuleType ");
            prams.Add(new SqlParameter("@ModuleType", moduleType));
            if (!string.IsNullOrWhiteSpace(keyWord))
            {
                sql.Append(@" and (ControllerNO like @keyWord or Address like @keyWord or FullName like @keyWord ) ");
                prams.Add(new SqlParameter("@keyWord", string.Format("%{0}%", keyWord)));
            }
            // Results are sorted by controller number so repeated searches return a stable order.
            sql.Append(" order by ControllerNO "); ;
            DataSet ds = DbHelperMSSQL.Query(sql.ToString(), prams.ToArray());
            List<MELTERIA.Entity.Pub_FingerCtrl> list = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            if (ds != null && ds.Tables[0] != null)
            {
                list = ConvertDtToList(ds.Tables[0]);
            }
            return list;
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetList(List<string> controllerNos, string moduleType)
        {
            // Dapper expands the list after "in" into one parameter per element. An empty list
            // yields no rows rather than an error.
            string sql = @" select * FROM Pub_FingerCtrl where ControllerNo in @controllerNos and ModuleType=@ModuleType ";

            List<MELTERIA.Entity.Pub_FingerCtrl> result = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            using (IDbConnection conn = Common.GetConnection())
            {
                result = conn.Query<MELTERIA.Entity.Pub_FingerCtrl>(sql, new { controllerNos = controllerNos, moduleType = moduleType }).ToList();
            }
            return result;
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithGroupTime(List<string> controllerNos, string moduleType)
        {
            // Selects the controller columns first and the time-group columns from gt.AutoID
            // onward, which the split below relies on. distinct removes repeated controller and
            // time-group pairs when several grants link the same ones.
            string sql = @" select distinct fc.*
	                            ,gt.AutoID
	                            ,gt.GroupID
	                            ,gt.GroupName
	                            ,gt.Monday
	                            ,gt.Tuesday
	                            ,gt.Wednesday
	                            ,gt.Thursday
	                            ,gt.Friday
	                            ,gt.Saturday
	                            ,gt.Sunday
	                            ,gt.Holiday ";

            // The module type is compared with the enum's numeric value as text, because "D"
            // formats an enum as its number.
            if (moduleType == ModuleType.AM.ToString("D"))
            {
                // For this module type the grant detail stores the time group by GroupID, so the
                // join uses gt.GroupID.
                sql = sql + @"from [dbo].[Acss_GrantM] m
                            inner join [dbo].[Acss_GrantD] d
                            on d.GrantID=m.AutoID
                            inner join [dbo].[Pub_FingerCtrl] fc
                            on d.ControllerNo=fc.ControllerNo 
                            inner join [dbo].[Pub_GroupTimeSect] gt
                            on d.TimeGroupID=gt.GroupID
                            where fc.ControllerNo in @controllerNos and fc.ModuleType=@ModuleType";
            }
            else
            {
                // For other module types the detail stores the time group's AutoID, so the join
                // key differs from the branch above.
                sql = sql + @"from Pub_FingerGrantM m
                            inner join Pub_FingerGrantD d
                            on d.GrantID=m.AutoID
                            inner join [dbo].[Pub_FingerCtrl] fc
                            on d.ControllerNo=fc.ControllerNo 
                            inner join [dbo].[Pub_GroupTimeSect] gt
                            on d.TimeGroupID=gt.AutoID
                            where fc.ControllerNo in @controllerNos and fc.ModuleType=@ModuleType";
            }
            // Keyed by ControllerNo, this merges the one-row-per-time-group result back into one
            // entity per controller.
            var lookup = new Dictionary<string, MELTERIA.Entity.Pub_FingerCtrl>();

            using (var conn = Common.GetConnection())
            {
                // splitOn "AutoID" maps the columns from gt.AutoID onward to Pub_GroupTimeSect and
                // everything before them to the controller.
                var list = conn.Query<MELTERIA.Entity.Pub_FingerCtrl, MELTERIA.Entity.Pub_GroupTimeSect, MELTERIA.Entity.Pub_FingerCtrl>(
                    sql,
                    (ctrl, timeGroup) =>
                    {
                        MELTERIA.Entity.Pub_FingerCtrl ctrlEntity = null;

                        // The first row for a controller becomes its entity and gets an empty
                        // list. For example, a controller with two time groups produces two rows,
                        // which become one entity holding two GroupTimeSects.
                        if (!lookup.TryGetValue(ctrl.ControllerNo, out ctrlEntity))
                        {
                            ctrlEntity = ctrl;
                            ctrlEntity.GroupTimeSects = new List<MELTERIA.Entity.Pub_GroupTimeSect>();
                            lookup.Add(ctrl.ControllerNo, ctrlEntity);
                        }
                        ctrlEntity.GroupTimeSects.Add(timeGroup);
                        return ctrl;
                    },
                    new { controllerNos = controllerNos, moduleType = moduleType },
                    splitOn: "AutoID");
            }

            // Results are built from the lookup rather than from Dapper's returned list, which
            // would contain one duplicate controller object per joined row.
            var results = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            foreach (var key in lookup.Keys)
            {
                results.Add(lookup[key]);
            }
            return results;
        }

        public List<MELTERIA.Entity.Pub_FingerCtrl> GetListWithFingerEnroll(List<string> controllerNos, string moduleType, bool downloadAllData)
        {
            // The FingerCtrl CTE restricts work to the requested controllers. AllGrantData gathers
            // every enrollment whose grant has AllGrant=1, and the text stays open so the filters
            // below can be appended to it.
            string sqlStart = @" with FingerCtrl as(
	                            select * from [dbo].[Pub_FingerCtrl] where ModuleType=@ModuleType and ControllerNo in @controllerNos
                            ),AllGrantData as(
	                            select fe.*
	                            from [dbo].[Pub_FingerEnroll] fe
	                            inner join [dbo].[Pub_FingerGrant] fg
	                            on fe.EnrollNo=fg.[EnrollNo]
	                            where fg.AllGrant=1 ";

            // The always-true placeholder lets the query be assembled the same way whether or not
            // it is limited to pending entries.
            string sqlTmp = " and 1=1 ";
            // Unless a full download is requested, all-grant enrollments are limited to those
            // still pending (DownStatus 0) in Pub_FingerAdd for any of the requested controllers.
            if (!downloadAllData)
                sqlTmp = " and  fe.EnrollNo in (select EnrollNo from Pub_FingerAdd where  DownStatus=0 and ControllerNo in @controllerNos )  ";
            // This closes the CTE and starts the first branch, which covers enrollments granted
            // through specific grants. splitOn below relies on fe.UserNo being the first
            // enrollment column.
            string sqlTmp2 = @" and fg.ModuleType=@ModuleType
                            )
                            select 
	                            fc.*
	                            ,fe.UserNo
								,pu.FstName as UserName
	                            ,fe.EnrollNo
	                            ,fe.FingerPsw
	                            ,fe.CardID
                                ,fe.IsEnrollAdmin
	                            ,fe.RegisterTime
                                ,fe.LMOperID
                                ,fe.LMDateTime
                                ,fe.COperID
                                ,fe.CDateTime
                            from FingerCtrl fc ";

            // The pieces must be joined in this order for the CTE and the first select to read as
            // one statement.
            string sql = sqlStart + sqlTmp + sqlTmp2;

            // The two module-type branches trace grants through different tables: door grants for
            // the enum's numeric value, and finger grants otherwise.
            if (moduleType == ModuleType.AM.ToString("D"))
            {
                // The grant is matched by finding its AutoID between single quotes inside
                // fg.GrantStr. For example, with GrantStr '3','15', id 15 matches but id 5 does
                // not, because the quotes must surround the whole number.
                sql = sql + @"inner join [dbo].[Acss_DoorSet] ds
                            on fc.ControllerNo=ds.ControllerNo 
                            inner join [dbo].[Acss_GrantD] gd
                            on ds.ControllerNo=gd.ControllerNo and ds.DoorNo=gd.DoorNo
                            inner join [dbo].[Acss_GrantM] gm
                            on gd.GrantID=gm.AutoID
                            inner join [dbo].[Pub_FingerGrant] fg
                            on CHARINDEX(''''+CAST(gm.AutoID as nvarchar)+'''',fg.GrantStr)>0
                            inner join [dbo].[Pub_FingerEnroll] fe
                            on fg.EnrollNo=fe.EnrollNo
							inner join [dbo].[Pub_HR_User] pu
							on fe.UserNo=pu.UserNo 
                            where isnull(fg.AllGrant,0)=0 and fg.ModuleType=@ModuleType ";
                // Applies the same pending filter to the specific-grant rows so that both halves
                // of the union follow downloadAllData.
                if (!downloadAllData)
                    sql = sql + "and  fe.EnrollNo in (select EnrollNo from Pub_FingerAdd where  DownStatus=0 and ControllerNo in @controllerNos )   ";
            }
            else
            {
                // Here the link is direct: each enrollment's grant id must equal the grant that
                // lists this controller.
                sql = sql + @"inner join Pub_FingerGrantD gd
                            on fc.ControllerNo=gd.ControllerNo
                            inner join Pub_FingerGrantM gm
                            on gd.GrantID=gm.AutoID
                            inner join Pub_FingerGrant fg
                            on fg.GrantId=gm.AutoID
                            inner join Pub_FingerEnroll fe
                            on fg.EnrollNo=fe.EnrollNo
							inner join Pub_HR_User pu
							on fe.UserNo=pu.UserNo 
                            where isnull(fg.AllGrant,0)=0 and fg.ModuleType=@ModuleType ";
                if (!downloadAllData)
                    sql = sql + "and  fe.EnrollNo in (select EnrollNo from Pub_FingerAdd where  DownStatus=0 and ControllerNo in @controllerNos )   ";
            }
            // The second half pairs every requested controller with every all-grant enrollment
            // through a cross join. union all keeps rows that the first half may also produce.
            sql = sql + @"union all
                            select fc.*
	                            ,fe.UserNo
								,pu.FstName as UserName
	                            ,fe.EnrollNo
	                            ,fe.FingerPsw
	                            ,fe.CardID
                                ,fe.IsEnrollAdmin
	                            ,fe.RegisterTime
                                ,fe.LMOperID
                                ,fe.LMDateTime
                                ,fe.COperID
                                ,fe.CDateTime
                            from FingerCtrl fc,AllGrantData fe
							inner join [dbo].[Pub_HR_User] pu
							on fe.UserNo=pu.UserNo  ";

            // Keyed by ControllerNo, this folds one row per enrollment back into one controller
            // holding a list of enrollments.
            var lookup = new Dictionary<string, MELTERIA.Entity.Pub_FingerCtrl>();

            using (var conn = Common.GetConnection())
            {
                // Columns from UserNo onward, including UserName, map to Pub_FingerEnroll, and the
                // columns before them map to the controller.
                var list = conn.Query<MELTERIA.Entity.Pub_FingerCtrl, MELTERIA.Entity.Pub_FingerEnroll, MELTERIA.Entity.Pub_FingerCtrl>(
                    sql,
                    (finger, enroll) =>
                    {
                        MELTERIA.Entity.Pub_FingerCtrl fingerEntity = null;

                        // A controller with no matching enrollments produces no rows, so it does
                        // not appear in the result at all.
                        if (!lookup.TryGetValue(finger.ControllerNo, out fingerEntity))
                        {
                            fingerEntity = finger;
                            fingerEntity.FingerEnrolls = new List<MELTERIA.Entity.Pub_FingerEnroll>();
                            lookup.Add(finger.ControllerNo, fingerEntity);
                        }
                        fingerEntity.FingerEnrolls.Add(enroll);
                        return finger;
                    },
                    new { controllerNos = controllerNos, moduleType = moduleType },
                    splitOn: "UserNo");
            }

            // Built from the lookup so that each controller appears once, whatever the number of
            // enrollment rows.
            var results = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            foreach (var key in lookup.Keys)
            {
                results.Add(lookup[key]);
            }
            return results;
        }

        #region 实体转换
        /// <summary>
        /// Every row goes through ConvertRowToEntity, so the table must contain all the columns
        /// that method reads.
        /// </summary>
        private List<MELTERIA.Entity.Pub_FingerCtrl> ConvertDtToList(DataTable dt)
        {
            var dataRows = dt.AsEnumerable().ToList<DataRow>();
            List<MELTERIA.Entity.Pub_FingerCtrl> lqpl = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            MELTERIA.Entity.Pub_FingerCtrl model;
            foreach (DataRow dr in dataRows)
            {
                model = ConvertRowToEntity(dr);
                lqpl.Add(model);
            }
            return lqpl;
        }

        /// <summary>
        /// Extends ConvertRowToEntity with the grant columns that GetByGrantID adds to its select
        /// list.
        /// </summary>
        private List<MELTERIA.Entity.Pub_FingerCtrl> ConvertDtToListForGrant(DataTable dt)
        {
            var dataRows = dt.AsEnumerable().ToList<DataRow>();
            List<MELTERIA.Entity.Pub_FingerCtrl> lqpl = new List<MELTERIA.Entity.Pub_FingerCtrl>();
            MELTERIA.Entity.Pub_FingerCtrl model;
            foreach (DataRow dr in dataRows)
            {
                model = ConvertRowToEntity(dr);
                // Convert.ToString turns a database null into an empty string, so these names are
                // never null.
                model.GrantName = Convert.ToString(dr["GrantName"]);
                model.TimeGroupName = Convert.ToString(dr["TimeGroupName"]);
                // The numeric grant fields are set only when non-null and otherwise keep the
                // entity's default.
                if (DBNull.Value != dr["GrantID"])
                {
                    model.GrantID = Convert.ToInt32(dr["GrantID"]);
                }
                if (DBNull.Value != dr["GrantDID"])
                {
                    model.GrantDID = Convert.ToInt32(dr["GrantDID"]);
                }
                if (DBNull.Value != dr["TimeGroupID"])
                {
                    model.TimeGroupID = Convert.ToInt32(dr["TimeGroupID"]);
                }
                lqpl.Add(model);
            }
            return lqpl;
        }

        /// <summary>
        /// Builds an entity from a row holding Pub_FingerCtrl columns. A missing column, or a
        /// database null in any non-nullable int or bool field, throws.
        /// </summary>
        private MELTERIA.Entity.Pub_FingerCtrl ConvertRowToEntity(DataRow row)
        {
            // ModuleType is checked first because the entity constructor takes it, and a record
            // without one is rejected with ArgumentNullException.
            string moduleType = row.Field<string>("ModuleType"); if (string.IsNullOrEmpty(moduleType)) { throw new ArgumentNullException("ModuleType"); }
            MELTERIA.Entity.Pub_FingerCtrl model = new MELTERIA.Entity.Pub_FingerCtrl(moduleType);
            model.ControllerNo = row.Field<string>("ControllerNo");
            model.FullName = row.Field<string>("FullName");
            model.Address = row.Field<string>("Address");
            model.PortNo = row.Field<int>("PortNo");
            model.Location = row.Field<string>("Location");
            model.MagnetSet = row.Field<int>("MagnetSet");
            model.MachineNo = row.Field<int>("MachineNo");
            model.MachineSN = row.Field<string>("MachineSN");
            model.FingerCtrlType = row.Field<string>("FingerCtrlType");
            model.MagnetDelay = row.Field<int>("MagnetDelay");
            model.IsTamper = row.Field<bool>("IsTamper");
            model.IOFlag = row.Field<int>("IOFlag");
            model.IsBind = row.Field<bool>("IsBind");
            model.Remark = row.Field<string>("Remark");
            // The operator ids are read as nullable short and widened to nullable int, so the
            // columns must hold smallint values or null.
            model.COperID = row.Field<short?>("COperID") == null ? (int?)null : row.Field<short?>("COperID");
            model.LMOperID = row.Field<short?>("LMOperID") == null ? (int?)null : row.Field<short?>("LMOperID");
            model.CDateTime = row.Field<DateTime?>("CDateTime");
            model.LMDateTime = row.Field<DateTime?>("LMDateTime");
            model.LDFingerDateTime = row.Field<DateTime?>("LDFingerDateTime");
            model.ModuleType = row.Field<string>("ModuleType");
            // FGroupID falls back to 0 when the column is absent from the row or holds null,
            // because Field then throws and the catch supplies the default.
            try
            {
                model.FGroupID = row.Field<int>("FGroupID");
            }
            catch (Exception)
            {
                model.FGroupID = 0;
            }
            return model;
        }
        #endregion

    }
}
