/*
 * Reads and writes elevator call records in ElevCar_Calls and looks up registration and
 * remote-call building data for them. Reads map the first row of a DataSet onto an entity with
 * SetFieldsValue. Writes go through DbHelperMSSQL.ExecuteSqlTran, either as plain SQL strings or
 * as a Hashtable mapping SQL text to its SqlParameter array. A call is addressed three ways: by
 * AutoId; by the triple LicensePlate, BuildId, VillageId in the upsert and lookup methods; and by
 * AutoId modulo 65535 in the elevator-side status updates, which receive a ushort. Rows with
 * CallStatus 0 feed GetCallByCardNo and GetAllForCallingList, and UpdateReply's Finish branch
 * moves upward calls into ElevCar_CallsHistory.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using BELRANOR.Entity;
using System.Collections.Generic;

namespace BELRANOR.DAL
{
    public class ElevCar_CallsDal
    {
        /// <summary>
        /// Returns null when no row has this AutoId.
        /// </summary>
        public ElevCar_Calls Get(int id)
        {
            StringBuilder strSql = new StringBuilder(" SELECT * ");
            strSql.AppendFormat(" FROM ElevCar_Calls where  AutoId={0} ", id);
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            ElevCar_Calls model = null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new ElevCar_Calls();
                model.SetFieldsValue(ds.Tables[0].Rows[0]);
            }
            return model;
        }

        public View_ElevCar_RegisterInfo GetRegisterInfo(int idType, string id, string deviceNo, int addr = 0, int logicAddr = 0)
        {
            View_ElevCar_RegisterInfo model = null;

            // Builds a positional EXEC in which text arguments have single quotes doubled. A null
            // id or deviceNo becomes an empty quoted string. For example, idType 1, id "A'B" and
            // deviceNo null give: execute elevcar_p_view_registerinfo 1,'A''B','',0,0.
            string cmdNofity = string.Format(" execute elevcar_p_view_registerinfo {0},'{1}','{2}',{3},{4} "
                , idType
                , id == null ? null : id.Replace("'", "''")
                , string.IsNullOrEmpty(deviceNo) ? "" : deviceNo.Replace("'", "''")
                , addr
                , logicAddr);
            DataSet ds = DbHelperMSSQL.Query(cmdNofity);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new View_ElevCar_RegisterInfo();
                model.SetFieldsValue(ds.Tables[0].Rows[0]);
            }
            return model;
        }

        public View_ElevCar_RegisterInfo GetRemoteCallBuildInfo(string workstationNo, int elevNo, int srcFloorNo, int objFloorNo)
        {
            View_ElevCar_RegisterInfo model = null;
            // Takes the first elevator at the workstation and joins its building through CellId,
            // the building's parent as the village, and the floor info of the elevator's own
            // FloorId. Note the argument order: {1} is objFloorNo and resolves floorId, while {2}
            // is srcFloorNo and resolves devFloorId. Both are looked up by floorNo within that
            // building.
            string cmdNofity = string.Format(
                " SELECT TOP 1 e.WorkStationNo,village.FullName villageName,village.AutoID villageId, build.FullName buildName,build.AutoID buildId,fi.floorNo devBaseFloorNo\r\n" +
                ",(SELECT floorId from View_ElevCar_FloorInfo WHERE buildId = build.autoid AND floorNo = {1}) AS floorId\r\n" +
                ",(SELECT floorId from View_ElevCar_FloorInfo WHERE buildId = build.autoid AND floorNo = {2}) AS devFloorId\r\n" +
                "FROM dbo.ElevCar_Elev e\r\nLEFT JOIN dbo.Pub_UptownStruct build ON e.CellId = build.AutoID\r\n" +
                "LEFT JOIN dbo.View_ElevCar_FloorInfo fi ON e.FloorId = fi.floorId\r\n" +
                "LEFT JOIN dbo.Pub_UptownStruct village ON village.AutoID = build.PID\r\nWHERE WorkStationNo = '{0}' "
                , workstationNo == null ? null : workstationNo.Replace("'", "''")
                , objFloorNo
                , srcFloorNo);
            DataSet ds = DbHelperMSSQL.Query(cmdNofity);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new View_ElevCar_RegisterInfo();
                model.SetFieldsValue(ds.Tables[0].Rows[0]);

                // The query returns floor ids, not floor numbers, so the requested numbers are
                // copied onto the model after mapping.
                model.FloorNo = objFloorNo;
                model.devFloorNo = srcFloorNo;
            }
            return model;
        }

        public ElevCar_Calls GetCallByCardNo(string cardNo)
        {
            StringBuilder strSql = new StringBuilder(" SELECT * ");
            // Matches only calls still in CallStatus 0. There is no ORDER BY, so if several rows
            // match, the server decides which one is first.
            strSql.AppendFormat(" FROM ElevCar_Calls where CallStatus =0 and CardNo='{0}' ", cardNo == null ? null : cardNo.Replace("'", "''"));
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            ElevCar_Calls model = null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                model = new ElevCar_Calls();
                model.SetFieldsValue(ds.Tables[0].Rows[0]);
            }
            else
                return model;
            return model;
        }

        public void Add(ElevCar_Calls model)
        {
            // The entity is marked Added before the insert text is generated from it.
            model.EState = EntityState.Added;

            // The 1<>1 filter returns no rows, only the ElevCar_Calls column schema. The table is
            // renamed before being handed to GetInsertCommandText, which also fills values with
            // the insert parameters.
            DataSet ds = DbHelperMSSQL.Query("select * from ElevCar_Calls where 1<>1 ");
            DataTable table = ds.Tables[0];
            table.TableName = "ElevCar_Calls";
            List<SqlParameter> values = null;
            var sql = new StringBuilder();

            // Forms one IF EXISTS … UPDATE … ELSE INSERT batch. A call already on record for the
            // same plate, building and village gets its CallStatus, SrcFloor and ObjFloor
            // overwritten; otherwise a new row is inserted. A null plate formats as '' and so
            // matches only empty plates.
            sql.AppendFormat(" if exists(select top 1 1 from ElevCar_Calls where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}') update ElevCar_Calls set CallStatus = {3},SrcFloor = {4},ObjFloor = {5} where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}' "
                , model.LicensePlate == null ? null : model.LicensePlate.Replace("'", "''")
                , model.BuildId
                , model.VillageId
                , model.CallStatus
                , model.SrcFloor
                , model.ObjFloor);

            sql.Append(" else ");
            sql.Append(EntityExtention.GetInsertCommandText(model, table, out values));
            var parameters = new Hashtable();
            // The whole batch is one Hashtable entry, keyed by its SQL text and carrying the
            // insert parameters. The update branch needs none, because its values are already in
            // the text.
            parameters.Add(sql.ToString(), values.ToArray());
            DbHelperMSSQL.ExecuteSqlTran(parameters);
        }

        /// <summary>
        /// Runs the same upsert as Add, then re-reads the row by the same plate, building and
        /// village key so the caller gets database-assigned columns such as AutoId. Returns null if
        /// the re-read finds nothing.
        /// </summary>
        public ElevCar_Calls AddAndGet(ElevCar_Calls model)
        {
            model.EState = EntityState.Added;

            DataSet ds = DbHelperMSSQL.Query("select * from ElevCar_Calls where 1<>1 ");
            DataTable table = ds.Tables[0];
            table.TableName = "ElevCar_Calls";
            List<SqlParameter> values = null;
            var sql = new StringBuilder();

            sql.AppendFormat(" if exists(select top 1 1 from ElevCar_Calls where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}') update ElevCar_Calls set CallStatus = {3},SrcFloor = {4},ObjFloor = {5} where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}' "
                , model.LicensePlate == null ? null : model.LicensePlate.Replace("'", "''")
                , model.BuildId
                , model.VillageId
                , model.CallStatus
                , model.SrcFloor
                , model.ObjFloor);

            sql.Append(" else ");
            sql.Append(EntityExtention.GetInsertCommandText(model, table, out values));
            var parameters = new Hashtable();
            parameters.Add(sql.ToString(), values.ToArray());
            DbHelperMSSQL.ExecuteSqlTran(parameters);

            StringBuilder strtSql = new StringBuilder();
            // There is no ORDER BY. If more than one row shares the key, which row is returned is
            // left to the server.
            strtSql.AppendFormat(" select top 1 * from ElevCar_Calls where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}' ", model.LicensePlate == null ? null : model.LicensePlate.Replace("'", "''"), model.BuildId, model.VillageId);
            DataSet savedDs = DbHelperMSSQL.Query(strtSql.ToString());
            ElevCar_Calls savedCall = null;
            if (savedDs.Tables.Count > 0 && savedDs.Tables[0].Rows.Count > 0)
            {
                savedCall = new ElevCar_Calls();
                savedCall.SetFieldsValue(savedDs.Tables[0].Rows[0]);
            }
            else
                return savedCall;
            return savedCall;
        }

        public bool Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ElevCar_Calls ");
            strSql.AppendFormat(" where AutoId={0} ", id);

            int result;
            var list = new List<string>();
            list.Add(strSql.ToString());
            // Returns true when ExecuteSqlTran reports a count above zero.
            result = DbHelperMSSQL.ExecuteSqlTran(list);

            return result > 0;
        }

        public int CancelCallTimeout(string workstationNo, DateTime expiredTime)
        {
            StringBuilder strSql = new StringBuilder();
            // workstationNo must not be null, because Replace is called on it directly.
            // expiredTime is inserted through its default ToString, so its text follows the
            // current culture.
            strSql.AppendFormat(" EXEC [dbo].[ElevCar_P_CancelCallTimeout] N'{0}', N'{1}' ", workstationNo.Replace("'", "''"), expiredTime);

            int result;
            var list = new List<string>();
            list.Add(strSql.ToString());
            result = DbHelperMSSQL.ExecuteSqlTran(list);
            return result;
        }
   

        /// <summary>
        /// plateNumber is compared with autoid % 65535. For example, AutoIds 1 and 65536 both give
        /// 1, and AutoId 65535 gives 0.
        /// </summary>
        public bool UpdateReply(ushort plateNumber, int callStatus, int elevNo, DateTime? replyTime,int srcFloor,int destFloor)
        {
            var cmds = new List<string>();
            switch (callStatus)
            {
                case (int)BELRANOR.Dto.CallStatus.Replied:
                case (int)BELRANOR.Dto.CallStatus.Entering:
                case (int)BELRANOR.Dto.CallStatus.InElev:
                case (int)BELRANOR.Dto.CallStatus.WaitTimeout:
                case (int)BELRANOR.Dto.CallStatus.Arrived:
                case (int)BELRANOR.Dto.CallStatus.Leaving:
                case (int)BELRANOR.Dto.CallStatus.InBuilding:
                case (int)BELRANOR.Dto.CallStatus.Allowed:
                      // Every non-final status only records the status, elevator number and reply
                      // time. A null replyTime becomes SQL null; otherwise it is quoted with
                      // millisecond precision.
                      cmds.Add(string.Format("update ElevCar_Calls set callStatus = {1},elevNo = {2},replyTime = {3} where (autoid % 65535) = {0} "
                          ,plateNumber
                          ,callStatus
                          ,elevNo
                          ,replyTime==null?"null":string.Format("'{0}'",replyTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"))));
                    break;
                // Finish branches on direction. When srcFloor < destFloor, the row is flagged
                // finished, copied into history and deleted. When srcFloor > destFloor, only the
                // status is updated and the row stays. When the floors are equal, no command is
                // added.
                case (int)BELRANOR.Dto.CallStatus.Finish:
                      if (srcFloor < destFloor)
                      {
                          cmds.Add(string.Format("update ElevCar_Calls set callStatus = {1},elevNo = {2},replyTime = {3}, FinishFLag = 1 where (autoid % 65535) = {0} "
                          , plateNumber
                          , callStatus
                          , elevNo
                          , replyTime == null ? "null" : string.Format("'{0}'", replyTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"))));

                          // Runs after the update so that the copied row already carries the
                          // Finish status and FinishFLag 1. createTime is the server time of the
                          // copy, and the call's AutoId is kept as callId.
                          cmds.Add(string.Format(
                  "   INSERT INTO dbo.ElevCar_CallsHistory\r\n" +
                  "   ( CardInId ,CardNo ,CardMaterial ,IdCardNo ,LicensePlate ,CallsDateTime ,RecordType ,ReadNo ,VillageId ,BuildID ,ObjFloor ,SrcFloor \r\n" +
                  "    ,UpDownFlag ,CallStatus ,FinishFLag ,createTime ,callId ,SendTime ,replyTime ,elevNo\r\n" +
                  "   )\r\n" +
                  "   SELECT CardInId ,CardNo ,CardMaterial ,IdCardNo ,LicensePlate ,CallsDateTime ,RecordType ,ReadNo ,VillageId ,BuildID ,ObjFloor ,SrcFloor \r\n" +
                  "   ,UpDownFlag ,CallStatus ,FinishFLag ,GETDATE() createTime ,AutoId as callId ,SendTime ,replyTime ,elevNo\r\n" +
                  "   FROM dbo.ElevCar_Calls  where (autoid % 65535) = {0} "
                  , plateNumber));
                          // The delete comes last so the history copy is made from the row before
                          // it is removed.
                          cmds.Add(string.Format(" DELETE ElevCar_Calls where (autoid % 65535) = {0}", plateNumber));
                      }
                      else if (srcFloor > destFloor)
                      {
                          cmds.Add(string.Format("update ElevCar_Calls set callStatus = {1},elevNo = {2},replyTime = {3} where (autoid % 65535) = {0} "
                          , plateNumber
                          , callStatus
                          , elevNo
                          , replyTime == null ? "null" : string.Format("'{0}'", replyTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"))));
                      }
                    break;
            }

            // All commands for the status go to ExecuteSqlTran as one list. For statuses not
            // listed above, and for Finish with equal floors, that list is empty.
            int result = DbHelperMSSQL.ExecuteSqlTran(cmds);
            return result > 0;
        }

        public bool UpdateSend(ushort plateNumber, int callStatus, int elevNo, DateTime? sendTime)
        {
            // Same addressing and time formatting as UpdateReply, but sets sendTime instead of
            // replyTime.
            string cmd = string.Format("update ElevCar_Calls set callStatus = {1},elevNo = {2},sendTime = {3} where (autoid % 65535) = {0} "
                , plateNumber
                , callStatus
                , elevNo
                , sendTime == null ? "null" : string.Format("'{0}'", sendTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff")));

            int result;
            var list = new List<string>();
            list.Add(cmd);
            result = DbHelperMSSQL.ExecuteSqlTran(list);

            return result > 0;
        }

        public bool Update(ElevCar_Calls model)
        {
            // Marks the entity Modified and has GetUpdateCommandText build an update keyed on
            // AutoId. The false argument is passed through as given.
            model.EState = EntityState.Modified;

            DataSet ds = DbHelperMSSQL.Query("select * from ElevCar_Calls where 1<>1 ");
            DataTable table = ds.Tables[0];
            table.TableName = "ElevCar_Calls";
            List<SqlParameter> values = null;
            var sql = EntityExtention.GetUpdateCommandText(model, table, false, "AutoId", out values);

            var parameters = new Hashtable();
            parameters.Add(sql.ToString(), values.ToArray());
            DbHelperMSSQL.ExecuteSqlTran(parameters);
            // Always returns true; the outcome of ExecuteSqlTran is not examined.
            return true;
        }

        public bool IsExist(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ElevCar_Calls");
            strSql.Append(" where ");
            strSql.AppendFormat(" AutoId = {0}  ", id);
            // Passes a count(1) query for the AutoId to DbHelperMSSQL.Exists.
            return DbHelperMSSQL.Exists(strSql.ToString());
        }

        public ElevCar_Calls IsExistCall(ElevCar_Calls model)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the newest call by callsDateTime for this plate, building and village,
            // whatever its status, or null if there is none.
            strSql.AppendFormat(" select top 1 * from ElevCar_Calls where LicensePlate = '{0}' and BuildId = '{1}' and VillageId = '{2}' order by callsDateTime desc ", model.LicensePlate == null ? null : model.LicensePlate.Replace("'", "''"), model.BuildId, model.VillageId);
            DataSet ds = DbHelperMSSQL.Query(strSql.ToString());
            ElevCar_Calls lastCall = null;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                lastCall = new ElevCar_Calls();
                lastCall.SetFieldsValue(ds.Tables[0].Rows[0]);
            }
            return lastCall;
        }

        public IEnumerable<ElevCar_Calls> GetAll()
        {
            List<ElevCar_Calls> list = new List<ElevCar_Calls>();
            DataSet ds = DbHelperMSSQL.Query(" select * from ElevCar_Calls ");
            // An empty result gives an empty list rather than null.
            if (ds.Tables.Count < 1 || ds.Tables[0].Rows.Count == 0)
            {
                return list;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ElevCar_Calls model = new ElevCar_Calls();
                model.SetFieldsValue(row);
                list.Add(model);
            }

            return list;
        }
    
        public List<ElevCar_Calls> GetAllForCallingList(string workstationNo)
        {
            List<ElevCar_Calls> list = new List<ElevCar_Calls>();
            // Lists calls in CallStatus 0 whose building is served by at least one elevator at
            // this workstation, newest first.
            DataSet ds = DbHelperMSSQL.Query(string.Format(@"
select c.* from dbo.ElevCar_Calls c
where c.callstatus =0 and exists(select top 1 1 from elevcar_elev elev where elev.workstationNo = '{0}' and elev.cellid = c.buildId) 
order by callsdatetime desc ", workstationNo == null ? null : workstationNo.Replace("'", "''")));
            if (ds.Tables.Count < 1 || ds.Tables[0].Rows.Count == 0)
            {
                return list;
            }

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ElevCar_Calls model = new ElevCar_Calls();
                model.SetFieldsValue(row);
                list.Add(model);
            }

            return list;
        }

        public IEnumerable<ElevCar_Calls> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {
            // strWhere must carry its own "where" keyword. When blank, the always-true " where 2>1
            // " is used so the procedure still receives a valid condition.
            if (string.IsNullOrWhiteSpace(strWhere))
            {
                strWhere = " where 2>1 ";
            }

            IDataParameter[] parameters =
                {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                };
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = strWhere;
            parameters[3].Value = "ElevCar_Calls";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoId";
            // The Pageation procedure receives the table, the columns and AutoId as the key
            // column. It is expected to return the requested page in its first table and the total
            // row count in its second.
            DataSet set = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            List<ElevCar_Calls> list = new List<ElevCar_Calls>();

            if (set == null)
                return list;

            ElevCar_Calls model;
            if (set.Tables[0] != null)
            {
                foreach (DataRow row in set.Tables[0].Rows)
                {
                    // Only the listed columns are mapped, so AutoId and the card fields stay at
                    // their defaults. NULL times become DateTime.MinValue and NULL numbers become
                    // 0.
                    model = new ElevCar_Calls();
                    model.LicensePlate = row["LicensePlate"] is DBNull ? "" : row["LicensePlate"].ToString();
                    model.CallsDateTime = row["CallsDateTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(row["CallsDateTime"].ToString());
                    model.VillageId = row["VillageId"] is DBNull ? 0 : Convert.ToInt32(row["VillageId"].ToString());
                    model.BuildId = row["BuildId"] is DBNull ? 0 : Convert.ToInt32(row["BuildId"].ToString());
                    model.ObjFloor = row["ObjFloor"] is DBNull ? 0 : Convert.ToInt32(row["ObjFloor"].ToString());
                    model.SrcFloor = row["SrcFloor"] is DBNull ? 0 : Convert.ToInt32(row["SrcFloor"].ToString());
                    model.UpDownFlag = row["UpDownFlag"] is DBNull ? 0 : Convert.ToInt32(row["UpDownFlag"].ToString());
                    model.FinishFLag = row["FinishFLag"] is DBNull ? 0 : Convert.ToInt32(row["FinishFLag"].ToString());
                    model.CallStatus = row["CallStatus"] is DBNull ? 0 : Convert.ToInt32(row["CallStatus"].ToString());
                    model.ElevNo = row["ElevNo"] is DBNull ? 0 : Convert.ToInt32(row["ElevNo"].ToString());
                    model.SendTime = row["SendTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(row["SendTime"].ToString());
                    model.ReplyTime = row["ReplyTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(row["ReplyTime"].ToString());
                    list.Add(model);
                }
            }
            // recordCount is taken from the first cell of the second result set, whatever page was
            // requested.
            recordCount = Convert.ToInt32(set.Tables[1].Rows[0][0].ToString());
            return list;
        }
    }
}
