/*
 * Reads and writes rows of the PLS_ParkInfo table in SQL Server through the static DbHelperSQL
 * helper, and keeps a park's floor entries in PLS_List in step with it. Add and the three-argument
 * Update build plain SQL text, with quotes escaped by SqlText, and send all their statements as
 * one batch through ExecuteSqlTran. The other methods pass typed SqlParameter values. Reads map
 * rows into the entity, either through its IDataReader constructor or through its static GetList
 * over a DataTable. The paged GetList passes the table name, key column and the caller's where and
 * order text to the stored procedure Pageation, then reads the total count from the second result
 * table.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkInfo
    /// </summary>
    public class PLS_ParkInfo : IPLS_ParkInfo
    {
        /// <summary>
        /// 是否存在该记录(按AutoID)
        /// </summary>
        public bool Exists(int AutoID)
        {
            // Counts rows with the given AutoID; the boolean comes from DbHelperSQL.Exists reading
            // that count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkInfo");
            strSql.Append(" where ");
            strSql.Append(" AutoID = @AutoID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>返回增加的记录号</returns>
        public  int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model, int FloorUp, int FloorDown)
        {
            // The park row goes first, then one PLS_List row per floor, and ExecuteSqlTran runs
            // the whole list together.
            List<string> lstsql = new List<string>();
            // Text values pass through SqlText so embedded quotes are doubled, and a null string
            // formats as empty, giving ''. ImgData becomes a hex literal: bytes 1A 2B give 0x1A2B.
            // A null image writes an empty string literal instead.
            lstsql.Add(string.Format("insert into PLS_ParkInfo(Code,FullName,Remark,CreateTime,ImgPath,ImgData,OperID) values ('{0}','{1}','{2}','{3}','{4}',{5},{6})", SqlText(model.Code), SqlText(model.FullName), SqlText(model.Remark), model.CreateTime, SqlText(model.ImgPath), model.ImgData == null ? "''" : "0x" + BitConverter.ToString(model.ImgData).Replace("-", ""), model.OperID));
            // Floors above ground use the PLS_Category 'Floor' rows with OrderNum 1..FloorUp. With
            // FloorUp 2 and FloorDown 1, the batch holds inserts for OrderNum 1, 2 and -1. A zero
            // or negative count adds no statements.
            for (int i = 1; i <= FloorUp; i++)
                lstsql.Add(string.Format("insert into PLS_List(ParkCode,CID,PID,Alias,OperID) select '{0}',AutoID,0,'',0    from PLS_Category where Code='Floor' and OrderNum={1} ", SqlText(model.Code), i));
            // Floors below ground map to the negative OrderNum values -1 down to -FloorDown. If no
            // category row has that OrderNum, the select yields nothing and that statement inserts
            // no row.
            for (int i = 1; i <= FloorDown; i++)
                lstsql.Add(string.Format("insert into PLS_List(ParkCode,CID,PID,Alias,OperID) select '{0}',AutoID,0,'',0    from PLS_Category where Code='Floor' and OrderNum=-{1}", SqlText(model.Code), i));
            // Only a positive count from the batch leads on to reading back the new key.
            int rows = DbHelperSQL.ExecuteSqlTran(lstsql);
            if (rows > 0)
            {
                // The new AutoID is looked up again by Code, so a park whose Code cannot be read
                // back yields 0, the same value as a failed insert.
                int autoID = 0;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select top 1 AutoID  ");
                strSql.Append("  from PLS_ParkInfo ");
                strSql.Append(" where  Code=@Code");
                SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.NVarChar,20)			};
                // A null Code is sent as an empty string.
                parameters[0].Value = model.Code ?? string.Empty;
                using (IDataReader oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (oIDataReader.Read())
                    {
                        // The first column of the select is AutoID; it is read as text and
                        // converted.
                        autoID = Convert.ToInt32(oIDataReader[0].ToString());
                    }
                }
                return autoID;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 更新一条数据(包括附表的层号更改)
        /// </summary>
        public int Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model, int FloorUp, int FloorDown)
        {
            // Only FullName and OperID change on the park row; Code is used just to match PLS_List
            // entries.
            List<string> lstsql = new List<string>();
            lstsql.Add(string.Format(" update PLS_ParkInfo set FullName='{0}',OperID={1} where AutoID={2}", SqlText(model.FullName), model.OperID, model.AutoID));
            // The not exists test skips floors the park already has in PLS_List, so calling this
            // again with the same counts adds nothing. Rows for floors outside the new counts stay
            // as they are.
            for (int i = 1; i <= FloorUp; i++)
                lstsql.Add(string.Format("insert into PLS_List(ParkCode,CID,PID,Alias,OperID) select '{0}',AutoID,0,'',0    from PLS_Category where Code='Floor' and OrderNum={1} and not exists (select 1 from PLS_List where PLS_List.ParkCode='{0}' and PLS_List.CID=PLS_Category.AutoID) ", SqlText(model.Code), i));
            for (int i = 1; i <= FloorDown; i++)
                lstsql.Add(string.Format("insert into PLS_List(ParkCode,CID,PID,Alias,OperID) select '{0}',AutoID,0,'',0    from PLS_Category where Code='Floor' and OrderNum=-{1} and not exists (select 1 from PLS_List where PLS_List.ParkCode='{0}' and PLS_List.CID=PLS_Category.AutoID)", SqlText(model.Code), i));

           
            // A positive count from the batch returns the caller's own AutoID, otherwise 0.
            int rows = DbHelperSQL.ExecuteSqlTran(lstsql);
            if (rows > 0)
            {
                return model.AutoID;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkInfo model)
        {
            // Writes every column of the row keyed by AutoID, including ParkSect,
            // CarLocalizerSect, Channel, ReaderType and Baud, which Add never sets.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkInfo set ");
            strSql.Append("Code=@Code , ");
            strSql.Append("FullName=@FullName , ");
            strSql.Append("Remark=@Remark , ");
            strSql.Append("CreateTime=@CreateTime , ");
            strSql.Append("ImgPath=@ImgPath , ");
            strSql.Append("ImgData=@ImgData , ");
            strSql.Append("OperID=@OperID,ParkSect=@ParkSect, CarLocalizerSect=@CarLocalizerSect, ");
            strSql.Append("Channel=@Channel , ");
            strSql.Append("ReaderType=@ReaderType , ");
            strSql.Append("Baud=@Baud  ");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@Code", SqlDbType.NVarChar,20),
					new SqlParameter("@FullName", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,256),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ImgPath", SqlDbType.NVarChar,256),
					new SqlParameter("@ImgData", SqlDbType.Image),
					new SqlParameter("@OperID", SqlDbType.Int,4),
					new SqlParameter("@ParkSect", SqlDbType.SmallInt,2),
					new SqlParameter("@CarLocalizerSect", SqlDbType.SmallInt,2),
					new SqlParameter("@Channel", SqlDbType.SmallInt,2),
					new SqlParameter("@ReaderType", SqlDbType.SmallInt,2),
					new SqlParameter("@Baud", SqlDbType.Int,4)
             };
            // Each index here must match the position of its parameter in the array above; values
            // are taken from the model as they are.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.Code;
            parameters[2].Value = model.FullName;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.ImgPath;
            parameters[6].Value = model.ImgData;
            parameters[7].Value = model.OperID;
            parameters[8].Value = model.ParkSect;
            parameters[9].Value = model.CarLocalizerSect;
            parameters[10].Value = model.Channel;
            parameters[11].Value = model.ReaderType;
            parameters[12].Value = model.Baud;

            // True only when a row with this AutoID was changed; an unknown AutoID gives false.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public bool Delete(int AutoID)
        {
            // Returns false when no row has this AutoID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
        public TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(int AutoID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from PLS_ParkInfo ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            // Only the first matching row is mapped, through the entity's reader constructor; no
            // match returns null. The using block disposes the reader on both paths.
            using (IDataReader oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (oIDataReader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkInfo(oIDataReader);
                }
            }
            return null;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkInfo GetModel(string Code)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from PLS_ParkInfo ");
            strSql.Append(" where Code=@Code");
            SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.NVarChar,20)			};
            parameters[0].Value = Code;
            // Same lookup by Code; if several rows share a Code, only the first one read is
            // returned.
            using (IDataReader oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (oIDataReader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkInfo(oIDataReader);
                }
            }
            return null;
        }



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from  PLS_ParkInfo ");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> modelList = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo>();
            // The unfiltered select passes null parameters. Every row is mapped in reader order,
            // and an empty table gives an empty list rather than null.
            using (IDataReader oIDataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (oIDataReader.Read())
                {
                    modelList.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkInfo(oIDataReader));
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank filter becomes the always-true ' where 2>1 ', so the procedure always
            // receives a where clause. Where and OrderBy go to the procedure as text.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition",SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField",SqlDbType.VarChar,8000),					
					new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
					new SqlParameter("@TableID",SqlDbType.VarChar,8000)      };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_ParkInfo";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // The code expects Pageation to return the page rows in the first table and the total
            // count in the first cell of the second.
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo> model = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkInfo>();
            // When no DataSet comes back, the empty list is returned and RecordCount keeps the
            // caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    model = TordeNia.ParkLotSystem.Entity.PLS_ParkInfo.GetList(ds.Tables[0]);
                }
                // This is read after the Tables[0] check, whatever that check found.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return model;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value stays inside one SQL string literal: O'Neil
            // becomes O''Neil. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
