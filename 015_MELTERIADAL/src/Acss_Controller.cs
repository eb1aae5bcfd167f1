/*
 * Reads and writes rows of the Acss_Controller table for the IAcss_Controller data layer. Every
 * call goes through stored procedures and the DbHelperMSSQL helper, except the duplicate check,
 * which builds its own count query. Exists reports whether another row in the same NodeNo already
 * uses a given FullName or Address. Add and Update share one 51-entry parameter layout whose
 * indexes must line up with the value assignments below it, and Add reads the new AutoID back
 * through the output slot at index 42. Reading happens one row at a time (GetModel), all rows at
 * once (GetList()), or one page at a time through the shared Pageation procedure. The class holds
 * no fields, so no state carries over between calls.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Data;
using MELTERIA.Interface;
using MELTERIA.Entity;
namespace MELTERIA.DAL
{
	/// <summary>
	///  Acss_Controller业务逻辑
	/// </summary>
	public class Acss_Controller:IAcss_Controller
	{

        #region IAcss_Controller 成员

        /// <summary>
        /// Returns what DbHelperMSSQL.Exists reports for a count query over Acss_Controller.
        /// FullName, Address and NodeNo go in as typed parameters, and only the integer AutoID is
        /// written into the query text.
        /// </summary>
        public bool Exists(string FullName, int Address, string NodeNo, int AutoID)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("select count(1) from Acss_Controller");
            sb.Append(" where ");
            // The parentheses keep the OR inside the NodeNo filter, because SQL binds AND tighter
            // than OR. Without them, a FullName match in any node would count as a duplicate.
            sb.Append("( FullName = @FullName  or Address=@Address ) and NodeNo=@NodeNo ");
            // A positive AutoID leaves that row out, so for AutoID 7 the text gains " and
            // AutoID<>7" and a row being edited does not match itself. An AutoID of 0 or less
            // checks every row in the node.
            if (AutoID > 0)
            {
                sb.Append(" and AutoID<>" + AutoID);
            }
            // Address is sent as SmallInt, so the int argument must fit in -32768..32767 when the
            // command runs. FullName and NodeNo are limited to 32 and 20 characters.
            SqlParameter[] parameters = {
					new SqlParameter("@FullName", SqlDbType.VarChar,32),            
                        new SqlParameter("@Address", SqlDbType.SmallInt,2),            
                        new SqlParameter("@NodeNo", SqlDbType.VarChar,20)};
            parameters[0].Value = FullName;
            parameters[1].Value = Address;
            parameters[2].Value = NodeNo;
            return DbHelperMSSQL.Exists(sb.ToString(), parameters);

            
        }


        /// <summary>
        /// Inserts one controller through Acss_Controller_ADD and returns the AutoID the procedure
        /// hands back through the output parameter. The helper's out count in reval is not used for
        /// the result.
        /// </summary>
        public int Add(MELTERIA.Entity.Acss_Controller model)
        {

            int reval = 0;
            // Array position is the contract with the assignments below: index 42 is @AutoID and
            // index 50 is @FullName, and every value is set by index. Inserting or reordering an
            // entry here means renumbering every assignment. Update repeats this exact layout, so
            // a new column must be added to both methods.
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CtrlType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AntiFollow", SqlDbType.Bit,1),            
                        new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),            
                        new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),            
                        new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),            
                        new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@FirstCard", SqlDbType.Bit,1),            
                        new SqlParameter("@FCStTime", SqlDbType.DateTime),            
                        new SqlParameter("@FCEndTime", SqlDbType.DateTime),            
                        new SqlParameter("@CompanyName", SqlDbType.VarChar,16),            
                        new SqlParameter("@Logo", SqlDbType.VarChar,16),            
                        new SqlParameter("@Remark", SqlDbType.VarChar,12),            
                        new SqlParameter("@COperID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CDateTime", SqlDbType.DateTime),            
                        new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@LMDateTime", SqlDbType.DateTime),            
                        new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@HasMagnet", SqlDbType.Bit,1),            
                        new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MACAddr", SqlDbType.VarChar,23),            
                        new SqlParameter("@CellID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),            
                        new SqlParameter("@RoomID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@RealStatus", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CommType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorState", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CtrlState", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AlarmSign", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorNo", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardID", SqlDbType.VarChar,16),            
                        new SqlParameter("@IODateTime", SqlDbType.DateTime),            
                        new SqlParameter("@CtrlVersion", SqlDbType.SmallInt,2),            
                        new SqlParameter("@NodeNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@AutoID", SqlDbType.Int,4),            
                        new SqlParameter("@Channel", SqlDbType.VarChar,16),            
                        new SqlParameter("@KeyboardType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AreaIDS", SqlDbType.VarChar,512),            
                        new SqlParameter("@Address", SqlDbType.SmallInt,2),            
                        new SqlParameter("@LogicAddr", SqlDbType.SmallInt,2),            
                        new SqlParameter("@Location", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AreaNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@FullName", SqlDbType.VarChar,32)             
              
              
                        };
            // Each assignment must stay in step with the parameter at the same index above. A
            // shifted index sends a model value under the wrong parameter name without any error
            // from the compiler.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.CtrlGroupID;
            parameters[2].Value = model.CtrlType;
            parameters[3].Value = model.MultiCount;
            parameters[4].Value = model.DoorType;
            parameters[5].Value = model.AntiFollow;
            parameters[6].Value = model.IOFlag;
            parameters[7].Value = model.OpenMode;
            parameters[8].Value = model.OpenDelay;
            parameters[9].Value = model.CardInterval;
            parameters[10].Value = model.MenaceSignal;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.FirstCard;
            parameters[13].Value = model.FCStTime;
            parameters[14].Value = model.FCEndTime;
            parameters[15].Value = model.CompanyName;
            parameters[16].Value = model.Logo;
            parameters[17].Value = model.Remark;
            parameters[18].Value = model.COperID;
            parameters[19].Value = model.CDateTime;
            parameters[20].Value = model.LMOperID;
            parameters[21].Value = model.LMDateTime;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.HasMagnet;
            parameters[24].Value = model.MagnetTime;
            parameters[25].Value = model.CardInterval2;
            parameters[26].Value = model.MACAddr;
            parameters[27].Value = model.CellID;
            parameters[28].Value = model.FloorNo;
            parameters[29].Value = model.RoomID;
            parameters[30].Value = model.MainCtrlNo;
            parameters[31].Value = model.RealStatus;
            parameters[32].Value = model.CommType;
            parameters[33].Value = model.DoorState;
            parameters[34].Value = model.CtrlState;
            parameters[35].Value = model.AlarmSign;
            parameters[36].Value = model.DoorNo;
            parameters[37].Value = model.CardMaterial;
            parameters[38].Value = model.CardID;
            parameters[39].Value = model.IODateTime;
            parameters[40].Value = model.CtrlVersion;
            parameters[41].Value = model.NodeNo;
            // AutoID gets no value and is marked Output so the procedure can return the key of the
            // inserted row. This is the only slot whose handling differs from Update.
            parameters[42].Direction = ParameterDirection.Output;
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.KeyboardType;
            parameters[45].Value = model.AreaIDS;
            parameters[46].Value = model.Address;
            parameters[47].Value = model.LogicAddr;
            parameters[48].Value = model.Location;
            parameters[49].Value = model.AreaNo;
            parameters[50].Value = model.FullName;

            DbHelperMSSQL.RunProcedure("Acss_Controller_ADD", parameters, out reval);
            // The output value is read only after the procedure has run. If it comes back as
            // DBNull, its ToString is empty and Convert.ToInt32 throws a FormatException rather
            // than returning 0.
            return Convert.ToInt32(parameters[42].Value.ToString());

        }

        /// <summary>
        /// Sends every column of the model through Acss_Controller_Update, so a field left at its
        /// default in the model is sent as that default. Returns true only when the helper's out
        /// count is above zero.
        /// </summary>
        public bool Update(MELTERIA.Entity.Acss_Controller model)
        {

            int reval = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CtrlType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AntiFollow", SqlDbType.Bit,1),            
                        new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),            
                        new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),            
                        new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MenaceSignal", SqlDbType.VarChar,3),            
                        new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@FirstCard", SqlDbType.Bit,1),            
                        new SqlParameter("@FCStTime", SqlDbType.DateTime),            
                        new SqlParameter("@FCEndTime", SqlDbType.DateTime),            
                        new SqlParameter("@CompanyName", SqlDbType.VarChar,16),            
                        new SqlParameter("@Logo", SqlDbType.VarChar,16),            
                        new SqlParameter("@Remark", SqlDbType.VarChar,12),            
                        new SqlParameter("@COperID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CDateTime", SqlDbType.DateTime),            
                        new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@LMDateTime", SqlDbType.DateTime),            
                        new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@HasMagnet", SqlDbType.Bit,1),            
                        new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardInterval2", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MACAddr", SqlDbType.VarChar,23),            
                        new SqlParameter("@CellID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),            
                        new SqlParameter("@RoomID", SqlDbType.SmallInt,2),            
                        new SqlParameter("@MainCtrlNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@RealStatus", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CommType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorState", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CtrlState", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AlarmSign", SqlDbType.SmallInt,2),            
                        new SqlParameter("@DoorNo", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),            
                        new SqlParameter("@CardID", SqlDbType.VarChar,16),            
                        new SqlParameter("@IODateTime", SqlDbType.DateTime),            
                        new SqlParameter("@CtrlVersion", SqlDbType.SmallInt,2),            
                        new SqlParameter("@NodeNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@AutoID", SqlDbType.Int,4),            
                        new SqlParameter("@Channel", SqlDbType.VarChar,16),            
                        new SqlParameter("@KeyboardType", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AreaIDS", SqlDbType.VarChar,512),            
                        new SqlParameter("@Address", SqlDbType.SmallInt,2),            
                        new SqlParameter("@LogicAddr", SqlDbType.SmallInt,2),            
                        new SqlParameter("@Location", SqlDbType.SmallInt,2),            
                        new SqlParameter("@AreaNo", SqlDbType.VarChar,20),            
                        new SqlParameter("@FullName", SqlDbType.VarChar,32)             
                              
                        };
            // Each value is copied by index and must line up with the parameter at the same
            // position in the array above, which matches the layout used by Add.
            parameters[0].Value = model.ControllerNo;
            parameters[1].Value = model.CtrlGroupID;
            parameters[2].Value = model.CtrlType;
            parameters[3].Value = model.MultiCount;
            parameters[4].Value = model.DoorType;
            parameters[5].Value = model.AntiFollow;
            parameters[6].Value = model.IOFlag;
            parameters[7].Value = model.OpenMode;
            parameters[8].Value = model.OpenDelay;
            parameters[9].Value = model.CardInterval;
            parameters[10].Value = model.MenaceSignal;
            parameters[11].Value = model.WorkStationNo;
            parameters[12].Value = model.FirstCard;
            parameters[13].Value = model.FCStTime;
            parameters[14].Value = model.FCEndTime;
            parameters[15].Value = model.CompanyName;
            parameters[16].Value = model.Logo;
            parameters[17].Value = model.Remark;
            parameters[18].Value = model.COperID;
            parameters[19].Value = model.CDateTime;
            parameters[20].Value = model.LMOperID;
            parameters[21].Value = model.LMDateTime;
            parameters[22].Value = model.DeviceID;
            parameters[23].Value = model.HasMagnet;
            parameters[24].Value = model.MagnetTime;
            parameters[25].Value = model.CardInterval2;
            parameters[26].Value = model.MACAddr;
            parameters[27].Value = model.CellID;
            parameters[28].Value = model.FloorNo;
            parameters[29].Value = model.RoomID;
            parameters[30].Value = model.MainCtrlNo;
            parameters[31].Value = model.RealStatus;
            parameters[32].Value = model.CommType;
            parameters[33].Value = model.DoorState;
            parameters[34].Value = model.CtrlState;
            parameters[35].Value = model.AlarmSign;
            parameters[36].Value = model.DoorNo;
            parameters[37].Value = model.CardMaterial;
            parameters[38].Value = model.CardID;
            parameters[39].Value = model.IODateTime;
            parameters[40].Value = model.CtrlVersion;
            parameters[41].Value = model.NodeNo;
            // Unlike Add, index 42 is an input here and carries the model's AutoID to the
            // procedure.
            parameters[42].Value = model.AutoID;
            parameters[43].Value = model.Channel;
            parameters[44].Value = model.KeyboardType;
            parameters[45].Value = model.AreaIDS;
            parameters[46].Value = model.Address;
            parameters[47].Value = model.LogicAddr;
            parameters[48].Value = model.Location;
            parameters[49].Value = model.AreaNo; 
            parameters[50].Value = model.FullName;

            DbHelperMSSQL.RunProcedure("Acss_Controller_Update", parameters, out reval);
            return reval > 0 ? true : false;
        }
        /// <summary>
        /// Removes by ControllerNo, not by AutoID. Returns true only when the helper's out count is
        /// above zero.
        /// </summary>
        public bool Delete(string ControllerNo)
        {

            int reval = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = ControllerNo;

            DbHelperMSSQL.RunProcedure("Acss_Controller_Delete", parameters, out reval);
            return reval > 0 ? true : false;
        }

        /// <summary>
        /// Builds an entity from the first row Acss_Controller_GetModel returns for the
        /// ControllerNo, or returns null when there is no row. Any further rows are ignored.
        /// </summary>
        public MELTERIA.Entity.Acss_Controller GetModel(string ControllerNo)
        {
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)		};
            parameters[0].Value = ControllerNo;


            // The using block disposes the reader on both return paths, including the early return
            // from inside the block.
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_Controller_GetModel", parameters))
            {
                if (reader.Read())
                {
                    return new MELTERIA.Entity.Acss_Controller(reader);
                }
                else
                {
                    return null;
                }
            }



        }

        /// <summary>
        /// Reads every row Acss_Controller_GetList returns into a new list. An empty result gives
        /// an empty list, never null.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_Controller> GetList()
        {

            SqlParameter[] parameters = { };
            IList<MELTERIA.Entity.Acss_Controller> list = new List<MELTERIA.Entity.Acss_Controller>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Acss_Controller_GetList", parameters))
            {
                while (reader.Read())
                {
                    list.Add(new MELTERIA.Entity.Acss_Controller(reader));
                }
            }

            return list;
        }

        /// <summary>
        /// Fetches one page through the shared Pageation procedure, which is given the table, the
        /// selected columns and the key column as strings. Where is passed through unchanged as the
        /// condition, so it must carry its own where keyword, as the default does. OrderBy is
        /// likewise passed as text.
        /// </summary>
        public IList<MELTERIA.Entity.Acss_Controller> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            //获取数据列表
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank or whitespace Where such as "   " becomes the always-true " where 2>1 ",
                // so the procedure always receives a complete condition clause.
                Where = " where 2>1 ";
            }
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
            parameters[3].Value = "Acss_Controller";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            // ControllerNo is handed to Pageation as the key column through @TableID.
            parameters[6].Value = "ControllerNo";


            System.Data.DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            // The list starts empty, so a null DataSet still returns an empty list. In that case
            // RecordCount keeps the value the caller passed in.
            IList<MELTERIA.Entity.Acss_Controller> list = new List<MELTERIA.Entity.Acss_Controller>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Rows of the first result table become entities through the entity type's
                    // static GetList over a DataTable.
                    list = MELTERIA.Entity.Acss_Controller.GetList(ds.Tables[0]);
                }
                // The total count is read from the first cell of the second result table. If that
                // table or its first row is absent, the indexing throws instead of returning a
                // count.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;


        }

        #endregion


    }

}
