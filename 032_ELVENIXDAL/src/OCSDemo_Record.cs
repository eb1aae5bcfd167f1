/*
 * Reads and writes OCSDemo_Record rows in SQL Server through the static DbHelperMSSQL helper. The
 * basic write and single-row methods pass a model's fields as typed parameters to stored
 * procedures named after the table. GetList pages through the shared Pageation procedure. Two
 * extra queries build SQL text for one terminal's recent record and for today's totals. Every read
 * goes through DataRowToModel, which fills an entity by matching result column names to property
 * names, so the procedures and queries must keep those column names; nothing is kept between
 * calls.
 */
using ELVENIX.Entity;
using ELVENIX.Interface;
using TordeNia.CardSystem.Function;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ELVENIX.DAL
{
    /// <summary>
    /// Each method makes its own database call, so an instance holds no state and the constructor
    /// does nothing.
    /// </summary>
    public class OCSDemo_Record : IOCSDemo_Record, BaseClass<ELVENIX.Entity.OCSDemo_Record>
    {
        public OCSDemo_Record()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(ELVENIX.Entity.OCSDemo_Record model)
        {
            // Parameter names, types and order must match OCSDemo_Record_ADD, and the Value
            // assignments below index this array by position, so inserting a parameter means
            // renumbering them.
            SqlParameter[] parameters = {
					new SqlParameter("@Recdate", SqlDbType.DateTime),
					new SqlParameter("@Rectime", SqlDbType.DateTime),
					new SqlParameter("@Empsysid", SqlDbType.Int,4),
					new SqlParameter("@Empid", SqlDbType.VarChar,50),
					new SqlParameter("@Empname", SqlDbType.VarChar,50),
					new SqlParameter("@Cardid", SqlDbType.VarChar,50),
					new SqlParameter("@InOutType", SqlDbType.VarChar,50),
					new SqlParameter("@InOutMoney", SqlDbType.Decimal,9),
					new SqlParameter("@Remain", SqlDbType.Decimal,9),
					new SqlParameter("@CardRecID", SqlDbType.Int,4),
					new SqlParameter("@RecPosition", SqlDbType.Int,4),
					new SqlParameter("@Termac", SqlDbType.Int,4),
                    new SqlParameter("@Remain2", SqlDbType.Decimal,9),
                    new SqlParameter("@zhbz", SqlDbType.Int,4),
					new SqlParameter("@bzph", SqlDbType.Int,4)
                    };
            parameters[0].Value = model.Recdate;
            parameters[1].Value = model.Rectime;
            parameters[2].Value = model.Empsysid;
            parameters[3].Value = model.Empid;
            parameters[4].Value = model.Empname;
            parameters[5].Value = model.Cardid;
            parameters[6].Value = model.InOutType;
            parameters[7].Value = model.InOutMoney;
            parameters[8].Value = model.Remain;
            parameters[9].Value = model.CardRecID;
            parameters[10].Value = model.RecPosition;
            parameters[11].Value = model.Termac;
            parameters[12].Value = model.Remain2;
            parameters[13].Value = model.zhbz;
            parameters[14].Value = model.bzph;
            // Only the affected-row count is used, so the result is 1 when at least one row was
            // written and 0 otherwise, never a generated key.
            DbHelperMSSQL.RunProcedure("OCSDemo_Record_ADD", parameters, out int rows);
            if (rows > 0)
            {
                return 1;
            }

            return 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ELVENIX.Entity.OCSDemo_Record model)
        {
            // These are the same fifteen parameters as Add with no separate key parameter, so
            // OCSDemo_Record_Update decides from these fields which row it changes.
            SqlParameter[] parameters = {
					new SqlParameter("@Recdate", SqlDbType.DateTime),
					new SqlParameter("@Rectime", SqlDbType.DateTime),
					new SqlParameter("@Empsysid", SqlDbType.Int,4),
					new SqlParameter("@Empid", SqlDbType.VarChar,50),
					new SqlParameter("@Empname", SqlDbType.VarChar,50),
					new SqlParameter("@Cardid", SqlDbType.VarChar,50),
					new SqlParameter("@InOutType", SqlDbType.VarChar,50),
					new SqlParameter("@InOutMoney", SqlDbType.Decimal,9),
					new SqlParameter("@Remain", SqlDbType.Decimal,9),
					new SqlParameter("@CardRecID", SqlDbType.Int,4),
					new SqlParameter("@RecPosition", SqlDbType.Int,4),
					new SqlParameter("@Termac", SqlDbType.Int,4),
                    new SqlParameter("@Remain2", SqlDbType.Decimal,9),
                    new SqlParameter("@zhbz", SqlDbType.Int,4),
					new SqlParameter("@bzph", SqlDbType.Int,4)
                    };
            parameters[0].Value = model.Recdate;
            parameters[1].Value = model.Rectime;
            parameters[2].Value = model.Empsysid;
            parameters[3].Value = model.Empid;
            parameters[4].Value = model.Empname;
            parameters[5].Value = model.Cardid;
            parameters[6].Value = model.InOutType;
            parameters[7].Value = model.InOutMoney;
            parameters[8].Value = model.Remain;
            parameters[9].Value = model.CardRecID;
            parameters[10].Value = model.RecPosition;
            parameters[11].Value = model.Termac;
            parameters[12].Value = model.Remain2;
            parameters[13].Value = model.zhbz;
            parameters[14].Value = model.bzph;
            DbHelperMSSQL.RunProcedure("OCSDemo_Record_Update", parameters, out int rows);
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
        /// 执行存储过程充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Recharge(ELVENIX.Entity.OCSDemo_Record model)
        {
            // The first fifteen parameters mirror Add, and the sixteenth, @strtrn, is an output of
            // up to 200 characters that PD_POS_Record fills with its result text.
            SqlParameter[] parameters = {
					new SqlParameter("@Recdate", SqlDbType.DateTime),
					new SqlParameter("@Rectime", SqlDbType.DateTime),
					new SqlParameter("@Empsysid", SqlDbType.Int,4),
					new SqlParameter("@Empid", SqlDbType.VarChar,50),
					new SqlParameter("@Empname", SqlDbType.VarChar,50),
					new SqlParameter("@Cardid", SqlDbType.VarChar,50),
					new SqlParameter("@InOutType", SqlDbType.VarChar,50),
					new SqlParameter("@InOutMoney", SqlDbType.Decimal,9),
					new SqlParameter("@Remain", SqlDbType.Decimal,9),
					new SqlParameter("@CardRecID", SqlDbType.Int,4),
					new SqlParameter("@RecPosition", SqlDbType.Int,4),
					new SqlParameter("@Termac", SqlDbType.Int,4),
                    new SqlParameter("@Remain2", SqlDbType.Decimal,9),
                    new SqlParameter("@zhbz", SqlDbType.Int,4),
					new SqlParameter("@bzph", SqlDbType.Int,4),
					new SqlParameter("@strtrn",SqlDbType.VarChar,200)
                    };
            parameters[0].Value = model.Recdate;
            parameters[1].Value = model.Rectime;
            parameters[2].Value = model.Empsysid;
            parameters[3].Value = model.Empid;
            parameters[4].Value = model.Empname;
            parameters[5].Value = model.Cardid;
            parameters[6].Value = model.InOutType;
            parameters[7].Value = model.InOutMoney;
            parameters[8].Value = model.Remain;
            parameters[9].Value = model.CardRecID;
            parameters[10].Value = model.RecPosition;
            parameters[11].Value = model.Termac;
            parameters[12].Value = model.Remain2;
            parameters[13].Value = model.zhbz;
            parameters[14].Value = model.bzph;
            // It gets no Value and is marked as output, so only the procedure supplies it.
            parameters[15].Direction = ParameterDirection.Output;
            DbHelperMSSQL.RunProcedure("PD_POS_Record", parameters, out int rows);
            // The row count is ignored and the answer is the output text; if the procedure leaves
            // it NULL the value is DBNull, whose ToString gives an empty string.
            return parameters[15].Value.ToString();
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long Empsysid)
        {
            SqlParameter[] parameters = {					
					new SqlParameter("@Empsysid", SqlDbType.Int,4)};
            // The long key is sent as a 4-byte Int, and the result is true only when
            // OCSDemo_Record_Delete reports affected rows.
            parameters[0].Value = Empsysid;
            DbHelperMSSQL.RunProcedure("OCSDemo_Record_Delete", parameters, out int rows);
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
        /// 得到一个对象实体
        /// </summary>
        public ELVENIX.Entity.OCSDemo_Record GetModel(long Empsysid)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@Empsysid", SqlDbType.Int)			};
            parameters[0].Value = Empsysid;

            // Only the first row of the first result table is mapped, and an empty result returns
            // null rather than an empty model.
            DataSet ds = DbHelperMSSQL.RunProcedure("OCSDemo_Record_GetModel", parameters, "ds");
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
        public ELVENIX.Entity.OCSDemo_Record DataRowToModel(DataRow row)
        {
            // The method starts from a new entity, so a null row yields an object with default
            // property values instead of null.
            ELVENIX.Entity.OCSDemo_Record model = new ELVENIX.Entity.OCSDemo_Record();
            if (row != null)
            {
                // Each public property is filled from the column of the same name, converted to
                // the property's type; a missing column, or a value Convert.ChangeType cannot
                // convert such as DBNull for an int, throws and is skipped, which leaves that
                // property at its default.
                foreach (System.Reflection.PropertyInfo p in model.GetType().GetProperties())
                {
                    try
                    {
                        object _value = Convert.ChangeType(row[p.Name], p.PropertyType);
                        p.SetValue(model, _value, null);
                    }
                    catch { continue; }
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ELVENIX.Entity.OCSDemo_Record> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes a condition that is always true, so Pageation always receives
            // a WHERE clause; a non-blank filter is passed through unchanged as @Condition.
            if (string.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
                    };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pageation is generic: it is told the table, the column list and the key column, here
            // Empsysid, along with the page size, page index and sort order.
            parameters[3].Value = "OCSDemo_Record";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "Empsysid";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ELVENIX.Entity.OCSDemo_Record> list = new List<ELVENIX.Entity.OCSDemo_Record>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        list.Add(DataRowToModel(dr));
                    }
                }
                // The first result table holds the page of rows, and the second must exist with
                // the total count in its first cell, which goes back through the ref parameter; if
                // ds is null, RecordCount keeps the caller's value and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod


        /// <summary>
        /// 获取POS机最新交易记录（1条）
        /// </summary>
        /// <param name="termMac">POS机MAC</param>
        /// <param name="number">近十二个月内按时间倒序的序号</param>
        /// <returns></returns>
        public ELVENIX.Entity.OCSDemo_Record GetOCSDemo_Record(int termMac, int number)
        {
            // The query numbers this terminal's records from the last twelve months newest first
            // by CreateTime and keeps the one whose row number equals number, so number 1 gives
            // the latest record and number 3 the third latest. The integers are formatted into the
            // SQL text, and DataRowToModel ignores the extra number column unless the entity has a
            // property of that name.
            string sql =
                string.Format
                (@" SELECT * FROM (
SELECT ROW_NUMBER() OVER(ORDER BY createTime DESC) AS number, * FROM OCSDemo_Record WHERE Termac = {0} AND CreateTime >= DATEADD(MONTH, -12, GETDATE()) ) a WHERE number = {1} ",
                termMac, number);
            DataSet ds = DbHelperMSSQL.Query(sql);
            // When no record sits at that position, for example when number exceeds the count in
            // the twelve-month window, the method returns null.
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
        /// 获取当日交易汇总数据
        /// </summary>
        /// <param name="termMac"></param>
        /// <returns></returns>
        public ELVENIX.Entity.OCSDemo_Record GetDailyStatistics(int termMac)
        {
            // The query keeps this terminal's records whose CreateTime falls on today's date
            // (DATEDIFF in days equals 0) and finds each card's RechargeType through a left join.
            // It puts InOutMoney into times for type 2 cards and into amount for type 1 cards, and
            // other types or unmatched cards add 0 to both. Grouping by Termac leaves at most one
            // row.
            string sql =
                string.Format
                (@" 
SELECT t.Termac, SUM(t.times) AS Times, SUM(t.amount) AS amount
FROM
(
	SELECT r.Termac,
		r.cardid,
		(CASE WHEN c.RechargeType = 2 THEN InOutMoney ELSE 0 END) AS times, 
		(CASE WHEN c.RechargeType = 1 THEN InOutMoney ELSE 0 END) AS amount,
		CreateTime
	FROM (
		SELECT Termac,cardid,InOutMoney,CreateTime
		FROM OCSDemo_Record WHERE Termac = {0} AND DATEDIFF(DAY, CreateTime, GETDATE()) = 0 
	) r
	LEFT JOIN Toll_CardInfo c ON r.Cardid = c.TollCardID
) t
GROUP BY t.Termac
",
                termMac);


            // The totals go into reused fields, Times into Remain and Amount into Remain2, with
            // only Termac set besides them; for example, 5 today on a type-2 card and 20 on a
            // type-1 card give Remain 5 and Remain2 20.
            ELVENIX.Entity.OCSDemo_Record model = new ELVENIX.Entity.OCSDemo_Record();
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(sql))
            {
                // With no records today there is no group row, so the result is null rather than
                // zeros, and the using block disposes the reader on both paths.
                if (reader.Read())
                {
                    model.Termac = termMac;
                    model.Remain = Convert.ToDecimal(reader["Times"]);
                    model.Remain2 = Convert.ToDecimal(reader["Amount"]);
                    return model;
                }
                else
                {
                    return null;
                }
            }
        }

    }
}
