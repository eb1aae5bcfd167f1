/*
 * Maps employee card-account rows to the entity type and back, mostly through stored procedures
 * run by DbHelperMSSQL, plus a few inline SQL statements. Write methods bind entity fields to
 * SqlParameter arrays and report success from the count the helper returns. Read methods turn the
 * first or every returned row into entities through DataRowToModel, which fills properties by
 * column name and converts values with ChangeDataType. The two paged lists share the Pageation
 * procedure, which returns a page of rows in its first table and the total count in its second.
 * The POS methods pass card and terminal data to procedures and read the answers from output
 * parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ELVENIX.Interface;

namespace ELVENIX.DAL
{
    /// <summary>
    /// 数据访问类:OCSDemo_Emp
    /// </summary>
    public class OCSDemo_Emp : IOCSDemo_Emp, BaseClass<ELVENIX.Entity.OCSDemo_Emp>
    {
        public OCSDemo_Emp()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCSDemo_Emp model)
        {
            int result;
            // @Empsysid is an output parameter, so index 0 gets no value here; after the procedure
            // fills it, it is read back and returned as the new key.
            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.SmallInt,2) {Direction = ParameterDirection.Output},
					new SqlParameter("@Empid", SqlDbType.VarChar,50),
					new SqlParameter("@Empname", SqlDbType.VarChar,50),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@Cardid", SqlDbType.VarChar,50),
					new SqlParameter("@XFMoney", SqlDbType.Decimal,9),
					new SqlParameter("@XFPassword", SqlDbType.VarChar,50)};
            parameters[1].Value = model.Empid;
            parameters[2].Value = model.Empname;
            parameters[3].Value = model.CardNo;
            parameters[4].Value = model.Cardid;
            parameters[5].Value = model.XFMoney;
            parameters[6].Value = model.XFPassword;

            DbHelperMSSQL.RunProcedure("OCSDemo_Emp_ADD", parameters, out result);
            return Convert.ToInt64(parameters[0].Value);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCSDemo_Emp model)
        {
            int result = 0;
            // Unlike Add and Recharge, Update also sends DailySum and ConsumeSeqNo, and it binds
            // Empsysid as an input taken from the model.
            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.SmallInt,2){ Value= model.Empsysid},
					new SqlParameter("@Empid", SqlDbType.VarChar,50){ Value= model.Empid},
					new SqlParameter("@Empname", SqlDbType.VarChar,50){ Value= model.Empname},
					new SqlParameter("@CardNo", SqlDbType.VarChar,20){ Value= model.CardNo},
					new SqlParameter("@Cardid", SqlDbType.VarChar,50){ Value= model.Cardid},
					new SqlParameter("@XFMoney", SqlDbType.Decimal,9){ Value= model.XFMoney},
					new SqlParameter("@XFPassword", SqlDbType.VarChar,50){ Value= model.XFPassword},
                    new SqlParameter("@DailySum", SqlDbType.Decimal,9){ Value= model.DailySum},
                    new SqlParameter("@ConsumeSeqNo", SqlDbType.VarChar,50){Value = model.ConsumeSeqNo}};
            DbHelperMSSQL.RunProcedure("OCSDemo_Emp_Update", parameters, out result);
            // Returns true only when the count the helper returns through result is above zero;
            // zero or a negative count gives false.
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Recharge(ELVENIX.Entity.OCSDemo_Emp model)
        {
            int result = 0;
            // Binds the same seven fields as Add, but Empsysid is an input set from the model
            // instead of an output read back.
            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.SmallInt,2),
					new SqlParameter("@Empid", SqlDbType.VarChar,50),
					new SqlParameter("@Empname", SqlDbType.VarChar,50),
					new SqlParameter("@CardNo", SqlDbType.VarChar,20),
					new SqlParameter("@Cardid", SqlDbType.VarChar,50),
					new SqlParameter("@XFMoney", SqlDbType.Decimal,9),
					new SqlParameter("@XFPassword", SqlDbType.VarChar,50)};
            parameters[0].Value = model.Empsysid;
            parameters[1].Value = model.Empid;
            parameters[2].Value = model.Empname;
            parameters[3].Value = model.CardNo;
            parameters[4].Value = model.Cardid;
            parameters[5].Value = model.XFMoney;
            parameters[6].Value = model.XFPassword;

            DbHelperMSSQL.RunProcedure("OCSDemo_Emp_Recharge", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        public bool SetConsumptionFrequency(string times2h, string times24h, string amount)
        {
            int result = 0;
            // The three limits are sent as text of up to 10 characters each. No number parsing
            // happens here, so the values go to the procedure exactly as the caller gives them.
            SqlParameter[] parameters = {
					new SqlParameter("@times2h", SqlDbType.VarChar,10),
					new SqlParameter("@times24h", SqlDbType.VarChar,10),
					new SqlParameter("@amount", SqlDbType.VarChar,10)};
            parameters[0].Value = times2h;
            parameters[1].Value = times24h;
            parameters[2].Value = amount;

            DbHelperMSSQL.RunProcedure("OCSDemo_Emp_SetConsumptionFrequency", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        public DataTable GetConsumptionFrequency()
        {
            // Reads the name and value pairs stored under SysType 'Toll'.
            string sql = "select itemName,itemValue from Sys_InfoSet where SysType='Toll'";
            DataSet ds = DbHelperMSSQL.Query(sql);
            // Returns null, not an empty table, when there is no data set, no table or no rows, so
            // callers must check for null.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        public bool Subsidy(ELVENIX.Entity.OCSDemo_Emp model)
        {
            // A missing card number ends the call before any SQL runs.
            if (string.IsNullOrEmpty(model.CardNo))
            {
                return false;
            }
            // Single quotes in CardNo are doubled to keep the literal intact. SubsidyDate must
            // have a value, because reading Value of an empty nullable throws
            // InvalidOperationException. The date is written with milliseconds in yyyy-MM-dd
            // HH:mm:ss.fff form.
            string strSql = string.Format(@" UPDATE OCSDemo_Emp SET SubsidyAmount = {1}, SubsidyDate = '{2}'
            WHERE CardNo = '{0}'", model.CardNo.Replace("'", "''"), model.SubsidyAmount, model.SubsidyDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            var result = DbHelperMSSQL.ExecuteSql(strSql);
            // Success means the helper reported a count above zero for the update.
            return result > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long Empsysid)
        {
            int result = 0;
            // Only the key is sent, and success follows the same positive-count rule as Update.
            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.SmallInt)};
            parameters[0].Value = Empsysid;
            DbHelperMSSQL.RunProcedure("OCSDemo_Emp_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSDemo_Emp GetModel(long Empsysid)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.SmallInt)};
            parameters[0].Value = Empsysid;

            ELVENIX.Entity.OCSDemo_Emp model = new ELVENIX.Entity.OCSDemo_Emp();
            // Only the first row of the first table is mapped. Any further rows are ignored, and
            // no rows gives null.
            DataSet ds = DbHelperMSSQL.RunProcedure("OCSDemo_Emp_GetModel", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public ELVENIX.Entity.OCSDemo_Emp GetModelForCardNO(string CardNO)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@CardNO", SqlDbType.VarChar,20)};
            parameters[0].Value = CardNO;

            ELVENIX.Entity.OCSDemo_Emp model = new ELVENIX.Entity.OCSDemo_Emp();
            // Uses the same lookup pattern as GetModel, keyed by card number through a different
            // procedure.
            DataSet ds = DbHelperMSSQL.RunProcedure("OCSDemo_Emp_GetModelByCardNO", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public ELVENIX.Entity.OCSDemo_Emp GetModelByCardId(string cardId)
        {
            // A null cardId becomes an empty string before its quotes are doubled. Only rows with
            // CardStatus 3 match, and the first match is returned.
            string sql = string.Format(" select * from OCSDemo_Emp where cardId = '{0}' and CardStatus = 3 ", (cardId ?? "").Replace("'", "''"));
            DataSet ds = DbHelperMSSQL.Query(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSDemo_Emp DataRowToModel(DataRow row)
        {
            // A null row still yields a new entity with default property values, not null.
            ELVENIX.Entity.OCSDemo_Emp model = new ELVENIX.Entity.OCSDemo_Emp();
            if (row != null)
            {
                // Each public property of the entity is matched to the column with the same name.
                var properties = model.GetType().GetProperties();
                foreach (var pi in properties)
                {
                    // A property with no matching column makes the row indexer throw, and a failed
                    // conversion throws too. Both are swallowed, so that property keeps its
                    // default and mapping continues with the next one.
                    try
                    {
                        var obj = row[pi.Name];
                        // DBNull columns are skipped, leaving the property at its default.
                        if (!(obj is DBNull))
                        {
                            pi.SetValue(model, ChangeDataType(obj, pi.PropertyType), null);
                        }
                    }
                    catch { }

                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // An empty or blank filter becomes an always-true clause. A given filter is passed as
            // is, so it must carry its own where keyword, as the default does.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // Pageation receives the page size and index, the filter, the table name, the selected
            // columns, the ordering and the key column.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "OCSDemo_Emp";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "Empsysid";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> models = new System.Collections.Generic.List<ELVENIX.Entity.OCSDemo_Emp>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        models.Add(DataRowToModel(row));
                    }
                // The second result table holds the total record count in its first cell.
                // RecordCount stays unchanged when no data set comes back.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }


        public System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> GetSubsidyList(int PageSize, int PageIndex, ELVENIX.Entity.TollConsumeCardCondition condition, string sortField, string sortOrder, ref int RecordCount)
        {
            string strOrderBy = "";
            // sortField is used only when it looks like a dotted identifier: letters, digits,
            // underscores and dots, not starting with a digit. For example, 'tb.CardNo' with
            // 'DESC' gives ' order by tb.CardNo desc'. 'CardNo desc' fails the pattern because of
            // its space, so no ordering is applied.
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField.Trim(), @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                // Any sortOrder other than desc, in any letter case, falls back to asc; a null
                // sortOrder also gives asc.
                string order = string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                strOrderBy = " order by " + sortField.Trim() + " " + order;
            }
            // The filter starts always true so that each condition can be appended with and.
            StringBuilder strWhere = new StringBuilder(" where 1 = 1 ");
            if (!string.IsNullOrWhiteSpace(condition.NumNo))
            {
                // NumNo is a substring match, with single quotes doubled.
                strWhere.AppendFormat(" and NumNo like '%{0}%' ", condition.NumNo.Replace("'", "''"));
            }
            // OrgID and DeptID filter only when positive, so zero or a negative value means no
            // filter.
            if (condition.OrgID > 0)
            {
                strWhere.AppendFormat(" and OrgID = {0} ", condition.OrgID);
            }
            if (condition.DeptID > 0)
            {
                strWhere.AppendFormat(" and DeptID = {0} ", condition.DeptID);
            }
            // The filter is placed after the derived table's alias, not passed as @Condition,
            // because it uses DeptID, OrgID and NumNo, which exist only in tb. Pub_HR_Dept is
            // joined twice: once by DeptID for DeptName and once by OrgID for OrgName. DISTINCT
            // removes duplicate rows the joins can produce.
            string table = string.Format(@" (
                SELECT DISTINCT c.*, u.DeptID,u.OrgID,d.DeptName,o.DeptName OrgName,pc.NumNo
                FROM dbo.OCSDemo_Emp c
                INNER JOIN dbo.Toll_CardInfo tc ON c.CardNo = tc.CardNo AND c.CardStatus = 3
                INNER JOIN dbo.Pub_CardInfo pc ON c.CardNo = pc.CardNo
                INNER JOIN pub_hr_user u ON u.UserNo = c.Empid
                LEFT JOIN dbo.Pub_HR_Dept d ON u.DeptID = d.DeptID
                LEFT JOIN dbo.Pub_HR_Dept o ON u.OrgID = o.DeptID) tb 
                {0}", strWhere);

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // Condition is left empty because the filter is already inside the table text.
            parameters[2].Value = "";
            parameters[3].Value = table;
            parameters[4].Value = "*";
            parameters[5].Value = strOrderBy;
            parameters[6].Value = "Empsysid";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            System.Collections.Generic.IList<ELVENIX.Entity.OCSDemo_Emp> models = new System.Collections.Generic.List<ELVENIX.Entity.OCSDemo_Emp>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        models.Add(DataRowToModel(row));
                    }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return models;
        }

        public ELVENIX.Entity.FindCardResult ConsumeFindCard(string cardId, int terminalId)
        {
            // Only @Cardid and @Termac are inputs; PD_POS_Findcard fills all the other parameters.
            var sqlParameters = new SqlParameter[]
            {  
                //输出参数
                new SqlParameter("@empsysid", SqlDbType.Int){Direction= ParameterDirection.Output}, 
                new SqlParameter("@Cardid", SqlDbType.VarChar,50){Direction = ParameterDirection.Input, Value = cardId}, 
                new SqlParameter("@Termac", SqlDbType.Int){Direction = ParameterDirection.Input, Value = terminalId}, 
                new SqlParameter("@iRtn", SqlDbType.Int){Direction= ParameterDirection.Output}, 
                new SqlParameter("@remain", SqlDbType.Decimal){Direction= ParameterDirection.Output, Precision = 18, Scale = 2}, 
                new SqlParameter("@limitmoney", SqlDbType.Decimal){Direction= ParameterDirection.Output, Precision = 18, Scale = 2}, 
                new SqlParameter("@XFPassword", SqlDbType.VarChar,6){Direction= ParameterDirection.Output}, 
                new SqlParameter("@empid", SqlDbType.VarChar,16){Direction= ParameterDirection.Output},
                new SqlParameter("@empname", SqlDbType.VarChar,16){Direction= ParameterDirection.Output}, 
                new SqlParameter("@BTNO", SqlDbType.Int){Direction= ParameterDirection.Output},
                new SqlParameter("@optype", SqlDbType.Int){Direction = ParameterDirection.Output}, 
            };
            var result = new ELVENIX.Entity.FindCardResult();
            DbHelperMSSQL.RunProcedure("PD_POS_Findcard", sqlParameters);
            // Outputs are looked up by name, so reordering the array does not break these reads.
            // Convert.ToString turns a DBNull output into an empty string.
            result.BTNO = Convert.ToInt32(sqlParameters.First(p => p.ParameterName == "@BTNO").Value);
            result.EmpId = Convert.ToString(sqlParameters.First(p => p.ParameterName == "@empid").Value);
            result.EmpName = Convert.ToString(sqlParameters.First(p => p.ParameterName == "@empname").Value);
            result.EmpSysId = Convert.ToInt32(sqlParameters.First(p => p.ParameterName == "@empsysid").Value);
            result.LimitMoney = Convert.ToDecimal(sqlParameters.First(p => p.ParameterName == "@limitmoney").Value);
            result.Optype = Convert.ToInt32(sqlParameters.First(p => p.ParameterName == "@optype").Value);
            result.Remain = Convert.ToDecimal(sqlParameters.First(p => p.ParameterName == "@remain").Value);
            // ResultCode carries the procedure's @iRtn status. The other fields are copied
            // whatever that status is, so callers should check ResultCode first.
            result.ResultCode = Convert.ToInt32(sqlParameters.First(p => p.ParameterName == "@iRtn").Value);
            result.XFPassword = Convert.ToString(sqlParameters.First(p => p.ParameterName == "@XFPassword").Value);
            return result;
        }

        public int ConsumeSaveRecord(DateTime receiveDatetime, string cardId, int empSysId,
            int termac, string inoutType, decimal inoutMoney, decimal remain, decimal remain2,
            int cardrecid, int recposition, int zhbz, int bzph, ref string msg)
        {

            // @recdate gets only the date part of receiveDatetime, and @rectime gets the full
            // value. For a time of 14:05:30, @recdate is midnight of the same day.
            var sqlParameters = new SqlParameter[]
            { 
                new SqlParameter("@recdate", SqlDbType.DateTime){Value = receiveDatetime.Date}, 
                new SqlParameter("@rectime", SqlDbType.DateTime){Value = receiveDatetime}, 
                new SqlParameter("@cardid", SqlDbType.VarChar,50){Value = cardId}, 
                new SqlParameter("@empsysid", SqlDbType.Int){Value = empSysId}, 
                new SqlParameter("@termac", SqlDbType.Int){Value = termac}, 
                new SqlParameter("@inouttype", SqlDbType.VarChar,50){Value = inoutType}, 
                new SqlParameter("@inoutmoney", SqlDbType.Decimal){Value = inoutMoney}, 
                new SqlParameter("@remain", SqlDbType.Decimal){Value = remain}, 
                new SqlParameter("@remain2", SqlDbType.Decimal){Value = remain2}, 
                new SqlParameter("@cardrecid", SqlDbType.Int){Value = cardrecid}, 
                new SqlParameter("@recposition", SqlDbType.Int){Value = recposition}, 
                new SqlParameter("@zhbz", SqlDbType.Int){Value = zhbz}, 
                new SqlParameter("@bzph", SqlDbType.Int){Value = bzph}, 
                new SqlParameter("@strtrn", SqlDbType.VarChar,200){Direction = ParameterDirection.Output}
            };
            DbHelperMSSQL.RunProcedure("PD_POS_Record", sqlParameters);
            // msg receives the procedure's text in every case, on success or failure.
            var strTrn = Convert.ToString(sqlParameters.First(p => p.ParameterName == "@strtrn").Value);
            msg = strTrn;
            // Returns 0 only when the text equals the fixed success message exactly. Any other
            // text, including an empty one, returns 1.
            return strTrn == "保存记录成功！" ? 0 : 1;
        }
        #endregion  BasicMethod
        /// <summary>
        /// Converts a column value to a property type by trying the cases in order; the first case
        /// that matches decides the result.
        /// </summary>
        public static object ChangeDataType(object value, Type type)
        {
            // For a null value and a generic type, a default instance is created; for Nullable<T>
            // this yields null.
            if (value == null && type.IsGenericType) return Activator.CreateInstance(type);
            if (value == null) return null;
            // Boxed values report their underlying type, so an int value for an int? property does
            // not match here and goes on to the Nullable branch.
            if (type == value.GetType()) return value;
            if (type.IsEnum)
            {
                // Strings are parsed by enum member name, and numbers are mapped by value.
                if (value is string)
                    return Enum.Parse(type, value as string);
                else
                    return Enum.ToObject(type, value);
            }
            // Nullable<T> targets are converted to T. For example, an Int32 value of 5 for a long?
            // property becomes a boxed long 5, which the property accepts.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                System.ComponentModel.NullableConverter nullableConverter = new System.ComponentModel.NullableConverter(type);
                type = nullableConverter.UnderlyingType;
                return Convert.ChangeType(value, type);
            }
            // Other generic classes are built by converting the value to their first type argument
            // and passing it to a one-argument constructor.
            if (!type.IsInterface && type.IsGenericType)
            {
                Type innerType = type.GetGenericArguments()[0];
                object innerValue = ChangeDataType(value, innerType);
                return Activator.CreateInstance(type, new object[] { innerValue });
            }
            if (value is string && type == typeof(Guid)) return new Guid(value as string);
            if (value is string && type == typeof(Version)) return new Version(value as string);
            // Values that Convert cannot handle are returned unchanged, leaving SetValue to accept
            // or reject them.
            if (!(value is IConvertible)) return value;
            // This covers ordinary numeric and string conversions, such as a decimal column into a
            // double property.
            return Convert.ChangeType(value, type);
        }
    }
}
