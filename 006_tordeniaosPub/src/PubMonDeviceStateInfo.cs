/*
 * Loads every row of the Pub_MonDeviceStateInfo table into a list of MonDeviceStatusInfoModel
 * objects. GetMonDeviceStatusInfoList passes the fixed SQL_GET query to DBAccessor.Query, and
 * passes the DAO itself as the DBResultSetProcessor. ProcessResultSet is the method that turns one
 * DataRow into a model. The model is a WCF data contract whose integer fields start at
 * int.MinValue, so a column that the parser skips because it is NULL keeps that value.
 */
using System;
using tordenia.os.Util;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace tordenia.os.Pub
{
    #region 模型

    namespace MonDeviceStatusInfo
    {
        /// <summary>
        /// 实体处理器
        /// </summary>
        [DataContract]
        public partial class MonDeviceStatusInfoModel
        {
            #region Attribute

            /// <summary>
            /// 主键
            /// </summary>		
            private int _autoID = int.MinValue;

            /// <summary>
            /// 设备状态 1 ~ 99正常,101 ~ 199设备异常,201 ~ 299 业务状态. 审核国标后改为 1 ~ 99(正常) 101 ~ 199(异常,前端导航)
            /// </summary>		
            private int _stateID = int.MinValue;

            /// <summary>
            /// Null until set. After loading from the table it holds an empty string, not null,
            /// when the column is NULL, because ProcessResultSet uses Convert.ToString.
            /// </summary>
            private string _stateName = null;

            /// <summary>
            /// 101 ~ 199设备异常,201 ~ 299 业务状态. 审核国标后可以按照前端导航画面分类显示在导航栏(该字段可以为空) 兼容------------
            /// </summary>		
            private int _typeID = int.MinValue;

            /// <summary>
            /// 设备图标
            /// </summary>		
            private byte[] _imgData ;

            /// <summary>
            /// 设备状态相关图标路径
            /// </summary>		
            private string _imgPath = null;

            #endregion
            #region Model
            [DataMember]
            public int AutoID
            {
                set { _autoID = value; }
                get { return _autoID; }
            }
            /// <summary>
            /// 设备状态 1 ~ 99正常,101 ~ 199设备异常,201 ~ 299 业务状态. 审核国标后改为 1 ~ 99(正常) 101 ~ 199(异常,前端导航)
            /// </summary>
             [DataMember]
           public int StateID
            {
                set { _stateID = value; }
                get { return _stateID; }
            }
             [DataMember]
            public string StateName
            {
                set { _stateName = value; }
                get { return _stateName; }
            }
            /// <summary>
            /// 101 ~ 199设备异常,201 ~ 299 业务状态. 审核国标后可以按照前端导航画面分类显示在导航栏(该字段可以为空) 兼容------------
            /// </summary>
             [DataMember]
            public int TypeID
            {
                // ProcessResultSet leaves this at int.MinValue when the TypeID column is NULL, so
                // test for that value before treating it as a category.
                set { _typeID = value; }
                get { return _typeID; }
            }
            /// <summary>
            /// 设备图标
            /// </summary>
            [DataMember]
            public byte[] ImgData
            {
                // Holds the column bytes as returned by the row. It is null when the column is
                // NULL or the model was never filled from a row.
                set { _imgData = value; }
                get { return _imgData; }
            }
            /// <summary>
            /// 设备状态相关图标路径
            /// </summary>
            [DataMember]
            public string ImgPath
            {
                set { _imgPath = value; }
                get { return _imgPath; }
            }
            #endregion

      
        }
    }
    #endregion

    #region Dao接口
    namespace MonDeviceStatusInfo
    {
        public partial interface MonDeviceStatusInfoDao
        {
            /// <summary>
            /// 获取 Pub_MonDeviceStateInfo 表数据
            /// </summary>
            List<MonDeviceStatusInfoModel> GetMonDeviceStatusInfoList();
        }

        #endregion
    }

    #region Dao实现
    namespace MonDeviceStatusInfo
    {
        /// <summary>
        /// Acts as both the DAO and the row processor, so one instance issues the query and also
        /// converts each result row.
        /// </summary>
        public class MonDeviceStatusInfoDaoSqlServer : DaoBase, MonDeviceStatusInfoDao, DBResultSetProcessor
        {

            #region SQL语句

            /// <summary>
            /// There is no WHERE or ORDER BY, so every row is returned and SQL Server guarantees no
            /// particular order.
            /// </summary>
            private const string SQL_GET = "SELECT AutoID,StateID,StateName,TypeID,ImgData,ImgPath FROM Pub_MonDeviceStateInfo";


            #endregion


            #region 共用方法 - 结果集解析

            /// <summary>
            /// 解析结果集
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                MonDeviceStatusInfoModel result = new MonDeviceStatusInfoModel();
                // Convert.ToInt32 throws on DBNull, so a NULL AutoID or StateID in any row makes
                // the whole load fail.
                result.AutoID = Convert.ToInt32(row["AutoID"]);
                result.StateID = Convert.ToInt32(row["StateID"]);
                result.StateName = Convert.ToString(row["StateName"]);
                // Only TypeID and ImgData are checked for DBNull. Skipping the assignment keeps
                // the int.MinValue and null defaults.
                if (DBNull.Value != row["TypeID"])
                {
                    result.TypeID = Convert.ToInt32(row["TypeID"]);
                }
                if (DBNull.Value != row["ImgData"])
                {
                    // This is a direct cast, so the column must come back as a byte array; any
                    // other type throws InvalidCastException.
                    result.ImgData = (byte[])row["ImgData"];
                }
                // Convert.ToString turns DBNull into an empty string, so ImgPath is never null
                // after parsing.
                result.ImgPath = Convert.ToString(row["ImgPath"]);
                return result;
            }


            #endregion

            #region SQL实现



            /// <summary>
            /// 获取 Pub_MonDeviceStateInfo 表数据
            /// </summary>
            public List<MonDeviceStatusInfoModel> GetMonDeviceStatusInfoList()
            {
                // The type argument has to match what ProcessResultSet builds, because that method
                // returns a plain object.
                return DBAccessor.Query<MonDeviceStatusInfoModel>(SQL_GET, this);
            }

            #endregion

        }
    }

    #endregion
}
