/*
 * Reads and writes merchant discount settings through stored procedures and a few inline queries,
 * and builds two export tables with display column names. Add, Update and Delete each fill an
 * ordered SqlParameter array, and each value's index must match the parameter's place in that
 * array; they then run a named procedure through DbHelperMSSQL. Add returns the new key from an
 * output parameter, while Update and Delete report success from the count passed back through
 * retint. Single-row reads wrap the first reader row in the entity, or return null when there is
 * none. The paged list hands the table name, key column, filter and sort to a shared paging
 * procedure and reads the total count from a second result table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using TordeNia.CardSystem.Function;
using CurrentCarModel = PELVOTO.Entity.Park_DiscountSet;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_DiscountSet
    /// </summary>
    public class Park_DiscountSet : PELVOTO.Interface.IPark_DiscountSet
    {
        #region  BasicMethod

        /// <summary>
        /// 存在该表记录？
        /// </summary>
        public bool Exists()
        {

            return false;
        }

        /// <summary>
        /// 增加一条表数据
        /// </summary>
        public int Add(CurrentCarModel model)
        {
            
            int retint = 0;
            // These eighteen parameters are positional: each index used below must point at the
            // same field as its place here, so inserting a field means shifting every later index.
            // SmallInt fields hold -32768 to 32767, and the VarChar sizes cap the text sent, so
            // DiscountName is limited to 14 characters.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),//自动编号
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),//商家编号
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),//美食自编号
					new SqlParameter("@DiscountName", SqlDbType.VarChar,14),//折扣名称
					new SqlParameter("@PresentType", SqlDbType.SmallInt,2),//自动赠送类型
					new SqlParameter("@DiscountRate", SqlDbType.SmallInt,2),//折扣率（%）
					new SqlParameter("@MaxValue", SqlDbType.SmallInt,2),//折扣上限
					new SqlParameter("@DefaultType", SqlDbType.Bit,1),//默认免费
					new SqlParameter("@Licensed", SqlDbType.Bit,1),//需授权模式
					new SqlParameter("@LicenseCardNo", SqlDbType.VarChar,8),//授权卡号
					new SqlParameter("@IssueCoupon", SqlDbType.Bit,1),//IssueCoupon
					new SqlParameter("@CouponName", SqlDbType.VarChar,50),//CouponName
					new SqlParameter("@Remark", SqlDbType.VarChar,50),//备注
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),//录入人
					new SqlParameter("@CDateTime", SqlDbType.DateTime),//录入日期
                    new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),//最后修改人
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),//最后修改日期
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2)//设备ID
                                       };
            // AutoID is not sent in; marking it Output lets the procedure pass back the key it
            // assigned, and that key is what Add returns.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.BusinessID;
            parameters[2].Value = model.DiscountID;
            parameters[3].Value = model.DiscountName;
            parameters[4].Value = model.PresentType;
            parameters[5].Value = model.DiscountRate;
            parameters[6].Value = model.MaxValue;
            parameters[7].Value = model.DefaultType;
            parameters[8].Value = model.Licensed;
            parameters[9].Value = model.LicenseCardNo;
            parameters[10].Value = model.IssueCoupon;
            parameters[11].Value = model.CouponName;
            parameters[12].Value = model.Remark;
            parameters[13].Value = model.COperID;
            parameters[14].Value = model.CDateTime;
            parameters[15].Value = model.LMOperID;
            parameters[16].Value = model.LMDateTime;
            parameters[17].Value = model.DeviceID;
            DbHelperMSSQL.RunProcedure("Park_DiscountSet_ADD", parameters, out retint);
            // The output value is read back through its string form, so an AutoID of 17 set by the
            // procedure is returned as 17.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条表数据
        /// </summary>
        public bool Update(CurrentCarModel model)
        {

            int retint = 0;
            // This is the same positional layout as in Add, but here AutoID is an input that
            // selects the row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),//自动编号
					new SqlParameter("@BusinessID", SqlDbType.SmallInt,2),//商家编号
					new SqlParameter("@DiscountID", SqlDbType.SmallInt,2),//美食自编号
					new SqlParameter("@DiscountName", SqlDbType.VarChar,14),//折扣名称
					new SqlParameter("@PresentType", SqlDbType.SmallInt,2),//自动赠送类型
					new SqlParameter("@DiscountRate", SqlDbType.SmallInt,2),//折扣率（%）
					new SqlParameter("@MaxValue", SqlDbType.SmallInt,2),//折扣上限
					new SqlParameter("@DefaultType", SqlDbType.Bit,1),//默认免费
					new SqlParameter("@Licensed", SqlDbType.Bit,1),//需授权模式
					new SqlParameter("@LicenseCardNo", SqlDbType.VarChar,8),//授权卡号
					new SqlParameter("@IssueCoupon", SqlDbType.Bit,1),//IssueCoupon
					new SqlParameter("@CouponName", SqlDbType.VarChar,50),//CouponName
					new SqlParameter("@Remark", SqlDbType.VarChar,50),//备注
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),//录入人
					new SqlParameter("@CDateTime", SqlDbType.DateTime),//录入日期
                    new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),//最后修改人
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),//最后修改日期
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2)//设备ID
                                       };
            // Every field of the model is sent, including the creation fields COperID and
            // CDateTime, so the model must be fully populated, not just the changed fields.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.BusinessID;
            parameters[2].Value = model.DiscountID;
            parameters[3].Value = model.DiscountName;
            parameters[4].Value = model.PresentType;
            parameters[5].Value = model.DiscountRate;
            parameters[6].Value = model.MaxValue;
            parameters[7].Value = model.DefaultType;
            parameters[8].Value = model.Licensed;
            parameters[9].Value = model.LicenseCardNo;
            parameters[10].Value = model.IssueCoupon;
            parameters[11].Value = model.CouponName;
            parameters[12].Value = model.Remark;
            parameters[13].Value = model.COperID;
            parameters[14].Value = model.CDateTime;
            parameters[15].Value = model.LMOperID;
            parameters[16].Value = model.LMDateTime;
            parameters[17].Value = model.DeviceID;

            DbHelperMSSQL.RunProcedure("Park_DiscountSet_Update", parameters, out retint);
            // Success means the count passed back through retint is above zero; a count of zero or
            // less gives false.
            if (retint > 0)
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
           
            int retint = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            // The int key goes into a SmallInt parameter, so only keys from -32768 to 32767 fit.
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Park_DiscountSet_Delete", parameters, out retint);
            // As in Update, the result is true only when retint comes back positive.
            if (retint > 0)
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
        public CurrentCarModel GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
            parameters[0].Value = AutoID;
            // The using block disposes of the reader even when the method returns from inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_DiscountSet_GetModel", parameters))
            {
                // Only the first row is used, and the entity is built from the reader's current
                // row; when no row comes back, control falls through to the null return.
                if (dr.Read())
                {
                    return new CurrentCarModel(dr);
                }
            }
            return null;
        }
        /// <summary>
        /// Looks up a setting by its business and discount numbers with an inline parameterized
        /// query instead of a stored procedure; if the pair matches several rows only the first is
        /// returned, and null is returned when none match.
        /// </summary>
        public CurrentCarModel GetModel(int businessID, int discountID)
        {   
            SqlParameter[] parameters = {
					new SqlParameter("@businessID", SqlDbType.SmallInt),
                    new SqlParameter("@discountID", SqlDbType.SmallInt)			};
            parameters[0].Value = businessID;
            parameters[1].Value = discountID;
            string sql = "select * from  Park_DiscountSet where businessid=@businessid and discountID=@discountID ";
            using (IDataReader dr =  DbHelperMSSQL.ExecuteReader(sql, parameters))
            {
                if (dr.Read())
                {
                    return new CurrentCarModel(dr);
                }
            }
            return null;
        }
        /// <summary>
    /// 得到一个实体列表
    /// </summary>
    public IList<CurrentCarModel> GetList()
    {
        SqlParameter[] parameters = { };
        IList<CurrentCarModel> iList = new List<CurrentCarModel>();
        // Every row the procedure yields becomes an entity in a new list, so an empty result gives
        // an empty list, never null.
        using (IDataReader dr = DbHelperMSSQL.RunProcedure("Park_DiscountSet_GetList", parameters))
        {
            while (dr.Read())
            {
                iList.Add(new CurrentCarModel(dr));
            }
        }

        return iList;
    }
        /// <summary>
        /// 获得数据列表(带分页)
        /// </summary>
        public IList<CurrentCarModel> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where is passed to the paging procedure as it stands, so a caller's filter must
            // carry its own "where" keyword; when it is blank, the always-true " where 2>1 " keeps
            // the condition well formed.
            if (string.IsNullOrWhiteSpace(Where))//没有条件
            {
                Where = " where 2>1 ";
            }

            SqlParameter[] parameters = { new SqlParameter("@PageSize", SqlDbType.Int, 4),
                                          new SqlParameter("@PageIndex", SqlDbType.Int,4),
                                          new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                                          new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                                          new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                                          new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                                          new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, "*" for all columns, the caller's sort and "AutoID" as the key
            // column tell the shared Pageation procedure what to page.
            parameters[3].Value = "Park_DiscountSet";        //表名
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // The result is expected to hold the page rows in its first table and the total row
            // count in the first cell of its second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<CurrentCarModel> iList = new List<CurrentCarModel>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    iList = CurrentCarModel.GetList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet comes back; otherwise the caller's value
                // is kept and an empty list is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return iList;
        }

        #endregion

        #region 扩展方法

        /// <summary>
        /// 获得导出数据
        /// </summary>
        public System.Data.DataTable GetExportData(string @where)
        {
            // The export reads Park_YC_Discount rows. It left-joins the merchant, the discount
            // setting (matched on both the business and the discount number) and the creating and
            // modifying operators, so rows without a match still appear, with empty names. Each
            // time is converted with style 20 into a varchar(16), which keeps the date, hours and
            // minutes and drops the seconds.
            string sql = @"select *  from ( select A.LicensePlate as 车牌,Convert(varchar(16),A.StartTime,20) as 起始时间,Convert(varchar(16),A.EndTime,20) as 结束时间";
                   // A Status of 1 shows as the used text; every other value, null included, shows
                   // as unused.
                   sql+=@",B.BusinessName as 商家,C.DiscountName as 折扣,A.Name as 车主姓名,A.Mobile as 车主手机号,A.Comment as 备注,D.OperName as 录入人,A.OnlyOne as 有效期内一次出场后失效,case A.Status when 1 then '已使用' else '未使用' end as 状态, Convert(varchar(16),A.CDateTime,20) as 录入时间";
                   sql+=@",E.OperName as 修改人,Convert(varchar(16),A.MDateTime,20) as 修改时间 ";
                  sql+=@" from Park_YC_Discount A left join Park_BusinessSet B on A.BusinessID=B.BusinessID
                       left join Park_DiscountSet C on A.BusinessID=C.BusinessID and A.DiscountID=C.DiscountID
                      left join Pub_Operator D on A.COperID=D.OperID    left join Pub_Operator E on A.MOperID=E.OperID  WHERE 1=1 ";

                // The caller's text is appended right after "WHERE 1=1", so it must begin with a
                // connector, for example " and A.BusinessID=3".
                if (!string.IsNullOrWhiteSpace(@where))
                {
                    sql += @where;
                }
                // The whole query is wrapped as the derived table b, so the outer select returns
                // exactly the aliased display columns.
                sql+=" ) b ";
          
            DataSet ds = DbHelperMSSQL.Query(sql);

            // Null is returned only when no DataSet comes back; a first table with no rows is
            // still returned as a table.
            if (ds!=null)
            {
                if (ds.Tables[0]!=null)
                {
                    return ds.Tables[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 访客车主
        /// </summary>
        public System.Data.DataTable GetVisitoCarRegisterExportData(string @where)
        {
            // Status 0 shows as not yet effective, 1 as valid and anything else as expired. The
            // in/out column counts Park_InData rows with the same plate and shows the in-lot text
            // when at least one exists.
            string sql = @"select b.PlateNo as 车牌,b.VisitorName as 车主姓名, b.VisitorTel as  车主手机号 ,b.StartTime as 预约开始时间 , b.EndTime as 预约结束时间,b.InControllerNoGroupName as 权限,
                            b.CertificateType as 证件类型,b.CertificateNo as 证件号,(case when b.Status = 0 then '未生效' when b.Status = 1 then '有效' else '已过期' end) as 状态,(case when (select COUNT(*) from Park_InData AA where AA.LicensePlate=b.PlateNo) > 0 then '场内' else '场外' end) as 出入场状态,b.Comment as 备注,b.IsLockCar as 是否锁车,b.VisitReason as 来访事由  
                            from V_CMPARY_GUESTS b   ";

            // Here the caller's text follows the FROM clause directly, so unlike GetExportData it
            // must supply its own "where" keyword.
            if (!string.IsNullOrWhiteSpace(@where))
            {
                sql += @where;
            }

            DataSet ds = DbHelperMSSQL.Query(sql);

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    return ds.Tables[0];
                }
            }

            return null;
        }

        #endregion

    }
}
