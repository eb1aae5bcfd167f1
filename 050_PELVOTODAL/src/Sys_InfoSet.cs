/*
 * Reads and writes configuration rows in Sys_InfoSet, where each row holds a SysType, ItemName and
 * ItemValue triple keyed by AutoID, and also returns table structure rows. Most operations call
 * stored procedures through DbHelperMSSQL with positional SqlParameter arrays. Exists, the three
 * lookup getters and SaveItemValue build SQL text directly instead. Of the three Update overloads,
 * one edits a single row by AutoID, and the other two send whole groups of settings to dedicated
 * procedures. SaveItemValue inserts or updates one setting by SysType and ItemName, and it relies
 * on EscapeSqlText because its values are written into the command text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PELVOTO.Interface;
using PELVOTO.Common;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据表Sys_InfoSet的数据访问对象基类
    /// </summary>
    public class Sys_InfoSet :ISys_InfoSet 
    {
        #region 公用方法
        /// <summary>
        /// 获取表结构-根据表名
        /// </summary>
        /// <param name="TableName">获取表名</param>
        /// <returns>实体Pub_SysTableStruct列表</returns>
        public IList<Pub_SysTableStruct> GetSysTableStruct(string TableName)
        {
            // TableName is passed to the Pub_SysTableStruct procedure as a parameter. Each
            // returned row becomes one Pub_SysTableStruct, and if no rows come back the list is
            // empty, never null.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.VarChar,64)};
            parameters[0].Value = TableName;


            IList<Pub_SysTableStruct> result = new List<Pub_SysTableStruct>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_SysTableStruct", parameters))
            {
                while (dataReader.Read())
                {
                    result.Add(new Pub_SysTableStruct(dataReader));
                }
            }
            return result;
        }
        /// <summary>
        /// 3.是否存在该记录
        /// </summary>
        /// <returns>bool</returns>
        public bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0)
        {
            StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select count(1) from Sys_InfoSet");
            strSql.Append(" where ");
            // A conflict is any row of the same SysType whose name or whose value matches. For
            // example, checking ItemName 'X' with ItemValue 'Y' under 'System' finds an existing
            // ('System','Z','Y') because its value matches, so within a type neither field may
            // repeat.
            strSql.Append("( SysType = @SysType and ( ItemName=@ItemName or  ItemValue=@ItemValue) )");
            // When editing, pass the row's own AutoID so the row is excluded and does not conflict
            // with itself. For example, 7 appends ' and AutoID<>7'. The default 0 checks the whole
            // table, as for a new row. AutoID is an int above zero, so only digits reach the SQL
            // text.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            parameters[0].Value = SysType;
            parameters[1].Value = ItemName;
            parameters[2].Value = ItemValue;
           

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 4.新增记录
        /// </summary>
        /// <returns>AutoID</returns>
        public Int64 Add(PELVOTO.Entity.Sys_InfoSet model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            // Sys_InfoSet_ADD generates the AutoID and returns it through this output parameter.
            // model.AutoID is not sent.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemName;
            parameters[3].Value = model.ItemValue;

            DbHelperMSSQL.RunProcedure("Sys_InfoSet_ADD", parameters, out result);
            // The value is read from the output parameter after the call, so the procedure must
            // set it for the conversion to succeed.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 5.修改记录
        /// </summary>
        /// <returns>bool</returns>
        public bool Update(PELVOTO.Entity.Sys_InfoSet model)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            // AutoID selects the row. SysType, ItemName and ItemValue are all sent, so a caller
            // changing one field must still supply the other two.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemName;
            parameters[3].Value = model.ItemValue;


            DbHelperMSSQL.RunProcedure("Sys_InfoSet_Update", parameters, out result);
            // Only a positive value in result counts as success; zero or a negative value returns
            // false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(SysInfoSetBySysType model)
        {
            int result = 0;
            // Every setting is sent as VarChar(100), the same width that ItemValue has in Add.
            // Values are assigned by index below, so the order of this array must match those
            // assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@CardIDLen",SqlDbType.VarChar,100),
                    new SqlParameter("@CompanyName",SqlDbType.VarChar,100),
                    new SqlParameter("@CustomerCode",SqlDbType.VarChar,100),
                    new SqlParameter("@IDCardLen",SqlDbType.VarChar,100),
                    new SqlParameter("@LSector",SqlDbType.VarChar,100),
                    new SqlParameter("@NumNoLen",SqlDbType.VarChar,100),
                    new SqlParameter("@RFIDCardLen",SqlDbType.VarChar,100),
                    new SqlParameter("@SoftSetCard",SqlDbType.VarChar,100),
                    new SqlParameter("@ICASID",SqlDbType.VarChar,100),
                    new SqlParameter("@PSector1",SqlDbType.VarChar,100),
                    new SqlParameter("@AccessCardType",SqlDbType.VarChar,100),
                    new SqlParameter("@ASector1",SqlDbType.VarChar,100),
                    new SqlParameter("@ASector2",SqlDbType.VarChar,100),
                    new SqlParameter("@GateCardType",SqlDbType.VarChar,100),
                    new SqlParameter("@GSector1",SqlDbType.VarChar,100),
                    new SqlParameter("@GSector2",SqlDbType.VarChar,100),
                    new SqlParameter("@BSServer",SqlDbType.VarChar,100),
                    new SqlParameter("@CardForegift",SqlDbType.VarChar,100),
                    new SqlParameter("@AccessCardReverse",SqlDbType.VarChar,100),
                    new SqlParameter("@ControllerLanguage",SqlDbType.VarChar,100)};
            parameters[0].Value = model.CardIDLen;
            parameters[1].Value = model.CompanyName;
            parameters[2].Value = model.CustomerCode;
            parameters[3].Value = model.IDCardLen;
            parameters[4].Value = model.LSector;
            parameters[5].Value = model.NumNoLen;
            parameters[6].Value = model.RFIDCardLen;
            parameters[7].Value = model.SoftSetCard;
            // ICASID is a text flag, normalised to '1' or '0' without regard to case: 'True' and
            // 'TRUE' become '1', while 'false', 'yes' or any other text become '0'. Unlike the
            // other settings it is dereferenced here, so it must not be null.
            parameters[8].Value = model.ICASID.ToLower() == "true" ? "1" : "0";
            parameters[9].Value = model.PSector1;
            parameters[10].Value = model.AccessCardType;
            parameters[11].Value = model.ASector1;
            parameters[12].Value = model.ASector2;
            parameters[13].Value = model.GateCardType;
            parameters[14].Value = model.GSector1;
            parameters[15].Value = model.GSector2;
            parameters[16].Value = model.BSServer;
            parameters[17].Value = model.CardForegift;
            parameters[18].Value = model.AccessCardReverse;
            parameters[19].Value = model.ControllerLanguage;
            // All twenty settings reach Sys_InfoSet_UpdateSystem in one procedure call, not
            // through the single-row Update.
            DbHelperMSSQL.RunProcedure("Sys_InfoSet_UpdateSystem", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 门禁参数存储
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(Acss_SysParam model)
        {
            int result = 0;
            SqlParameter[] parameters = {
                    new SqlParameter("@CANBaudRate",SqlDbType.VarChar,100),
					new SqlParameter("@MenaceSignal",SqlDbType.VarChar,100),
                    new SqlParameter("@RemotePort",SqlDbType.VarChar,100)};
            // CANBaudRate and RemotePort are converted with ToString to fit the VarChar
            // parameters, while MenaceSignal is assigned as it is.
            parameters[0].Value = model.CANBaudRate.ToString();
            parameters[1].Value = model.MenaceSignal;
            parameters[2].Value = model.RemotePort.ToString();
            // As with the other updates, the result is true only when result is positive.
            DbHelperMSSQL.RunProcedure("Sys_InfoSet_UpdateAcssSysParam", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 6.删除记录
        /// </summary>
        /// <param name="AutoID">AutoID</param>
        /// <returns>bool</returns>
        public bool Delete(Int64 AutoID)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)};

            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Sys_InfoSet_Delete", parameters, out result);
            // Deletion is keyed only by AutoID; zero or a negative result returns false.
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 6.得到一个对象实体
        /// </summary>
        /// <param name="AutoID">AutoID</param>
        /// <returns>实体Sys_InfoSet</returns>
        public PELVOTO.Entity.Sys_InfoSet GetModel(Int64 AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)};
            parameters[0].Value = AutoID;


            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_InfoSet_GetModel", parameters))
            {
                // Only the first row is used. When nothing matches, the line after the using block
                // returns null, so callers must check for it.
                if (dataReader.Read())
                {
                    return new PELVOTO.Entity.Sys_InfoSet(dataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// 获得数据列表-查询列表
        /// </summary>
        /// <returns>Sys_InfoSet的列表</returns>
        public IList<PELVOTO.Entity.Sys_InfoSet> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { };
            IList<PELVOTO.Entity.Sys_InfoSet> result = new List<PELVOTO.Entity.Sys_InfoSet>();
            // All returned rows are read into the list in one pass, and an empty result gives an
            // empty list.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Sys_InfoSet_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    result.Add(new PELVOTO.Entity.Sys_InfoSet(dataReader));
                }
            }
            return result;
        }

        /// <summary>
        /// 7.获得前几行数据
        /// </summary>
        /// <returns>Sys_InfoSet的列表</returns>
        public IList<PELVOTO.Entity.Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {            
            // An empty filter becomes an always-true clause, so Pageation always gets a condition.
            // A non-empty Where is passed as written and must carry the where keyword itself.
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

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;//当前页面
            parameters[2].Value = Where;//查询条件
            // The table, the column list and the key column are fixed to Sys_InfoSet, all columns
            // and AutoID. The caller controls only paging, filter and order.
            parameters[3].Value = "Sys_InfoSet";//表名
            parameters[4].Value = "*";//查询字段
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet dataSet = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Sys_InfoSet> result = new List<PELVOTO.Entity.Sys_InfoSet>();

            if (dataSet != null)
            {
                if (dataSet.Tables[0] != null)
                {
                    result = PELVOTO.Entity.Sys_InfoSet.GetList(dataSet.Tables[0]);
                }
                // The total is read from the first cell of the second table and does not depend on
                // PageSize. For example, 45 matching settings with PageSize 10 give 10 entities
                // and a RecordCount of 45.
                RecordCount = Convert.ToInt32(dataSet.Tables[1].Rows[0][0].ToString());
            }
            return result;
        }

        /// <summary>
        /// 获取客户编码
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetCustomerCode()
        {
            // Returns the whole DataSet rather than a single value, so callers read ItemValue from
            // the row themselves and must handle the case where no row matches.
            string strSql = "select * from sys_infoset where systype='System'and ItemName='CustomerCode'";
            DataSet ds = DbHelperMSSQL.Query(strSql);

            return ds;
        }
        /// <summary>
        /// 获取货币单位
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetCurrencyUnit()
        {
            // This is the same lookup as GetCustomerCode with ItemName 'CurrencyUnit'. The filters
            // are fixed literals, so no parameters are needed.
            string strSql = "select * from sys_infoset where systype='System'and ItemName='CurrencyUnit'";
            DataSet ds = DbHelperMSSQL.Query(strSql);

            return ds;
        }
        /// <summary>
        /// 获取系统显示语言
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetSystemLanguage()
        {
            // Reads the ControllerLanguage item, the same setting that the SysInfoSetBySysType
            // overload of Update sends as @ControllerLanguage.
            string strSql = "select * from sys_infoset where systype='System'and ItemName='ControllerLanguage'";
            DataSet ds = DbHelperMSSQL.Query(strSql);

            return ds;
        }

        /// <summary>
        /// 保存值
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="itemName"></param>
        /// <param name="itemValue"></param>
        /// <returns></returns>
        public int SaveItemValue(string sysType,string itemName,string itemValue)
        {
            // The if not exists / else batch makes this an upsert keyed by SysType and ItemName.
            // For example, a first call with ('System','CurrencyUnit','EUR') inserts a row, and a
            // second call with 'USD' updates that row's ItemValue. Placeholders {0} and {1} each
            // appear in both branches, so the existence test and the write use the same escaped
            // text.
            string strSql = string.Format(@"
                if not exists (Select ItemValue from sys_infoset where SysType='{0}' and ItemName='{1}')
                INSERT INTO sys_infoset(SysType,ItemName,ItemValue)
                     VALUES('{0}','{1}','{2}');
                else
                UPDATE sys_infoset set ItemValue='{2}' where SysType='{0}' and ItemName='{1}';", EscapeSqlText(sysType), EscapeSqlText(itemName), EscapeSqlText(itemValue));
            // Returns the integer that ExecuteSql reports for the batch, without turning it into a
            // bool as the Update methods do.
            int ReturnResult = DbHelperMSSQL.ExecuteSql(strSql);
            return ReturnResult;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal, so it's
            // becomes it''s. A null value stays null, and string.Format then writes it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
