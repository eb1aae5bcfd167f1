/*
 * Reads and writes message rows in SQL Server across two tables: Cat_Messages holds live messages
 * and Cat_MessagesHistory holds archived ones. Each query builds its SQL text from the column-list
 * properties plus a filter. It then hands the text to DBAccessor with this object as the
 * result-set processor, so ProcessResultSet turns each returned row into a MsgModel. Most reads
 * UNION ALL both tables with the same filter, so a message is found in whichever table holds it.
 * Paged reads pair a count query with a row-numbered query built from one shared filter. Finishing
 * a message copies its rows into history, deletes them from the live table, then stamps the
 * history copy, in that order.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;



namespace tordenia.os.CATone.Msg
{
	/// <summary>
	/// 消息数据库存取器
	/// </summary>
	public class MsgDaoSqlServer : DaoBase, MsgDao, DBResultSetProcessor
	{
		/// <summary>
		/// 查找消息语句
		/// </summary>
		protected virtual string SQL_GET
		{
			get
			{
				// The CASE falls back to the first matching Cat_User.UserName when the stored
				// ToUserName is NULL or empty. The AutoId-first column order matches
				// SQL_INSERT_HISTORY, which is what lets the two be joined into one INSERT ...
				// SELECT.
				return @"SELECT AutoId,[From],[To],ToUserType,(case when isnull(ToUserName,'')='' then (select top 1 UserName from Cat_User where UserID=Cat_Messages.[To]) else ToUserName end) ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9,FieldName10,FieldValue10
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime
                          FROM Cat_Messages";
			}
		}

		/// <summary>
		/// 查找消息返回带行记录
		/// </summary>
		protected virtual string SQL_GET_WITH_ROWNUM
		{
			get
			{
				// Has no FROM clause: callers append "FROM (union of SQL_GET and SQL_GET_HISTORY)
				// AS tempCat_Messages". The plain ToUserName here therefore already carries the
				// inner queries' Cat_User fallback. RowNum numbers the combined rows newest first
				// by CDateTime.
				return @"SELECT (ROW_NUMBER() OVER(ORDER BY CDateTime DESC)) AS RowNum,AutoId,[From],[To],ToUserType,ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9,FieldName10,FieldValue10
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime";
			}
		}

		/// <summary>
		/// 插入消息语句
		/// </summary>
		protected virtual string SQL_INSERT
		{
			get
			{
				// Only the column list, without AutoId, so the live table assigns the ID itself.
				// AddMsg appends the VALUES clause, and its append order must follow this column
				// order exactly.
				return @"INSERT INTO Cat_Messages([From],[To],ToUserType,ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9,FieldName10,FieldValue10
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime)";
			}
		}

		/// <summary>
		/// 从历史消息记录中查询消息语句
		/// </summary>
		protected virtual string SQL_GET_HISTORY
		{
			get
			{
				// Same projection as SQL_GET but over the history table, so both halves of every
				// UNION ALL have identical columns.
				return @"SELECT AutoId,[From],[To],ToUserType,(case when isnull(ToUserName,'')='' then (select top 1 UserName from Cat_User where UserID=Cat_MessagesHistory.[To]) else ToUserName end) ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9,FieldName10,FieldValue10
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime
                          FROM Cat_MessagesHistory";
			}
		}

		/// <summary>
		/// 插入历史消息记录语句
		/// </summary>
		protected virtual string SQL_INSERT_HISTORY
		{
			get
			{
				// Includes AutoId, so an archived row keeps the ID it had in Cat_Messages.
				// GetMsg(long) and the ID-based updates can then keep finding a message after it
				// moves.
				return @"INSERT INTO Cat_MessagesHistory(AutoId,[From],[To],ToUserType,ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9,FieldName10,FieldValue10
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime)";
			}
		}

		/// <summary>
		/// 处理消息查询结果
		/// </summary>
		/// <param name="row">消息查询结果行记录</param>
		public object ProcessResultSet(DataRow row)
		{
			// Called once per result row when this object is passed to DBAccessor as the
			// processor.
			MsgModel msg = new MsgModel();

			// AutoID, From, To and MsgType are converted without a DBNull check, so a NULL in any
			// of them makes Convert throw InvalidCastException. The lookup "AutoID" still matches
			// the selected "AutoId" because DataRow name lookup falls back to a case-insensitive
			// match.
			msg.MsgID = Convert.ToInt64(row["AutoID"]);
			msg.From = Convert.ToInt32(row["From"]);
			msg.To = Convert.ToInt32(row["To"]);
			// Nullable columns are only copied when not DBNull; otherwise the model keeps whatever
			// default MsgModel gives that property.
			if (DBNull.Value != row["ToUserType"])
			{
				msg.ToUserType = Convert.ToInt32(row["ToUserType"]);
			}
			// Convert.ToString turns DBNull into an empty string, so text fields come back as ""
			// rather than null when the column is NULL.
			msg.ToUserName = Convert.ToString(row["ToUserName"]);
			// The stored integer is cast straight to the enum, so a value with no matching member
			// still yields an enum value rather than an error.
			msg.MsgType = (CatMsgType)Convert.ToInt32(row["MsgType"]);
			// 消息头
			msg.Header = Convert.ToString(row["Header"]);
			// 字段1
			msg.FieldName1 = Convert.ToString(row["FieldName1"]);
			msg.FieldValue1 = Convert.ToString(row["FieldValue1"]);
			// 字段2
			msg.FieldName2 = Convert.ToString(row["FieldName2"]);
			msg.FieldValue2 = Convert.ToString(row["FieldValue2"]);
			// 字段3
			msg.FieldName3 = Convert.ToString(row["FieldName3"]);
			msg.FieldValue3 = Convert.ToString(row["FieldValue3"]);
			// 字段4
			msg.FieldName4 = Convert.ToString(row["FieldName4"]);
			msg.FieldValue4 = Convert.ToString(row["FieldValue4"]);
			// 字段5
			msg.FieldName5 = Convert.ToString(row["FieldName5"]);
			msg.FieldValue5 = Convert.ToString(row["FieldValue5"]);
			// 字段6
			msg.FieldName6 = Convert.ToString(row["FieldName6"]);
			msg.FieldValue6 = Convert.ToString(row["FieldValue6"]);
			// 字段7
			msg.FieldName7 = Convert.ToString(row["FieldName7"]);
			msg.FieldValue7 = Convert.ToString(row["FieldValue7"]);
			// 字段8
			msg.FieldName8 = Convert.ToString(row["FieldName8"]);
			msg.FieldValue8 = Convert.ToString(row["FieldValue8"]);
			// 字段9
			msg.FieldName9 = Convert.ToString(row["FieldName9"]);
			msg.FieldValue9 = Convert.ToString(row["FieldValue9"]);
			// 字段10
			msg.FieldName10 = Convert.ToString(row["FieldName10"]);
			msg.FieldValue10 = Convert.ToString(row["FieldValue10"]);
			// 备注
			msg.Remark = Convert.ToString(row["Remark"]);
			// 消息源的key
			msg.SourceKey = Convert.ToString(row["SourceKey"]);
			// AddMsg writes NULL for CatMsgSourceStatus.UnKnow, so a NULL here leaves the model at
			// its default SourceStatus.
			if (DBNull.Value != row["SourceStatus"])
			{
				msg.SourceStatus = (CatMsgSourceStatus)Convert.ToInt32(row["SourceStatus"]);
			}
			if (DBNull.Value != row["AreaID"])
			{
				msg.AreaID = Convert.ToInt32(row["AreaID"]);
			}
			if (DBNull.Value != row["AreaAuditor"])
			{
				msg.AreaAuditor = Convert.ToInt32(row["AreaAuditor"]);
			}
			if (DBNull.Value != row["Status"])
			{
				msg.Status = (CatMsgStatus)Convert.ToInt32(row["Status"]);
			}
			msg.Remark = row["Remark"].ToString();
			if (DBNull.Value != row["CDateTime"])
			{
				msg.CreateDate = Convert.ToDateTime(row["CDateTime"]);
			}
			if (DBNull.Value != row["LMDateTime"])
			{
				msg.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
			}

			// Returned as object; DBAccessor.Query<MsgModel> is given this processor and returns a
			// typed list.
			return msg;
		}

		/// <summary>
		/// 取得消息
		/// </summary>
		/// <param name="msgId">消息ID</param>
		/// <returns>消息，如果不存在返回NULL</returns>
		public MsgModel GetMsg(long msgId)
		{
			// {2} is repeated on both sides of the UNION ALL, so the ID is looked up in the live
			// table and in history at once.
			string sql = string.Format(@"{0} WHERE autoId = {2} UNION ALL {1} WHERE autoId = {2}",
			   SQL_GET, SQL_GET_HISTORY, msgId);
			List<MsgModel> result = DBAccessor.Query<MsgModel>(sql, this);
			// There is no ORDER BY, so if the same AutoId were in both tables, which row comes
			// first is up to SQL Server. A null or empty result yields null.
			return result != null && result.Count > 0 ? result[0] : null;
		}

		/// <summary>
		/// 取得消息
		/// </summary>
		/// <param name="sourceKey">消息相关业务实体的key</param>
		/// <returns>消息，如果不存在返回NULL</returns>
		public MsgModel GetMsg(string sourceKey)
		{
			// The key from GetFieldValueSql is placed inside single quotes, and the same text
			// filters both tables.
			string sql = string.Format(@"{0} WHERE SourceKey='{2}' UNION ALL {1} WHERE SourceKey='{2}'",
			   SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(sourceKey));
			List<MsgModel> result = DBAccessor.Query<MsgModel>(sql, this);
			return result != null && result.Count > 0 ? result[0] : null;
		}


		/// <summary>
		/// 利用 消息源的key、msgtype 类型取得最上面的数据
		/// </summary>
		/// <param name="sourceKey">消息相关业务实体的key</param>
		/// <param name="msgType">消息类型</param>
		/// <returns>消息，如果不存在返回NULL</returns>
		public MsgModel GetMsg(string sourceKey, CatMsgType msgType)
		{
			// Takes the first row of GetMsgList, which has no ORDER BY, so "first" is whatever
			// order the union returns.
			List<MsgModel> msgList = this.GetMsgList(sourceKey, msgType);
			return msgList != null && msgList.Count > 0 ? msgList[0] : null;
		}

		/// <summary>
		/// 取得消息通过 消息相关业务实体的key 和 消息类型
		/// </summary>
		/// <param name="sourceKey">消息相关业务实体的key</param>
		/// <param name="msgType">消息类型</param>
		/// <returns>消息List</returns>
		public List<MsgModel> GetMsgList(string sourceKey, CatMsgType msgType)
		{
			// The enum is cast to its integer value, so MsgType is compared as a number.
			string sql = string.Format(@"{0} WHERE SourceKey='{2}' and MsgType={3} UNION ALL {1} WHERE SourceKey='{2}' and MsgType={3}",
			   SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(sourceKey), (int)msgType);
			return DBAccessor.Query<MsgModel>(sql, this);
		}

		/// <summary>
		/// 取得锁车请求消息
		/// </summary>
		/// <param name="licensePlate">消息字段3</param>
		/// <returns>消息，如果不存在返回NULL</returns>
		public MsgModel GetLockCarMsg(string licensePlate)
		{
			// Searches only Cat_Messages, not history. Matches on FieldValue3 plus a fixed MsgType
			// and SourceStatus, and sorts newest first so result[0] is the latest request.
			string sql = string.Format(@"{0} WHERE FieldValue3='{1}' and MsgType={2} and SourceStatus={3} ORDER BY CDateTime DESC",
				SQL_GET, GetFieldValueSql(licensePlate), 11, 1);
			List<MsgModel> result = DBAccessor.Query<MsgModel>(sql, this);
			return result != null && result.Count > 0 ? result[0] : null;
		}

		/// <summary>
		/// 取得消息列表
		/// </summary>
		/// <param name="userId">消息所属用户ID</param>
		/// <param name="afterMsgId">大于此消息ID</param>
		/// <returns>消息列表</returns>
		public virtual List<MsgModel> GetNewMsgList(int userId, long afterMsgId = 0)
		{
			// The trailing ORDER BY sorts the whole union by CDateTime descending. Only messages
			// with Status New that are addressed to the user or to the user as AreaAuditor are
			// returned. With the default afterMsgId 0 all such messages qualify; with 120, only
			// IDs 121 and up.
			string sql = string.Format(@"{0} WHERE ([To]={2} OR AreaAuditor={2}) AND Status = {3} AND autoId > {4} 
                UNION ALL {1} WHERE ([To]={2} OR AreaAuditor={2}) AND Status = {3} AND autoId > {4} ORDER BY CDateTime DESC",
			  SQL_GET, SQL_GET_HISTORY, userId, CatMsgStatus.New.ToString("D"), afterMsgId);
			// Returns DBAccessor's list as is; unlike the GetMsg overloads there is no null check
			// here.
			return DBAccessor.Query<MsgModel>(sql, this);
		}

		/// <summary>
		/// 取得消息列表
		/// </summary>
		/// <param name="userId">消息所属用户ID</param>
		/// <param name="maxMsgId">消息ID小于等于此值</param>
		/// <param name="queryFormat">查询条件</param>
		/// <returns>消息列表</returns>
		public virtual DBQueryResult<MsgModel> GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null)
		{
			// An empty filter adds nothing, so maxMsgId 0 or below pages over every message of the
			// user.
			string filterMaxMsgId = string.Empty;
			if (maxMsgId > 0)
			{
				// For example, maxMsgId 500 appends " AND AUTOID<=500" to both halves of both
				// queries.
				filterMaxMsgId = string.Format(" AND AUTOID<={0}", maxMsgId);
			}
			// Sums the two per-table counts to get the total for paging. For example, 7 live and
			// 30 archived give 37. It uses exactly the same filter as the row query, so the total
			// matches the rows paged.
			string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages WHERE ([To]={0} OR AreaAuditor={0}){1} 
                UNION ALL 
                SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory WHERE ([To]={0} OR AreaAuditor={0}){1}) AS temp", userId, filterMaxMsgId);
			// Placeholders {3} and {4} are reused in both halves, so live and history rows are
			// filtered the same way before RowNum is assigned.
			string sql = string.Format(@"{0} FROM ({1} WHERE ([To]={3} OR AreaAuditor={3}){4} UNION ALL {2} WHERE ([To]={3} OR AreaAuditor={3}){4}) AS tempCat_Messages",
				SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, userId, filterMaxMsgId);
			return DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
		}

		/// <summary>
		/// 获取提示消息列表
		/// </summary>
		/// <param name="userId">消息所属用户ID</param>
		/// <param name="queryFormat">查询条件</param>
		/// <returns>消息列表</returns>
		public virtual DBQueryResult<MsgModel> GetPromptMsgList(int userId, DBQueryFormat queryFormat = null)
		{
			// The eight MsgType values are plugged in as their integer form through ToString("D").
			string filter = @"WHERE ([To]={0} OR AreaAuditor={0}) AND (MsgType={1} OR MsgType={2} OR MsgType={3} OR MsgType={4} OR MsgType={5} OR MsgType={6} OR MsgType={7} OR MsgType={8})";
			filter = string.Format(filter, userId, CatMsgType.VehicleAlarm_Collision.ToString("D"), CatMsgType.VehicleAlarm_HighTemp.ToString("D"), CatMsgType.VehicleAlarm_HighVoltage.ToString("D"), CatMsgType.VehicleAlarm_LowVehicle.ToString("D"), CatMsgType.CarRepair_Authorize.ToString("D"), CatMsgType.CarRepair_Review.ToString("D"), CatMsgType.CarRepair_Completion.ToString("D"), CatMsgType.IployeeLeave.ToString("D"));
			// Same filter on both tables, so the summed count agrees with the rows QueryWithFormat
			// pages through.
			string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", filter);
			string sql = string.Format(@"{0} FROM ({1} {3} UNION ALL {2} {3}) AS tempCat_Messages",
				SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, filter);
			return DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
		}

		/// <summary>
		/// 取得搜索的WHERE语句
		/// </summary>
		/// <param name="searchModel">搜索条件</param>
		/// <returns>搜索的WHERE语句</returns>
		protected virtual string GetWhere(int userId, MsgModel searchModel)
		{
			// 用户
			string where = string.Format("WHERE ([To]={0} OR AreaAuditor={0})", userId);
			// When MsgTypes is set, the single MsgType is ignored. Otherwise MsgType is always
			// filtered, even if left at its default value.
			if (!string.IsNullOrWhiteSpace(searchModel.MsgTypes))
			{
				where += string.Format(" and ({0})", SqlUtil.GetSqlWhere("MsgType", searchModel.MsgTypes));
			}
			else
			{
				where += string.Format(" and MsgType={0}", searchModel.MsgType.ToString("D"));
			}
			// Blank or whitespace-only values are skipped, so an unset field does not restrict the
			// search.
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue1))
			{
				where += string.Format(" and FieldValue1='{0}'", GetFieldValueSql(searchModel.FieldValue1));
			}
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue2))
			{
				where += string.Format(" and FieldValue2='{0}'", GetFieldValueSql(searchModel.FieldValue2));
			}
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue3))
			{
				where += string.Format(" and FieldValue3='{0}'", GetFieldValueSql(searchModel.FieldValue3));
			}
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue4))
			{
				where += string.Format(" and FieldValue4='{0}'", GetFieldValueSql(searchModel.FieldValue4));
			}
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue5))
			{
				where += string.Format(" and FieldValue5='{0}'", GetFieldValueSql(searchModel.FieldValue5));
			}
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue6))
			{
				where += string.Format(" and FieldValue6='{0}'", GetFieldValueSql(searchModel.FieldValue6));
			}
			// FieldValue7 is the only substring match (LIKE '%x%'); FieldValue1 to FieldValue6
			// must match exactly.
			if (!string.IsNullOrWhiteSpace(searchModel.FieldValue7))
			{
				where += string.Format(" and FieldValue7 like '%{0}%'", GetFieldValueSql(searchModel.FieldValue7));
			}
			// -1 marks AreaID as unset. AreaID and AreaIDs can both apply, and they are ANDed
			// together.
			if (searchModel.AreaID != -1)
			{
				where += string.Format(" and AreaID={0}", searchModel.AreaID);
			}
			if (!string.IsNullOrWhiteSpace(searchModel.AreaIDs))
			{
				where += string.Format(" and ({0})", SqlUtil.GetSqlWhere("AreaID", searchModel.AreaIDs));
			}
			// The enum is cast to int so that -1 can mark "no source-status filter".
			if ((int)searchModel.SourceStatus != -1)
			{
				// UnKnow also matches NULL because AddMsg stores NULL for UnKnow, so this case
				// must cover both forms.
				if (searchModel.SourceStatus == CatMsgSourceStatus.UnKnow)
				{
					where += string.Format(" and ( SourceStatus={0} or SourceStatus is null)", searchModel.SourceStatus.ToString("D"));
				}
				else
				{
					where += string.Format(" and SourceStatus={0}", searchModel.SourceStatus.ToString("D"));
				}
			}
			// The date text from GetFieldValueSql is appended without quotes around it, so that
			// text must already be a complete SQL literal. AddMsg relies on the same form.
			if (!DateUtil.IsEmpty(searchModel.ChargeTimeStart))
			{
				where += string.Format(" and CDateTime>={0}", GetFieldValueSql(searchModel.ChargeTimeStart));
			}
			if (!(DateUtil.IsEmpty(searchModel.ChargeTimeEnd)))
			{
				where += string.Format(" and CDateTime<={0}", GetFieldValueSql(searchModel.ChargeTimeEnd));
			}
			return where;
		}

		/// <summary>
		/// 搜索消息列表
		/// </summary>
		/// <param name="userId">消息所属用户ID</param>
		/// <param name="searchModel">搜索条件</param>
		/// <param name="queryFormat">查询条件</param>
		/// <returns>消息列表</returns>
		public virtual DBQueryResult<MsgModel> SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null)
		{
			// One WHERE string feeds both the count query and the row query, across both tables,
			// keeping total and page contents consistent.
			string where = GetWhere(userId, searchModel);
			string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", where);
			string sql = string.Format(@"{0} FROM ({1} {3} UNION ALL {2} {3}) AS tempCat_Messages",
				SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, where);
			return DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
		}

		/// <summary>
		/// 取得用户的申请消息列表
		/// </summary>
		/// <param name="queryFormat">查询条件，只有 pageIndex 和 pageSize 才有效</param>
		/// <param name="userId">消息所属用户ID</param>
		/// <returns>消息列表</returns>
		public virtual DBQueryResult<MsgModel> GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat)
		{
			// Filters by sender ([From]) rather than recipient, so it lists requests this user
			// sent.
			string filter = string.Format(@"WHERE [From]={0} AND (MsgType={1} OR MsgType={2})", userId, CatMsgType.CarRepair_AuthorizeRequest.ToString("D"), CatMsgType.CarRepair_CompletionRequest.ToString("D"));
			string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", filter);
			string sql = string.Format(@"{0} FROM ({1} {3} UNION ALL {2} {3}) AS tempCat_Messages",
				SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, filter);
			return DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
		}

		/// <summary>
		/// 取得用户待处理的接收申请消息列表
		/// </summary>
		/// <param name="queryFormat">查询条件，只有 pageIndex 和 pageSize 才有效</param>
		/// <param name="userId">消息所属用户ID</param>
		/// <returns>消息列表</returns>
		public virtual DBQueryResult<MsgModel> GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat)
		{
			// The mirror of GetSendedRequestMsgList: same request types, but matched on the
			// recipient or area auditor.
			string filter = string.Format(@"WHERE ([To]={0} OR AreaAuditor={0}) AND (MsgType={1} OR MsgType={2})", userId, CatMsgType.CarRepair_AuthorizeRequest.ToString("D"), CatMsgType.CarRepair_CompletionRequest.ToString("D"));
			string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", filter);
			string sql = string.Format(@"{0} FROM ({1} {3} UNION ALL {2} {3}) AS tempCat_Messages",
				SQL_GET_WITH_ROWNUM, SQL_GET, SQL_GET_HISTORY, filter);
			return DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
		}

		/// <summary>
		/// 消息是否已经存在
		/// </summary>
		/// <param name="sourceKey">消息源的key</param>
		/// <param name="msgType">消息类型</param>
		/// <returns>true 存在，false 不存在</returns>
		public bool ExistMsg(string sourceKey, CatMsgType msgType)
		{
			// Counts in both tables, so a message already moved to history still counts as
			// existing.
			string filter = string.Format(@"WHERE SourceKey='{0}' AND MsgType={1}", GetFieldValueSql(sourceKey), msgType.ToString("D"));
			string sql = string.Format(@"SELECT SUM(count) FROM (SELECT COUNT(1) AS count FROM Cat_MessagesHistory {0} UNION ALL SELECT COUNT(1) AS count FROM Cat_Messages {0}) AS temp", filter);
			object count = DBAccessor.ExecuteScalar(sql);
			// The scalar is the SUM of the two counts, parsed from text. A null scalar gives
			// false.
			return count != null && int.Parse(count.ToString()) > 0;
		}

		/// <summary>
		/// 消息是否已经存在
		/// </summary>
		/// <param name="areaId">区域ID，区域管理员或区域低级别的管理员或车主，可以保证消息群发过滤</param>
		/// <param name="sourceKey">消息源的key</param>
		/// <param name="msgType">消息类型</param>
		/// <returns>true 存在，false 不存在</returns>
		public bool ExistMsg(int areaId, string sourceKey, CatMsgType msgType)
		{
			// Adding AreaID narrows the check to one area, so the same source and type can still
			// be sent once per area.
			string filter = string.Format(@"WHERE SourceKey='{0}' AND MsgType={1} AND AreaID={2}", GetFieldValueSql(sourceKey), msgType.ToString("D"), areaId);
			string sql = string.Format(@"SELECT SUM(count) FROM (SELECT COUNT(1) AS count FROM Cat_MessagesHistory {0} UNION ALL SELECT COUNT(1) AS count FROM Cat_Messages {0}) AS temp", filter);
			object count = DBAccessor.ExecuteScalar(sql);
			return count != null && int.Parse(count.ToString()) > 0;
		}

		/// <summary>
		/// 添加消息
		/// </summary>
		/// <param name="model">消息</param>
		/// <returns>1 表成功，0 表失败</returns>
		public int AddMsg(MsgModel model)
		{
			// One timestamp is captured, so when both dates are empty CreateDate and UpdateDate
			// get the same value.
			DateTime now = DateTime.Now;
			if (DateUtil.IsEmpty(model.CreateDate))
			{
				model.CreateDate = now;
			}
			if (DateUtil.IsEmpty(model.UpdateDate))
			{
				model.UpdateDate = now;
			}

			// The values below must be appended in the column order of SQL_INSERT; adding or
			// moving a column means changing both.
			StringBuilder sql = new StringBuilder(SQL_INSERT);
			sql.Append(" VALUES(");
			// Numeric and enum values are appended bare; text values are wrapped in single quotes
			// around GetFieldValueSql output.
			sql.Append("").Append(model.From).Append(",");
			sql.Append("").Append(model.To).Append(",");
			sql.Append("").Append(model.ToUserType).Append(",");
			sql.Append("'").Append(GetFieldValueSql(model.ToUserName)).Append("',");
			// MsgType is written as its integer value through ToString("D"), matching how every
			// query compares it.
			sql.Append("").Append(model.MsgType.ToString("D")).Append(",");
			// 消息头
			sql.Append("'").Append(GetFieldValueSql(model.Header)).Append("',");
			// 字段1
			if (model.FieldName1 == null)
			{
				// For fields 1 to 7 only a null name writes NULL, and it writes NULL for both name
				// and value even if the value is set. An empty-string name is still stored as ''.
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName1)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue1)).Append("',");
			}
			// 字段2
			if (model.FieldName2 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName2)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue2)).Append("',");
			}
			// 字段3
			if (model.FieldName3 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName3)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue3)).Append("',");
			}
			// 字段4
			if (model.FieldName4 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName4)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue4)).Append("',");
			}
			// 字段5
			if (model.FieldName5 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName5)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue5)).Append("',");
			}
			// 字段6
			if (model.FieldName6 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName6)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue6)).Append("',");
			}
			// 字段7
			if (model.FieldName7 == null)
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName7)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue7)).Append("',");
			}
			// 字段8
			if (string.IsNullOrEmpty(model.FieldName8))
			{
				// Fields 8 to 10 use IsNullOrEmpty, so an empty name here also writes NULL for
				// both the name and the value.
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName8)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue8)).Append("',");
			}
			// 字段9
			if (string.IsNullOrEmpty(model.FieldName9))
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName9)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue9)).Append("',");
			}
			// 字段10
			if (string.IsNullOrEmpty(model.FieldName10))
			{
				sql.Append("null,null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.FieldName10)).Append("',");
				sql.Append("'").Append(GetFieldValueSql(model.FieldValue10)).Append("',");
			}
			// 备注
			if (string.IsNullOrEmpty(model.Remark))
			{
				sql.Append("null,");
			}
			else
			{
				sql.Append("'").Append(GetFieldValueSql(model.Remark)).Append("',");
			}
			// 消息源的key
			sql.Append("'").Append(GetFieldValueSql(model.SourceKey)).Append("',");
			if (model.SourceStatus == CatMsgSourceStatus.UnKnow)
			{
				// UnKnow is stored as NULL rather than its number. This is why GetWhere's UnKnow
				// filter also matches SourceStatus IS NULL.
				sql.Append("null,");
			}
			else
			{
				sql.Append("").Append(model.SourceStatus.ToString("D")).Append(",");
			}
			// AreaID, AreaAuditor and Status are always written as numbers, never NULL.
			sql.Append("").Append(model.AreaID).Append(",");
			sql.Append("").Append(model.AreaAuditor).Append(",");
			sql.Append("").Append(model.Status.ToString("D")).Append(",");
			// Dates are appended without quotes, like in GetWhere, so the GetFieldValueSql output
			// must be a full literal.
			sql.Append(GetFieldValueSql(model.CreateDate)).Append(",");
			sql.Append(GetFieldValueSql(model.UpdateDate));
			sql.Append(")");

			// ExecuteIdentity's result becomes the new message ID and is written back into the
			// caller's model.
			model.MsgID = DBAccessor.ExecuteIdentity(sql.ToString());
			// Success is judged only by a positive ID: 1 when an ID came back, otherwise 0.
			return model.MsgID > 0 ? 1 : 0;
		}

		/// <summary>
		/// 移动消息到历史
		/// </summary>
		/// <param name="msgId">消息ID</param>
		/// <param name="status">消息状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public virtual int MoveHistory(long msgId, CatMsgStatus status)
		{
			// Order matters: the row is copied into history (keeping AutoId), deleted from
			// Cat_Messages, then its history copy gets the new Status and LMDateTime. Swapping the
			// first two statements would lose the row; updating before the copy would miss it.
			return DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE autoId={3};
                DELETE FROM Cat_Messages WHERE autoId={3};
                UPDATE Cat_MessagesHistory SET Status={2},LMDateTime={4} WHERE autoId={3};",
				SQL_INSERT_HISTORY, SQL_GET, status.ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
		}

		/// <summary>
		/// 更新消息状态，不更新来源状态
		/// </summary>
		/// <param name="msgId">消息ID</param>
		/// <param name="status">消息状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public virtual int UpdateMsgStatus(long msgId, CatMsgStatus status)
		{
			// Runs the update against both tables, since the message may be in either one;
			// normally only one of them has the ID.
			return DBAccessor.ExecuteNonQuery(string.Format(@"
                UPDATE Cat_Messages SET Status={0},LMDateTime={2} WHERE autoId={1};
                UPDATE Cat_MessagesHistory SET Status={0},LMDateTime={2} WHERE autoId={1}",
				status.ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
		}

		/// <summary>
		/// 更新消息状态
		/// </summary>
		/// <param name="sourceKey">消息源的key</param>
		/// <param name="msgStatus">消息状态</param>
		/// <param name="sourceStatus">消息源状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public virtual int UpdateMsgStatus(string sourceKey, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus)
		{
			string sql = null;
			// Processed moves every live message with this source key into history. Any other
			// status only updates live rows, and rows already in history keep their old values.
			if (msgStatus == CatMsgStatus.Processed)
			{
				// Same copy, delete, stamp order as MoveHistory, but matched by sourceKey, so
				// several messages can move in one call.
				sql = string.Format(@"{0} {1} WHERE sourceKey='{2}';
                    DELETE FROM Cat_Messages WHERE sourceKey='{2}';
                    UPDATE Cat_MessagesHistory SET Status={3},SourceStatus={4},LMDateTime={5} WHERE sourceKey='{2}';",
					SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(sourceKey), msgStatus.ToString("D"), sourceStatus.ToString("D"),
					GetFieldValueSql(DateTime.Now));
			}
			else
			{
				// The source status is changed along with the message status, unlike
				// UpdateMsgStatus(long, CatMsgStatus).
				sql = string.Format(@"
                    UPDATE Cat_Messages SET Status={1},SourceStatus={2},LMDateTime={3} WHERE sourceKey='{0}';",
					GetFieldValueSql(sourceKey), msgStatus.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now));
			}
			return DBAccessor.ExecuteNonQuery(sql);
		}
		/// <summary>
		/// 更新消息状态
		/// </summary>
		/// <param name="msgId">消息的ID</param>
		/// <param name="msgStatus">消息状态</param>
		/// <param name="sourceStatus">消息源状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public int UpdateMsgStatus(long msgId, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus)
		{
			string sql = null;
			// Same rule as the sourceKey overload, but it acts on a single message chosen by ID.
			if (msgStatus == CatMsgStatus.Processed)
			{
				sql = string.Format(@"{0} {1} WHERE AutoId={2};
                    DELETE FROM Cat_Messages WHERE AutoId={2};
                    UPDATE Cat_MessagesHistory SET Status={3},SourceStatus={4},LMDateTime={5} WHERE AutoId={2};",
					SQL_INSERT_HISTORY, SQL_GET, msgId, msgStatus.ToString("D"), sourceStatus.ToString("D"),
					GetFieldValueSql(DateTime.Now));
			}
			else
			{
				sql = string.Format(@"
                    UPDATE Cat_Messages SET Status={1},SourceStatus={2},LMDateTime={3} WHERE AutoId={0};",
					msgId, msgStatus.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now));
			}
			return DBAccessor.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// 更新消息处理状态
		/// </summary>
		/// <param name="msgType">消息类型</param>
		/// <param name="sourceKey">消息源的key</param>
		/// <param name="sourceStatus">处理状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public virtual int UpdateMsgSourceStatus(CatMsgType msgType, string sourceKey, CatMsgSourceStatus sourceStatus)
		{
			// The second MsgType slot adds CarRepair_CompletionRequest when the type is
			// CarRepair_AuthorizeRequest. For any other type it repeats the same type, which makes
			// the OR a single match. The matched rows always move to history marked Processed.
			return DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE sourceKey='{2}' AND (MsgType={3} OR MsgType={4});
                DELETE FROM Cat_Messages WHERE sourceKey='{2}' AND (MsgType={3} OR MsgType={4});
                UPDATE Cat_MessagesHistory SET Status={5},SourceStatus={6},LMDateTime={7} WHERE sourceKey='{2}' AND (MsgType={3} OR MsgType={4});",
				SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(sourceKey), msgType.ToString("D"), msgType == CatMsgType.CarRepair_AuthorizeRequest ? CatMsgType.CarRepair_CompletionRequest.ToString("D") : msgType.ToString("D"), CatMsgStatus.Processed.ToString("D"), sourceStatus.ToString("D"),
				GetFieldValueSql(DateTime.Now)));
		}
		/// <summary>
		/// 更新消息处理状态
		/// </summary>
		/// <param name="msgId">消息ID</param>
		/// <param name="sourceStatus">处理状态</param>
		/// <returns>更新记录数，0表示失败</returns>
		public virtual int UpdateMsgSourceStatus(long msgId, LockCarStatus sourceStatus)
		{
			int int_return = 0;
			// Over and Refuse end the request: the message moves to history marked Processed. Any
			// other LockCarStatus only marks the live message Read.
			if (sourceStatus == LockCarStatus.Over || sourceStatus == LockCarStatus.Refuse)
			{
				// The LockCarStatus is written to SourceStatus as its integer through
				// ToString("D"), so it shares that column with CatMsgSourceStatus values.
				int_return = DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE AutoID={2};
                        DELETE FROM Cat_Messages WHERE AutoID={2};
                        UPDATE Cat_MessagesHistory SET Status={3},SourceStatus={4},LMDateTime={5} WHERE AutoID={2};",
								SQL_INSERT_HISTORY, SQL_GET, msgId, CatMsgStatus.Processed.ToString("D"), sourceStatus.ToString("D"),
								GetFieldValueSql(DateTime.Now)));
			}
			else
			{
				// Only Cat_Messages is updated, so a message already in history is left unchanged.
				int_return = DBAccessor.ExecuteNonQuery(string.Format(@"
                        UPDATE Cat_Messages SET Status={1},SourceStatus={2},LMDateTime={3} WHERE AutoID={0};",
								msgId, CatMsgStatus.Read.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now)));
			}
			return int_return;
		}

		/// <summary>
		/// 彻底删除消息（不再放到历史消息记录中）
		/// </summary>
		/// <param name="msgId">消息ID</param>
		/// <returns>1 表成功，0 表失败</returns>
		public virtual int DeleteMsg(long msgId)
		{
			// Deletes from both tables and does not archive, so the message is gone for good
			// wherever it was.
			return DBAccessor.ExecuteNonQuery(string.Format(@"DELETE FROM Cat_Messages WHERE autoId = {0};DELETE FROM Cat_MessagesHistory WHERE autoId = {0};", msgId));
		}

		/// <summary>
		/// 彻底删除消息（不再放到历史消息记录中）
		/// </summary>
		/// <param name="msgType">消息类型</param>
		/// <param name="sourceKey">消息源的key</param>
		/// <returns>1 表成功，0 表失败</returns>
		public int DeleteMsg(CatMsgType msgType, string sourceKey)
		{
			// Removes every message of this type with the key, live and archived.
			return DBAccessor.ExecuteNonQuery(string.Format(@"DELETE FROM Cat_Messages WHERE MsgType={0} and sourceKey='{1}' ;DELETE FROM Cat_MessagesHistory WHERE MsgType={0} and sourceKey='{1}';", msgType.ToString("D"), GetFieldValueSql(sourceKey)));
		}

		/// <summary>
		/// 根据消息类型获取当前用户未读消息的个数
		/// </summary>
		/// <param name="userId">消息所属用户ID</param>
		/// <returns>未读消息的个数</returns>
		public virtual int GetNewMsgCount(int userId, params CatMsgType[] msgTypes)
		{
			// Counts only Cat_Messages: archived messages never count as new.
			StringBuilder sql = new StringBuilder("SELECT COUNT(1) FROM Cat_Messages WHERE");
			sql.Append(string.Format(" ([To]={0} OR AreaAuditor={0})", userId));
			sql.Append(" AND [Status]=").Append(CatMsgStatus.New.ToString("D"));
			// A null or empty msgTypes array leaves out the type filter, counting New messages of
			// every type.
			if (msgTypes != null && msgTypes.Length > 0)
			{
				sql.Append(" AND (");
				// Builds an OR chain. For example, two types with values 3 and 5 give " AND
				// (MsgType=3 OR MsgType=5)"; " OR " is added only before the second and later
				// items.
				for (int i = 0; i < msgTypes.Length; i++)
				{
					if (i != 0)
					{
						sql.Append(" OR ");
					}
					sql.Append("MsgType=").Append(msgTypes[i].ToString("D"));
				}
				sql.Append(")");
			}

			object count = DBAccessor.ExecuteScalar(sql.ToString());
			// A null or DBNull scalar gives 0 instead of throwing.
			return count != null && DBNull.Value != count ? Convert.ToInt32(count) : 0;
		}
	}
}
