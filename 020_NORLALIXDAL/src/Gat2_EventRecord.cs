/*
 * Writes one controller event record into the Gat2_EventRecord table and returns the identity
 * value the database gave the new row. Add copies each field of the entity into a typed parameter
 * array that lines up with the column list of the insert statement. It then runs the batched
 * insert-and-select through DbHelperMSSQL.GetSingle, which reads back a single value. The class
 * keeps no state between calls, so instances can be reused freely.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;//Please add references
using NORLALIX.Interface;
namespace NORLALIX.DAL
{
    /// <summary>
    /// 数据访问类:Gat2_EventRecord
    /// </summary>
    public class Gat2_EventRecord:IGat2_EventRecord
    {
        #region SQL 语句
        private const string SQL_INSERT = @"
            insert into Gat2_EventRecord(FireSignal,SheFangStatus,Warning4ForcingGateOpen,ClockCheck,Reader1ComStatus
                        ,Reader2ComStatus,CardCollectorStatus,MemoryChipStatus,IsFullSpace,HasOfflineRecord,InfraRedStatus
                        ,PowerFailureFromOut,BatteryFault,LimitBitFault,Position,DriverBoard1ComStatus,DriverBoard2ComStatus
                        ,DriverBoard3ComStatus,DriverBoard4ComStatus,OccurDateTime,CollectDateTime,OperID,ControllerNo)
                values(@FireSignal,@SheFangStatus,@Warning4ForcingGateOpen,@ClockCheck,@Reader1ComStatus
                        ,@Reader2ComStatus,@CardCollectorStatus,@MemoryChipStatus,@IsFullSpace,@HasOfflineRecord,@InfraRedStatus
                        ,@PowerFailureFromOut,@BatteryFault,@LimitBitFault,@Position,@DriverBoard1ComStatus,@DriverBoard2ComStatus
                        ,@DriverBoard3ComStatus,@DriverBoard4ComStatus,@OccurDateTime,@CollectDateTime,@OperID,@ControllerNo);
                ;select @@IDENTITY";
        #endregion
        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(NORLALIX.Entity.Gat2_EventRecord model)
        {
            StringBuilder strSql=new StringBuilder(SQL_INSERT);
            // The statement binds these parameters by name, but the assignments below fill them by
            // array index, so a parameter added or moved here must be moved to the same index in
            // the assignments, or values land in the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@FireSignal", SqlDbType.Bit,1),
					new SqlParameter("@SheFangStatus", SqlDbType.Bit,1),
					new SqlParameter("@Warning4ForcingGateOpen", SqlDbType.Bit,1),
					new SqlParameter("@ClockCheck", SqlDbType.Bit,1),
					new SqlParameter("@Reader1ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@Reader2ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@CardCollectorStatus", SqlDbType.Bit,1),
					new SqlParameter("@MemoryChipStatus", SqlDbType.Bit,1),
					new SqlParameter("@IsFullSpace", SqlDbType.Bit,1),
					new SqlParameter("@HasOfflineRecord", SqlDbType.Bit,1),
					new SqlParameter("@InfraRedStatus", SqlDbType.Bit,1),
					new SqlParameter("@PowerFailureFromOut", SqlDbType.Bit,1),
					new SqlParameter("@BatteryFault", SqlDbType.Bit,1),
					new SqlParameter("@LimitBitFault", SqlDbType.Bit,1),
					new SqlParameter("@Position", SqlDbType.SmallInt),
					new SqlParameter("@DriverBoard1ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@DriverBoard2ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@DriverBoard3ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@DriverBoard4ComStatus", SqlDbType.Bit,1),
					new SqlParameter("@OccurDateTime", SqlDbType.DateTime),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20)};
            parameters[0].Value = model.FireSignal;
            parameters[1].Value = model.SheFangStatus;
            parameters[2].Value = model.Warning4ForcingGateOpen;
            parameters[3].Value = model.ClockCheck;
            parameters[4].Value = model.Reader1ComStatus;
            parameters[5].Value = model.Reader2ComStatus;
            parameters[6].Value = model.CardCollectorStatus;
            parameters[7].Value = model.MemoryChipStatus;
            parameters[8].Value = model.IsFullSpace;
            parameters[9].Value = model.HasOfflineRecord;
            parameters[10].Value = model.InfraRedStatus;
            parameters[11].Value = model.PowerFailureFromOut;
            parameters[12].Value = model.BatteryFault;
            parameters[13].Value = model.LimitBitFault;
            // Position and, below, OperID are sent as SmallInt, so their values must lie within
            // -32768..32767 for the insert to run.
            parameters[14].Value = model.Position;
            parameters[15].Value = model.DriverBoard1ComStatus;
            parameters[16].Value = model.DriverBoard2ComStatus;
            parameters[17].Value = model.DriverBoard3ComStatus;
            parameters[18].Value = model.DriverBoard4ComStatus;
            parameters[19].Value = model.OccurDateTime;
            parameters[20].Value = model.CollectDateTime;
            parameters[21].Value = model.OperID;
            parameters[22].Value = model.ControllerNo;

            // GetSingle is given the whole insert-plus-select text, and its result is the identity
            // produced by the select.
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            // A null result, where no identity came back, is reported as 0, so callers see 0
            // instead of an exception for that case.
            if (newId == null)
            {
                return 0;
            }
            else
            {
                // @@IDENTITY comes back as a numeric value rather than a long, so Convert.ToInt64
                // turns it into the id; for example, an identity of 1042 is returned as 1042L.
                return Convert.ToInt64(newId);
            }
        }
        #endregion  BasicMethod
    }
}
