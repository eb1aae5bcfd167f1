/*
 * Reads and writes door-point rows of the Acss_DoorSet table, mostly through stored procedures run
 * by DbHelperMSSQL and partly through SQL text built here. Each method builds a SqlParameter array
 * whose names and positions match the arguments of one procedure. It fills that array from an
 * entity or from plain arguments, runs the call, and turns the out count, an output parameter, or
 * the returned reader or DataSet into a bool, a key or Acss_DoorSet entities. Exists and
 * ExistsBDID are the checks that keep door names and BDID values from repeating, so they belong
 * before Add or Update. No state is kept between calls, so the methods may be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AM.Entity;
using System.Collections.Generic;
using ALROREN.AM.Interface;
namespace ALROREN.AM.DAL
{
    /// <summary>
    /// Implements IAcss_DoorSet and has no fields, so one instance can serve any number of calls.
    /// </summary>
    public class Acss_DoorSet:IAcss_DoorSet
    {
        #region  BasicMethod

        /// <summary>
        /// 检查是否存在重复
        /// </summary>
        public bool Exists(string DoorName, int AutoID)
        {
            // Builds a count query on DoorName; the bool that DbHelperMSSQL.Exists gives back for
            // it is returned unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_DoorSet");
            strSql.Append(" where ");
            strSql.Append(" DoorName = @DoorName  ");
            // A positive AutoID leaves that row out of the count, so a door being edited does not
            // clash with its own name; pass 0 or less when adding. Example: door 7 named Gate A
            // gets true only if some other row is also named Gate A.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@DoorName", SqlDbType.VarChar,20)};
            parameters[0].Value = DoorName;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
		
		/// <summary>
        /// 检查百端模块DID 是否存在重复
        /// </summary>
        public bool ExistsBDID(string BDID,int AutoID)
        {
            // Same shape as Exists but matches BDID, so it finds a second door point that uses a
            // given BDID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Acss_DoorSet");
            strSql.Append(" where ");
            strSql.Append(" BDID = @BDID  ");
            // As in Exists, a positive AutoID excludes the row being edited, so saving a door with
            // its own BDID unchanged does not count as a repeat.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@BDID", SqlDbType.VarChar,20)};
            parameters[0].Value = BDID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ALROREN.AM.Entity.Acss_DoorSet model)
        {
            int r = 0;
            // Array position is what ties each value to its procedure argument, so a new column
            // needs a parameter here and a value at the same index below, in the order
            // Acss_DoorSet_ADD expects.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@Attd", SqlDbType.Bit,1),
					new SqlParameter("@TimeSectStateGroupID", SqlDbType.Int,4),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@DoorName", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMethod", SqlDbType.Int,4),
					new SqlParameter("@CameraNo", SqlDbType.VarChar,20),
					new SqlParameter("@SameRoomID", SqlDbType.SmallInt,2),
                    new SqlParameter("@BDID", SqlDbType.VarChar,20),
                    new SqlParameter("@OtherID", SqlDbType.VarChar,100),
                    new SqlParameter("@TempControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@EnableTemperatureCheck",SqlDbType.Bit),
                    new SqlParameter("@Longitude", SqlDbType.Decimal),
                    new SqlParameter("@Latitude", SqlDbType.Decimal),
                    new SqlParameter("@EnableIBMS", SqlDbType.Bit),
                    new SqlParameter("@Model", SqlDbType.VarChar,30),
                    new SqlParameter("@Picture", SqlDbType.VarChar),
                    new SqlParameter("@Kx485Address1", SqlDbType.Int,4),
                    new SqlParameter("@Kx485Address2", SqlDbType.Int,4),
                    new SqlParameter("@EnableCardholderAsVisitor",SqlDbType.Bit)};
            // @AutoID is an output that Acss_DoorSet_ADD is expected to fill, which is why no
            // model value is set at index 0.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.AntiFollow;
            parameters[2].Value = model.IOFlag;
            parameters[3].Value = model.OpenMode;
            parameters[4].Value = model.OpenDelay;
            parameters[5].Value = model.CardInterval;
            parameters[6].Value = model.FirstCard;
            parameters[7].Value = model.FCStTime;
            parameters[8].Value = model.FCEndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.ControllerNo;
            parameters[12].Value = model.CDateTime;
            parameters[13].Value = model.LMOperID;
            parameters[14].Value = model.LMDateTime;
            parameters[15].Value = model.HasMagnet;
            parameters[16].Value = model.MagnetTime;
            parameters[17].Value = model.CellID;
            parameters[18].Value = model.FloorNo;
            parameters[19].Value = model.RoomID;
            parameters[20].Value = model.Attd;
            parameters[21].Value = model.TimeSectStateGroupID;
            parameters[22].Value = model.DoorNo;
            parameters[23].Value = model.DoorName;
            parameters[24].Value = model.Location;
            parameters[25].Value = model.AreaNo;
            parameters[26].Value = model.CtrlGroupID;
            parameters[27].Value = model.MultiCount;
            parameters[28].Value = model.DoorType;
            parameters[29].Value = model.OpenMethod;
            parameters[30].Value = model.CameraNo;
            parameters[31].Value = model.SameRoomID;
            parameters[32].Value = model.BDID;
            parameters[33].Value = model.OtherID;
            parameters[34].Value = model.TempControllerNo;
            parameters[35].Value = model.VideoControllerNo;
            parameters[36].Value = model.EnableTemperatureCheck;
            parameters[37].Value = model.Longitude;
            parameters[38].Value = model.Latitude;
            parameters[39].Value = model.EnableIBMS;
            parameters[40].Value = model.Model;
            parameters[41].Value = model.Picture;
            parameters[42].Value = model.Kx485Address1;
            parameters[43].Value = model.Kx485Address2;
            parameters[44].Value = model.EnableCardholderAsVisito;
            // The procedure name must match a stored procedure that takes exactly these parameter
            // names.
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_ADD", parameters, out r);
            // The new key is read from the output parameter only after the call returns; if the
            // procedure leaves it unset, its text is not a number and the conversion throws.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ALROREN.AM.Entity.Acss_DoorSet model)
        {
            int r = 0;
            // Same names, types and order as in Add, but here @AutoID is an input that picks the
            // row to change.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@Attd", SqlDbType.Bit,1),
					new SqlParameter("@TimeSectStateGroupID", SqlDbType.Int,4),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@DoorName", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMethod", SqlDbType.Int,4),
					new SqlParameter("@CameraNo", SqlDbType.VarChar,20),
					new SqlParameter("@SameRoomID", SqlDbType.SmallInt,2),
                    new SqlParameter("@BDID", SqlDbType.VarChar,20),
                    new SqlParameter("@OtherID", SqlDbType.VarChar,100),
                    new SqlParameter("@TempControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@VideoControllerNo", SqlDbType.VarChar,20),
                    new SqlParameter("@EnableTemperatureCheck",SqlDbType.Bit),
                    new SqlParameter("@Longitude", SqlDbType.Decimal),
                    new SqlParameter("@Latitude", SqlDbType.Decimal),
                    new SqlParameter("@EnableIBMS", SqlDbType.Bit),
                    new SqlParameter("@Model", SqlDbType.VarChar,30),
                    new SqlParameter("@Picture", SqlDbType.VarChar),
                    new SqlParameter("@Kx485Address1", SqlDbType.Int,4),
                    new SqlParameter("@Kx485Address2", SqlDbType.Int,4),
                    new SqlParameter("@EnableCardholderAsVisitor",SqlDbType.Bit)};
            // AutoID comes from the model, so the model must already hold the key of a stored row,
            // such as one loaded by GetModel.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.AntiFollow;
            parameters[2].Value = model.IOFlag;
            parameters[3].Value = model.OpenMode;
            parameters[4].Value = model.OpenDelay;
            parameters[5].Value = model.CardInterval;
            parameters[6].Value = model.FirstCard;
            parameters[7].Value = model.FCStTime;
            parameters[8].Value = model.FCEndTime;
            parameters[9].Value = model.Remark;
            parameters[10].Value = model.COperID;
            parameters[11].Value = model.ControllerNo;
            parameters[12].Value = model.CDateTime;
            parameters[13].Value = model.LMOperID;
            parameters[14].Value = model.LMDateTime;
            parameters[15].Value = model.HasMagnet;
            parameters[16].Value = model.MagnetTime;
            parameters[17].Value = model.CellID;
            parameters[18].Value = model.FloorNo;
            parameters[19].Value = model.RoomID;
            parameters[20].Value = model.Attd;
            parameters[21].Value = model.TimeSectStateGroupID;
            parameters[22].Value = model.DoorNo;
            parameters[23].Value = model.DoorName;
            parameters[24].Value = model.Location;
            parameters[25].Value = model.AreaNo;
            parameters[26].Value = model.CtrlGroupID;
            parameters[27].Value = model.MultiCount;
            parameters[28].Value = model.DoorType;
            parameters[29].Value = model.OpenMethod;
            parameters[30].Value = model.CameraNo;
            parameters[31].Value = model.SameRoomID;
            parameters[32].Value = model.BDID;
            parameters[33].Value = model.OtherID;
            parameters[34].Value = model.TempControllerNo;
            parameters[35].Value = model.VideoControllerNo;
            parameters[36].Value = model.EnableTemperatureCheck;
            parameters[37].Value = model.Longitude;
            parameters[38].Value = model.Latitude;
            parameters[39].Value = model.EnableIBMS;
            parameters[40].Value = model.Model;
            parameters[41].Value = model.Picture;
            parameters[42].Value = model.Kx485Address1;
            parameters[43].Value = model.Kx485Address2;
            parameters[44].Value = model.EnableCardholderAsVisito;
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_Update", parameters, out r);
            // True only when r, the out value of RunProcedure, is above zero; zero or a negative
            // value gives false.
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 互锁门房间号
        /// </summary>
        public bool UpdateRoomID(int oldAutoID, int newAutoID, int newRoomID,int SameDoorAutoID)
        {
            int r = 0;
            // All four IDs are declared SmallInt even though the method takes int, so each value
            // must lie between -32768 and 32767.
            SqlParameter[] parameters = {
					new SqlParameter("@oldAutoID", SqlDbType.SmallInt,2),
                     new SqlParameter("@newAutoID", SqlDbType.SmallInt,2),
                      new SqlParameter("@newRoomID", SqlDbType.SmallInt,2),
                      new SqlParameter("@SameDoorAutoID", SqlDbType.SmallInt,2)
                    };
            parameters[0].Value = oldAutoID;
            parameters[1].Value = newAutoID;
            parameters[2].Value = newRoomID;
            parameters[3].Value = SameDoorAutoID;
       
            // The old door ID, the new door ID, the new room and the linked door's ID go to
            // Acss_DoorSet_UpdateRoomID, and that procedure decides which rows they change.
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_UpdateRoomID", parameters, out r);
            // As in Update, success means the out count r is above zero.
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 绑定门禁点,用于门禁点激活
        /// </summary>
        public void DoorSetBindAdd(int autoID, int roomID,bool isAddMon)
        {
            int r = 0;
            // Only the door ID, the room ID and the isAddMon flag are sent; the method returns
            // nothing, so the caller gets no sign of how many rows the procedure touched.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.Int),
                    new SqlParameter("@IsAddMon", SqlDbType.Bit,1)
                        };
            parameters[0].Value = autoID;
            parameters[1].Value = roomID;
            parameters[2].Value = isAddMon;
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_Update_BindRoomIDAdd", parameters, out r);
        }

        /// <summary>
        /// 解除绑定门禁点,用户电梯解除时
        /// </summary>
        public void DoorSetUnBind(int roomID)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@RoomID", SqlDbType.Int)
                        };
            // Only a room ID is given, so which door rows lose their binding is decided inside
            // Acss_DoorSet_Update_UnBind.
            parameters[0].Value = roomID;
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_Update_UnBind", parameters, out r);
        }

        /// <summary>
        /// 电梯控制器恢复重新绑定
        /// </summary>
        public void DoorSetReBind(int roomID)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@RoomID", SqlDbType.Int)
                        };
            // The counterpart of DoorSetUnBind: the same room ID goes to
            // Acss_DoorSet_Update_ReBind, which restores the binding for that room.
            parameters[0].Value = roomID;
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_Update_ReBind", parameters, out r);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            int r = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
            parameters[0].Value = AutoID;

            // Deletes by AutoID through Acss_DoorSet_Delete; true only when the out count r is
            // above zero.
            DbHelperMSSQL.RunProcedure("Acss_DoorSet_Delete", parameters, out r);
            if (r > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新门禁考勤状态
        /// </summary>
        /// <param name="autoId">门禁点ID</param>
        /// <param name="status">状态标识,0表示正常,1表示考勤</param>
        public bool UpdateAttStatus(int autoId, int status)
        {
            // Builds the UPDATE text directly from both numbers. Example: autoId 12 and status 1
            // give update Acss_DoorSet set Attd=1 where AutoID=12.
            string strSQL =String.Format( @"update Acss_DoorSet set Attd={0} where AutoID={1}",status,autoId);

            // True when the value ExecuteSql returns is above zero.
            return DbHelperMSSQL.ExecuteSql(strSQL) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ALROREN.AM.Entity.Acss_DoorSet GetModel(int AutoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)};
            parameters[0].Value = AutoID;

            // The using block disposes the reader even when the method returns from inside it.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_DoorSet_GetModel", parameters))
            {
                // Only the first row is read; when the procedure returns no row, the method falls
                // through and returns null.
                if (dr.Read())
                {
                    return new ALROREN.AM.Entity.Acss_DoorSet(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// 
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_DoorSet> GetList()
        {
            // Acss_DoorSet_GetList takes no arguments, so RunProcedure gets an empty array.
            SqlParameter[] parameters = {

					};


            // The list is created before the call, so an empty result gives an empty list, never
            // null.
            IList<ALROREN.AM.Entity.Acss_DoorSet> list = new List<ALROREN.AM.Entity.Acss_DoorSet>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_DoorSet_GetList", parameters))
            {
                while (dr.Read())
                {
                    // Each row becomes an entity through the Acss_DoorSet constructor that reads
                    // from the current reader position.
                    list.Add(new ALROREN.AM.Entity.Acss_DoorSet(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表,双门
        /// 
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_DoorSet> GetDoubleList()
        {
            SqlParameter[] parameters = {

					};


            IList<ALROREN.AM.Entity.Acss_DoorSet> list = new List<ALROREN.AM.Entity.Acss_DoorSet>();
            // Same steps as GetList, but the rows come from Acss_DoorSet_GetDoubleList.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_DoorSet_GetDoubleList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new ALROREN.AM.Entity.Acss_DoorSet(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_DoorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or blank filter becomes the always-true " where 2>1 ", so the
            // Pageation procedure always gets a condition and, in that case, pages over every row.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            // Pageation is a general paging procedure: the table, column list, sort order and key
            // column all go in as text, each declared VarChar 8000.
            SqlParameter[] parameters = {
                       new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)
                        };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_DoorSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // AutoID is named as the key column for the paging procedure on this table.
            parameters[6].Value = "AutoID";
            // The returned DataSet is read as two tables: Tables[0] holds the rows of the page and
            // Tables[1].Rows[0][0] holds the total count.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AM.Entity.Acss_DoorSet> list = new List<ALROREN.AM.Entity.Acss_DoorSet>();
            // If ds is null, the list stays empty and RecordCount keeps the value the caller
            // passed in.
            if (ds != null)
            {
                // Entity conversion of the whole table is left to Acss_DoorSet.GetList.
                if (ds.Tables[0] != null) { list = ALROREN.AM.Entity.Acss_DoorSet.GetList(ds.Tables[0]); }
                // The total count is read as text and then converted; it is the only place
                // RecordCount is set.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
        #endregion  BasicMethod
    }
}
