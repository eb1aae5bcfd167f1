/*
 * SQL Server access to the Sys_TypeList dictionary items and the Pub_Dict_Category categories, run
 * through DBAccessor as formatted SQL text. Most reads append a WHERE clause to one of three
 * shared SELECT constants. Sys_TypeList rows are mapped by this class's own ProcessResultSet,
 * while category rows go through a nested processor that keeps only the code, name and enable
 * flag. Single-record lookups return the first row or null. The language filter comes from the
 * caller in some methods and from Config.LangID in others. It is fixed at 1 in the upsert, the
 * prefix search, the FuncCardType updates, the name and ID lookups and GetDictByType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Implements DBResultSetProcessor itself, so queries on Sys_TypeList pass this as the row
    /// mapper.
    /// </summary>
    public class SysTypeDaoSqlServer : DaoBase, SysTypeDao, DBResultSetProcessor
    {
        #region SQL语句

        /// <summary>
        /// 查询字典类别SQL
        /// </summary>
        private const string SQL_GET_DICT_CATEGORY = @"
            SELECT AutoID
                  ,Code
                  ,FullName
                  ,PIDS
                  ,PID
                  ,IsLeaf
                  ,LeafDepth
                  ,Remark
                  ,CreateTime
                  ,OperID
                  ,IsEnable
              FROM Pub_Dict_Category
        ";

        /// <summary>
        /// 查询系统类型SQL
        /// </summary>
        private const string SQL_GET_SYSTYPE = @"
            SELECT LangID
                  ,SysType
                  ,ItemID
                  ,ItemName
                  ,ItemValue
                  ,AutoID
                  ,CategoryID
                  ,PingYing
                  ,WuBi
                  ,InputCode
                  ,Remark
                  ,OrderNum
                  ,IsEnable
                  ,CreateTime
                  ,OperID
                  ,SyncType
                  ,SyncVersion
                  ,OtherItemID
              FROM Sys_TypeList 
        ";

        /// <summary>
        /// 根据编号查询系统类型SQL，只返回一条数据
        /// </summary>
        private const string SQL_GET_ONE_SYSTYPE = @"
            SELECT top 1 LangID
                  ,SysType
                  ,ItemID
                  ,ItemName
                  ,ItemValue
                  ,AutoID
                  ,CategoryID
                  ,PingYing
                  ,WuBi
                  ,InputCode
                  ,Remark
                  ,OrderNum
                  ,IsEnable
                  ,CreateTime
                  ,OperID
                  ,SyncType
                  ,SyncVersion
                  ,OtherItemID
              FROM Sys_TypeList 
        ";

        #endregion

        #region DBResultSetProcessor 成员

        /// <summary>
        /// Maps one Sys_TypeList row to a SysTypeModel. SyncType, SyncVersion, AutoID and LangID
        /// are converted without a DBNull check, so those columns must hold values. The four
        /// columns checked below keep the model's defaults when they are null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            SysTypeModel model = new SysTypeModel();
            model.SyncType = Convert.ToInt32(row["SyncType"]);
            model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            // AutoID is carried as the model's SeqNo, and GetSysTypeByID and GetWhere filter
            // AutoID by that number.
            model.SeqNo = Convert.ToInt64(row["AutoID"]);
            model.LangID = Convert.ToInt32(row["LangID"]);
            // String columns read through ToString become empty strings, not null, when the column
            // is DBNull.
            model.SysType = row["SysType"].ToString();
            // ItemID is parsed from its text form, so the column must hold a number.
            model.ItemID = Convert.ToInt32(row["ItemID"].ToString());
            model.ItemName = row["ItemName"].ToString();
            model.ItemValue = row["ItemValue"].ToString();
            model.OtherItemID = row["OtherItemID"].ToString();
            if (DBNull.Value != row["CategoryID"])
            {
                model.CategoryID = Convert.ToInt32(row["CategoryID"]);
            }
            model.PingYing = row["PingYing"].ToString();
            model.WuBi = row["WuBi"].ToString();
            model.InputCode = row["InputCode"].ToString();
            model.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["OrderNum"])
            {
                model.OrderNum = Convert.ToInt32(row["OrderNum"]);
            }
            if (DBNull.Value != row["IsEnable"])
            {
                model.IsEnable = Convert.ToBoolean(row["IsEnable"]);
            }
            if (DBNull.Value != row["CreateTime"])
            {
                model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            }
            if (DBNull.Value != row["OperID"])
            {
                model.OperID = Convert.ToInt32(row["OperID"]);
            }

            return model;
        }

        #endregion

        #region SysTypeDao 成员

        /// <summary>
        /// 根据编码查找字典类别
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DictCategoryModel GetDictCategory(string code)
        {
            // The code is quoted after GetFieldValueSql. The result is the first match, or null
            // when none is found.
            string sql = string.Format("{0} WHERE Code = '{1}'", SQL_GET_DICT_CATEGORY, GetFieldValueSql(code));
            // The nested processor fills only TypeNo, TypeName and IsEnable from Code, FullName
            // and IsEnable; the other selected columns are ignored.
            List<DictCategoryModel> list = DBAccessor.Query<DictCategoryModel>(sql, new DictCategoryDBResultSetProcessor());

            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 获取所有字典类别
        /// </summary>
        /// <returns></returns>
        public List<DictCategoryModel> GetDictCategoryList()
        {
            return DBAccessor.Query<DictCategoryModel>(SQL_GET_DICT_CATEGORY, new DictCategoryDBResultSetProcessor());
        }

        /// <summary>
        /// 查找有效的字典类别
        /// </summary>
        /// <returns></returns>
        public List<DictCategoryModel> GetValidDictCategoryList()
        {
            // Same mapping as GetDictCategoryList, limited to rows with IsEnable = 1.
            return DBAccessor.Query<DictCategoryModel>(string.Format("{0} WHERE IsEnable = 1", SQL_GET_DICT_CATEGORY), new DictCategoryDBResultSetProcessor());
        }

        /// <summary>
        /// 取最大版本号
        /// </summary>
        /// <returns></returns>
        public int GetVersion()
        {
            object val = DBAccessor.ExecuteScalar("SELECT MAX(SyncVersion) FROM Sys_TypeList");
            // MAX over an empty table returns NULL, which arrives as DBNull and becomes 0. Stored
            // versions 3 and 7 yield 7.
            return null == val || DBNull.Value == val ? 0 : Convert.ToInt32(val);
        }

        /// <summary>
        /// 根据序列号查找系统类型
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public SysTypeModel GetSysTypeByID(long seqNo)
        {
            // seqNo is numeric and is placed unquoted into the AutoID filter.
            List<SysTypeModel> list = DBAccessor.Query<SysTypeModel>(SQL_GET_SYSTYPE + string.Format(" WHERE AutoID = {0}", seqNo), this);
            return null == list || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 根据系统类型和项目编号查找系统类型
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public SysTypeModel GetSysTypeByItemID(string sysType, int itemID)
        {
            // The language comes from Config.LangID rather than a parameter. Returns the first
            // match or null.
            List<SysTypeModel> list = DBAccessor.Query<SysTypeModel>(SQL_GET_SYSTYPE + string.Format(" WHERE LangID={0} AND SysType='{1}' AND ItemID={2}", Config.LangID, GetFieldValueSql(sysType), itemID), this);
            return null == list || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Like GetSysTypeByItemID, but matches OtherItemID as a quoted string in the configured
        /// language.
        /// </summary>
        public SysTypeModel GetSysTypeByOtherItemID(string sysType, string otherItemID)
        {
            List<SysTypeModel> list = DBAccessor.Query<SysTypeModel>(SQL_GET_SYSTYPE + string.Format(" WHERE LangID={0} AND SysType='{1}' AND OtherItemID='{2}'", Config.LangID, GetFieldValueSql(sysType), GetFieldValueSql(otherItemID)), this);
            return null == list || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 根据语言和类型查找系统类型列表
        /// </summary>
        /// <param name="langID"></param>
        /// <param name="sysType"></param>
        /// <returns></returns>
        public List<SysTypeModel> GetSysTypeListByType(int langID, string sysType)
        {
            // Unlike the lookups above, the language comes from the caller, and disabled items are
            // included.
            return DBAccessor.Query<SysTypeModel>(SQL_GET_SYSTYPE + string.Format(" WHERE LangID = {0} AND SysType = '{1}'",langID,GetFieldValueSql(sysType)), this);
        }

        /// <summary>
        /// 根据语言和类型查找有效的系统类型列表
        /// </summary>
        /// <param name="langID"></param>
        /// <param name="sysType"></param>
        /// <returns></returns>
        public List<SysTypeModel> GetValidSysTypeListByType(int langID, string sysType)
        {
            // Same as GetSysTypeListByType, but keeps only rows with IsEnable = 1.
            return DBAccessor.Query<SysTypeModel>(SQL_GET_SYSTYPE + string.Format(" WHERE LangID = {0} AND SysType = '{1}' AND IsEnable = 1", langID, GetFieldValueSql(sysType)), this);
        }

        /// <summary>
        /// 根据查询条件查询系统类型列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition)
        {
            // A null condition adds no WHERE clause, so every row of Sys_TypeList is returned.
            string sql = SQL_GET_SYSTYPE + GetWhere(condition);
            return DBAccessor.Query<SysTypeModel>(sql, this);
        }

        /// <summary>
        /// 根据名称模糊查询系统类型列表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<SysTypeModel> GetSysTypeListByLikeName(string type, string name)
        {
            string sql = SQL_GET_SYSTYPE;
            // Prefix match in language 1: a name of "Car" matches "Car" and "Cargo" but not
            // "MyCar".
            sql += string.Format(" where SysType='{0}' and ItemName like '{1}%' and LangID=1 ", GetFieldValueSql(type), GetFieldValueSql(name));
            return DBAccessor.Query<SysTypeModel>(sql, this);
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int UpdateSysTypeStatus(int itemId)
        {
            // Marks one FuncCardType item in language 1 as uploaded by setting UploadStatus to 1,
            // and returns ExecuteNonQuery's result.
            string sql = "update Sys_TypeList set UploadStatus=1 where SysType='FuncCardType' and LangID=1 and ItemID=" + itemId;
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Writes every dictionary entry in one batch of UPDATE statements. A null or empty
        /// dictionary returns true without touching the database. The ExecuteNonQuery result is not
        /// inspected, so true is returned whenever the call does not throw.
        /// </summary>
        public bool UpdateOtherItemId(System.Collections.Generic.Dictionary<string, string> list)
        {
            if (list == null || list.Count < 1)
                return true;
            string sql = "";
            // Each entry adds one statement ending in "; ", so two entries give two UPDATEs in the
            // same command text.
            foreach (var item in list)
            {
                // The key is written into CardTypeItemId and the value picks the ItemID; only
                // FuncCardType rows in language 1 are changed.
                sql += string.Format(" update Sys_TypeList set CardTypeItemId = '{0}' where SysType='FuncCardType' and LangID=1 and ItemID='{1}' ; ", GetFieldValueSql(item.Key), GetFieldValueSql(item.Value));
            }

            DBAccessor.ExecuteNonQuery(sql);

            return true;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 根据查询条件获取查询的SQL
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetWhere(SysTypeConditionModel condition)
        {
            if (null == condition)
            {
                return string.Empty;
            }

            // Starting with "1=1", which is always true, lets every following filter be appended
            // the same way with AND. When every check below fails, the clause is just " WHERE
            // 1=1".
            string sql = " WHERE 1=1";

            //同步类型
            if (condition.SyncType > 0)
            {
                // This filter, like those for SeqNo, LangID, CategoryID and OperID, applies only
                // when the value is positive; 0 or less leaves the column unfiltered.
                sql += string.Format(" AND SyncType = {0}", condition.SyncType);
            }

            //同步版本
            if (condition.SyncVersion > 0)
            {
                // Strictly greater than: a SyncVersion of 5 returns rows at version 6 and above.
                sql += string.Format(" AND SyncVersion > {0}", condition.SyncVersion);
            }

            //系统类型序列号
            if (condition.SeqNo > 0)
            {
                sql += string.Format(" AND AutoID = {0}", condition.SeqNo);
            }

            //语言ID
            if (condition.LangID > 0)
            {
                sql += string.Format(" AND LangID = {0}", condition.LangID);
            }

            //系统类型
            if (!string.IsNullOrEmpty(condition.SysType))
            {
                sql += string.Format(" AND SysType = '{0}'", GetFieldValueSql(condition.SysType));
            }

            //系统项目编号
            if (condition.ItemID > -2)
            {
                // The threshold is -2, so 0 and -1 are real filters and only -2 or lower disables
                // it. An ItemID of -1 adds " AND ItemID = -1".
                sql += string.Format(" AND ItemID = {0}", condition.ItemID);
            }

            //系统项目名称
            if (!string.IsNullOrEmpty(condition.ItemName))
            {
                // Contains match: "Car" matches "Car", "MyCar" and "Cargo". ItemValue below is
                // matched the same way.
                sql += string.Format(" AND ItemName like '%{0}%'", GetFieldValueSql(condition.ItemName));
            }

            //系统项目值
            if (!string.IsNullOrEmpty(condition.ItemValue))
            {
                sql += string.Format(" AND ItemValue like '%{0}%'", GetFieldValueSql(condition.ItemValue));
            }

            //类别ID
            if (condition.CategoryID > 0)
            {
                sql += string.Format(" AND CategoryID = {0}", condition.CategoryID);
            }

            //拼音码
            if (!string.IsNullOrEmpty(condition.PingYing))
            {
                // PingYing, WuBi and InputCode are exact matches, not patterns.
                sql += string.Format(" AND PingYing = '{0}'", GetFieldValueSql(condition.PingYing));
            }

            //五笔码
            if (!string.IsNullOrEmpty(condition.WuBi))
            {
                sql += string.Format(" AND WuBi = '{0}'", GetFieldValueSql(condition.WuBi));
            }

            // Zero counts as a filter here; only a negative UploadStatus disables it.
            if (condition.UploadStatus >=0)
            {
                sql += string.Format(" AND UploadStatus = {0}", condition.UploadStatus);
            }

            //输入码
            if (!string.IsNullOrEmpty(condition.InputCode))
            {
                sql += string.Format(" AND InputCode = '{0}'", GetFieldValueSql(condition.InputCode));
            }

            //是否有效
            if (condition.IsEnable != null)
            {
                // Nullable flag: true adds IsEnable = 1, false adds IsEnable = 0, and null adds
                // nothing.
                sql += string.Format(" AND IsEnable = {0}", condition.IsEnable.Value ? 1 : 0);
            }

            //操作员代码
            if (condition.OperID > 0)
            {
                sql += string.Format(" AND OperID = {0}", condition.OperID);
            }

            return sql;
        }

        /// <summary>
        /// 字典类别行数据处理
        /// </summary>
        private class DictCategoryDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Maps a Pub_Dict_Category row. IsEnable is converted without a DBNull check, so that
            /// column must hold a value, while Code and FullName become empty strings when null.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                DictCategoryModel model = new DictCategoryModel();
                model.TypeNo = row["Code"].ToString();
                model.TypeName = row["FullName"].ToString();
                model.IsEnable = Convert.ToBoolean(row["IsEnable"]);
                return model;
            }
        }

        /// <summary>
        /// Upsert on SysType plus ItemName in language 1. An existing row only gets its OtherItemID
        /// replaced. Otherwise a row is inserted whose ItemID is one above that type's current
        /// maximum (4 gives 5, none gives 1), with the name stored as both ItemName and ItemValue.
        /// </summary>
        public bool UpInsertOtherItemID(string type, string name, string otherID)
        {
            string sql = string.Format(@"
                if exists(select top 1 1 from Sys_TypeList where SysType='{0}' and ItemName='{1}' and LangID=1)
	                update Sys_TypeList set otheritemID='{2}' where SysType='{0}' and ItemName='{1}' and LangID=1
                else
	                insert into Sys_TypeList(LangID,SysType,ItemID,ItemName,ItemValue,Otheritemid)
	                values(1,'{0}',(select ISNULL(MAX(itemid),0) + 1 from  Sys_TypeList where SysType='{0}' and LangID=1),'{1}','{1}','{2}');
                ", GetFieldValueSql(type), GetFieldValueSql(name), GetFieldValueSql(otherID));

            int r = DBAccessor.ExecuteNonQuery(sql);

            // True when ExecuteNonQuery reports at least one affected row.
            return r > 0;
        }

        public SysTypeModel GetModelByName(string type, string name)
        {
            // The TOP 1 constant caps the result at one row, which is returned, or null when
            // nothing matches.
            string sql = SQL_GET_ONE_SYSTYPE;
            sql += string.Format(" where SysType='{0}' and ItemName='{1}' and LangID=1 ", GetFieldValueSql(type), GetFieldValueSql(name));

            List<SysTypeModel> list = DBAccessor.Query<SysTypeModel>(sql, this);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public SysTypeModel GetModelByID(string type, string ID)
        {
            string sql = SQL_GET_ONE_SYSTYPE;
            // ID is compared to ItemID as a quoted string value, in language 1.
            sql += string.Format(" where SysType='{0}' and ItemID='{1}' and LangID=1 ", GetFieldValueSql(type), GetFieldValueSql(ID));

            List<SysTypeModel> list = DBAccessor.Query<SysTypeModel>(sql, this);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Returns a map for one type in language 1 from ItemID to ItemName, or from OtherItemID to
        /// ItemName when flag is 1. Any other flag value keys by ItemID.
        /// </summary>
        public Dictionary<string,string> GetDictByType(string type,int flag)
        {
            string sql = string.Format("select ItemID,ItemName from Sys_TypeList where SysType='{0}' and LangID=1 ", GetFieldValueSql(type));
            if (flag == 1)
                sql = string.Format("select OtherItemID,ItemName from Sys_TypeList where SysType='{0}' and LangID=1 ", GetFieldValueSql(type));
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            // An empty result gives null rather than an empty dictionary.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            var dict = new Dictionary<string,string>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Rows with a missing key or name are skipped.
                if (row[0] == null || row[1] == null || row[0] == DBNull.Value || row[1] == DBNull.Value)
                    continue;
                // Dictionary.Add throws ArgumentException on a repeated key, so each key must be
                // unique within the type.
                dict.Add(row[0].ToString(), row[1].ToString());
            }
            return dict;
        }

        #endregion
    }
}
