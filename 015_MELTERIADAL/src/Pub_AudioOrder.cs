/*
 * Stores and reads audio order records in SQL Server only through stored procedures, and keeps no
 * state between calls. Add and Update copy an entity's fields into an array of 35 SqlParameter
 * slots that they read by position, and DbHelperMSSQL.RunProcedure runs that array. The last slot
 * carries AutoId: on insert it returns the new key, and on update it passes in the key of the row
 * to change. Reads either build entities straight from a data reader, or hand paging to a shared
 * Pageation procedure that returns the page rows in table 0 and the total count in table 1.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;


#endregion

namespace MELTERIA.DAL
{
    public class Pub_AudioOrder : IPub_AudioOrder
    {

        #region 相应的搜索方法

        /// <summary>
        /// Returns false on every call without querying the database, so callers cannot rely on it
        /// to find duplicates.
        /// </summary>
        public bool Exists()
        {
            return false;
        }


        #endregion

        #region 增加修改删除

        /// <summary>
        /// 增加新的记录
        /// </summary>
        /// <param name="model">Model存放数据的实体</param>
        /// <returns>返回新生成的流水号，AutoId,如果不成功，返回0</returns>
        public int Add(MELTERIA.Entity.Pub_AudioOrder model)
        {
            // The helper's out value is written here but never read; the new key comes from the
            // output parameter instead.
            var AutoId = 0;
            // Slot order matters: values below are assigned by index, so inserting or reordering a
            // parameter here shifts every later assignment onto the wrong column. Index 34,
            // @AutoId, must stay last.
            var parameters = new[]{    
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),             //音频号
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),        //申请日期
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),            //时效性开始日期
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),            //时效性结束日期
					new SqlParameter("@ApplyComp", SqlDbType.VarChar,100),          //申请单位
					new SqlParameter("@ApplyPerson", SqlDbType.VarChar,20),         //申请人
					new SqlParameter("@Telphone", SqlDbType.VarChar,40),            //联系电话
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,100),     //申请事由
					new SqlParameter("@CertificateType", SqlDbType.VarChar,20),     //单据类型
					new SqlParameter("@CertificateNo", SqlDbType.VarChar,40),       //单据号码
					new SqlParameter("@PlateNo", SqlDbType.NVarChar,10),            //车牌号码
					new SqlParameter("@CardId", SqlDbType.VarChar,20),              //卡片编号
					new SqlParameter("@LinkType", SqlDbType.SmallInt,2),            //联单类型
					new SqlParameter("@CheckPressNo", SqlDbType.VarChar,30),        //公安车检开仓编号
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),                //是否公安车检放行
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),            //备注
					new SqlParameter("@InCheckCode", SqlDbType.SmallInt,2),         //入库车检情况
					new SqlParameter("@InCheckRemark", SqlDbType.NVarChar,500),     //入库车检备注
					new SqlParameter("@OutCheckCode", SqlDbType.SmallInt,2),        //出库车检情况
					new SqlParameter("@OutCheckRemark", SqlDbType.NVarChar,500),    //出库车检备注
					new SqlParameter("@InControlNo", SqlDbType.NVarChar,50),        //入库设备ID
					new SqlParameter("@InDateTime", SqlDbType.DateTime),            //入库时间
					new SqlParameter("@OutControlNo", SqlDbType.NVarChar,50),       //出库设备IP
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),           //出库时间
					new SqlParameter("@InOperName", SqlDbType.NVarChar,50),         //入库操作员名称
					new SqlParameter("@OutOperName", SqlDbType.NVarChar,50),        //出库操作员名称
					new SqlParameter("@OrderClose", SqlDbType.Bit,1),               //是否关闭
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),             //建档人
					new SqlParameter("@CDateTime", SqlDbType.DateTime),             //建档时间
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),            //修改人
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),            //修改时间
					new SqlParameter("@Driver", SqlDbType.VarChar,50),              //司机
					new SqlParameter("@Destination", SqlDbType.VarChar,200),        //目的地
					new SqlParameter("@SendHRSms", SqlDbType.Bit,1),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            // Entity values are passed as they stand; no null-to-DBNull conversion happens here,
            // so any null handling depends on the helper or the procedure.
            parameters[0].Value = model.AudioNo;
            parameters[1].Value = model.ApplyDate;
            parameters[2].Value = model.UsefulDate;
            parameters[3].Value = model.InvaliDate;
            parameters[4].Value = model.ApplyComp;
            parameters[5].Value = model.ApplyPerson;
            parameters[6].Value = model.Telphone;
            parameters[7].Value = model.ApplyCausation;
            parameters[8].Value = model.CertificateType;
            parameters[9].Value = model.CertificateNo;
            parameters[10].Value = model.PlateNo;
            parameters[11].Value = model.CardId;
            parameters[12].Value = model.LinkType;
            parameters[13].Value = model.CheckPressNo;
            parameters[14].Value = model.CheckPass;
            parameters[15].Value = model.Remark;
            parameters[16].Value = model.InCheckCode;
            parameters[17].Value = model.InCheckRemark;
            parameters[18].Value = model.OutCheckCode;
            parameters[19].Value = model.OutCheckRemark;
            parameters[20].Value = model.InControlNo;
            parameters[21].Value = model.InDateTime;
            parameters[22].Value = model.OutControlNo;
            parameters[23].Value = model.OutDateTime;
            parameters[24].Value = model.InOperName;
            parameters[25].Value = model.OutOperName;
            parameters[26].Value = model.OrderClose;
            parameters[27].Value = model.COperID;
            parameters[28].Value = model.CDateTime;
            parameters[29].Value = model.LMOperID;
            parameters[30].Value = model.LMDateTime;
            parameters[31].Value = model.Driver;
            parameters[32].Value = model.Destination;
            parameters[33].Value = model.SendHRSms;           


            // Marks @AutoId as output so Pub_AudioOrder_ADD can write the generated identity back
            // into it; it is left without an input value.
            parameters[34].Direction = ParameterDirection.Output;

            DbHelperMSSQL.RunProcedure("Pub_AudioOrder_ADD", parameters, out AutoId);
            // The result is read from the output parameter, not from the out value of
            // RunProcedure. The cast throws if the procedure leaves the output as DBNull, so the
            // procedure must always set it for the method to return normally.
            return (int)parameters[34].Value;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_AudioOrder model)
        {
            // Receives the integer that RunProcedure hands back through its out argument, and that
            // integer decides the method's result.
            var AutoId = 0;
            // Same layout as in Add, except that slot 34 is an input here and carries the key of
            // the row to update. Keep both arrays in step with each other and with the procedures.
            var parameters = new[]{    
					new SqlParameter("@AudioNo", SqlDbType.VarChar,30),             //音频号
					new SqlParameter("@ApplyDate", SqlDbType.SmallDateTime),        //申请日期
					new SqlParameter("@UsefulDate", SqlDbType.DateTime),            //时效性开始日期
					new SqlParameter("@InvaliDate", SqlDbType.DateTime),            //时效性结束日期
					new SqlParameter("@ApplyComp", SqlDbType.VarChar,100),          //申请单位
					new SqlParameter("@ApplyPerson", SqlDbType.VarChar,20),         //申请人
					new SqlParameter("@Telphone", SqlDbType.VarChar,40),            //联系电话
					new SqlParameter("@ApplyCausation", SqlDbType.VarChar,100),     //申请事由
					new SqlParameter("@CertificateType", SqlDbType.VarChar,20),     //单据类型
					new SqlParameter("@CertificateNo", SqlDbType.VarChar,40),       //单据号码
					new SqlParameter("@PlateNo", SqlDbType.NVarChar,10),            //车牌号码
					new SqlParameter("@CardId", SqlDbType.VarChar,20),              //卡片编号
					new SqlParameter("@LinkType", SqlDbType.SmallInt,2),            //联单类型
					new SqlParameter("@CheckPressNo", SqlDbType.VarChar,30),        //公安车检开仓编号
					new SqlParameter("@CheckPass", SqlDbType.Bit,1),                //是否公安车检放行
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),            //备注
					new SqlParameter("@InCheckCode", SqlDbType.SmallInt,2),         //入库车检情况
					new SqlParameter("@InCheckRemark", SqlDbType.NVarChar,500),     //入库车检备注
					new SqlParameter("@OutCheckCode", SqlDbType.SmallInt,2),        //出库车检情况
					new SqlParameter("@OutCheckRemark", SqlDbType.NVarChar,500),    //出库车检备注
					new SqlParameter("@InControlNo", SqlDbType.NVarChar,50),        //入库设备ID
					new SqlParameter("@InDateTime", SqlDbType.DateTime),            //入库时间
					new SqlParameter("@OutControlNo", SqlDbType.NVarChar,50),       //出库设备IP
					new SqlParameter("@OutDateTime", SqlDbType.DateTime),           //出库时间
					new SqlParameter("@InOperName", SqlDbType.NVarChar,50),         //入库操作员名称
					new SqlParameter("@OutOperName", SqlDbType.NVarChar,50),        //出库操作员名称
					new SqlParameter("@OrderClose", SqlDbType.Bit,1),               //是否关闭
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),             //建档人
					new SqlParameter("@CDateTime", SqlDbType.DateTime),             //建档时间
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),            //修改人
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),            //修改时间
					new SqlParameter("@Driver", SqlDbType.VarChar,50),              //司机
					new SqlParameter("@Destination", SqlDbType.VarChar,200),        //目的地
					new SqlParameter("@SendHRSms", SqlDbType.Bit,1),
					new SqlParameter("@AutoId", SqlDbType.Int,4)};
            parameters[0].Value = model.AudioNo;
            parameters[1].Value = model.ApplyDate;
            parameters[2].Value = model.UsefulDate;
            parameters[3].Value = model.InvaliDate;
            parameters[4].Value = model.ApplyComp;
            parameters[5].Value = model.ApplyPerson;
            parameters[6].Value = model.Telphone;
            parameters[7].Value = model.ApplyCausation;
            parameters[8].Value = model.CertificateType;
            parameters[9].Value = model.CertificateNo;
            parameters[10].Value = model.PlateNo;
            parameters[11].Value = model.CardId;
            parameters[12].Value = model.LinkType;
            parameters[13].Value = model.CheckPressNo;
            parameters[14].Value = model.CheckPass;
            parameters[15].Value = model.Remark;
            parameters[16].Value = model.InCheckCode;
            parameters[17].Value = model.InCheckRemark;
            parameters[18].Value = model.OutCheckCode;
            parameters[19].Value = model.OutCheckRemark;
            parameters[20].Value = model.InControlNo;
            parameters[21].Value = model.InDateTime;
            parameters[22].Value = model.OutControlNo;
            parameters[23].Value = model.OutDateTime;
            parameters[24].Value = model.InOperName;
            parameters[25].Value = model.OutOperName;
            parameters[26].Value = model.OrderClose;
            parameters[27].Value = model.COperID;
            parameters[28].Value = model.CDateTime;
            parameters[29].Value = model.LMOperID;
            parameters[30].Value = model.LMDateTime;
            parameters[31].Value = model.Driver;
            parameters[32].Value = model.Destination;
            parameters[33].Value = model.SendHRSms;
            // The key goes in as an input value, so the model must already hold the AutoId of an
            // existing row.
            parameters[34].Value = model.AutoId;

            DbHelperMSSQL.RunProcedure("Pub_AudioOrder_Update", parameters, out AutoId);

            // Any positive out value counts as success. Zero or a negative value returns false:
            // for example 1 gives true and 0 gives false.
            if (AutoId > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoId)
        {
            // Filled by RunProcedure; a positive value is reported as a successful delete.
            var result = 0;
            var parameters = new[]{
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;
            // Only the key is sent; anything dependent on the row is left to
            // Pub_AudioOrder_Delete.
            DbHelperMSSQL.RunProcedure("Pub_AudioOrder_Delete", parameters, out result);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 得到数据

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_AudioOrder GetModel(int AutoId)
        {
            var parameters = new[]{
					new SqlParameter("@AutoId", SqlDbType.Int,4)			};
            parameters[0].Value = AutoId;

            // The reader is disposed when the using block ends, including on the early return
            // inside it.
            using (var reader = DbHelperMSSQL.RunProcedure("Pub_AudioOrder_GetModel", parameters))
            {
                // Only the first row is used; extra rows from the procedure are ignored, and no
                // row yields null.
                if (reader.Read())
                {
                    // The entity constructor reads the columns from the reader's current row, so
                    // the procedure's column names must match what that constructor expects.
                    return new MELTERIA.Entity.Pub_AudioOrder(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表 
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioOrder> GetList()
        {
            // An empty array is passed because Pub_AudioOrder_GetList takes no arguments; the
            // result is an empty list, never null, when no rows come back.
            var parameters = new SqlParameter[] { };

            IList<MELTERIA.Entity.Pub_AudioOrder> list = new List<MELTERIA.Entity.Pub_AudioOrder>();
            using (var reader = DbHelperMSSQL.RunProcedure("Pub_AudioOrder_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_AudioOrder(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得分页数据列表 
        /// </summary>
        public IList<MELTERIA.Entity.Pub_AudioOrder> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Null, empty or whitespace conditions fall back to a clause that is always true, so
            // every row is paged. A caller-supplied Where must include the where keyword itself to
            // fit this format.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Parameter layout expected by the shared Pageation procedure; the Pub_VGrantM data
            // access class builds the same seven slots.
            var parameters = new[]
						{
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
            parameters[2].Value = Where;                 //查询条件语句，相当于WHERE部分中相应列的条件
            // Table, column list and key column are fixed here. Only the condition, ordering and
            // page position come from the caller.
            parameters[3].Value = "Pub_AudioOrder";             //需要从哪个表里面查询数据
            parameters[4].Value = "*";                          //查询列表
            parameters[5].Value = OrderBy;
            // The key column is passed to Pageation alongside the ordering.
            parameters[6].Value = "AutoId";                     //查询的主键    

            // The third argument names the resulting DataSet. Table 0 holds the requested page and
            // table 1 holds the total row count.
            var ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<MELTERIA.Entity.Pub_AudioOrder> list = new List<MELTERIA.Entity.Pub_AudioOrder>();
            // When ds is null, the list stays empty and RecordCount keeps whatever value the
            // caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Turning the page's DataTable into entities is left to the entity's static
                    // GetList.
                    list = MELTERIA.Entity.Pub_AudioOrder.GetList(ds.Tables[0]);
                }
                // The total is the count over the whole condition, not just this page: if table
                // 1's first cell is 57 and PageSize is 20, RecordCount becomes 57 while the list
                // holds at most 20 items.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }

            return list;
        }

        #endregion

    }
}
