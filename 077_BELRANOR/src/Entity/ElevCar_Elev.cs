/*
 * Builds an elevator-car record from one database row, then turns it into an ElevCarDto. Each of
 * the three data constructors passes its source to ToEntity. The IDataReader constructor first
 * copies the current row into a Hashtable. ToEntity reads each column by name, turns DBNull into 0
 * or an empty string, and then hands the same source to ToBaseEntity. ToDto copies the filled
 * fields, including the base AutoId.
 */
using System;
using System.Collections;
using System.Data;
using BELRANOR.Dto;

namespace BELRANOR.Entity
{
    /// <summary>
    /// 电梯轿厢_电梯—— ElevCar_Elev
    /// </summary>
    [Serializable]
    public class ElevCar_Elev : Entity
    {

        #region 构造函数

        public ElevCar_Elev()
        {
        }

        /// <summary>
        /// Copies only the reader's current row, so the reader must already be on a row before this
        /// is called.
        /// </summary>
        public ElevCar_Elev(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (var i = 0; i < dr.FieldCount; i++)
	        {
               // A duplicate column name, for example from a join, makes Hashtable.Add throw
               // ArgumentException here. That happens before ToEntity, so it is not wrapped in
               // ConvertToEntityException.
               ht.Add(dr.GetName(i),dr[i]);
	        }
            this.ToEntity(ht);

        }

        /// <summary>
        /// The DataRow is indexed directly by column name, so any column that is not in its table
        /// throws inside ToEntity.
        /// </summary>
        public ElevCar_Elev(DataRow dr)
        {
            this.ToEntity(dr);
        }

        public ElevCar_Elev(Hashtable ht)
        {
            this.ToEntity(ht);
        }

        #endregion


        #region 数据表对应属性
        /// <summary>
        /// 电梯轿厢表序号
        /// </summary>	
        public int CellId { get; set; }
        /// <summary>
        /// 电梯编号
        /// </summary>	
        public string ElevNo { get; set; }
        /// <summary>
        /// 电梯名称
        /// </summary>	
        public string ElevName { get; set; }
        /// <summary>
        /// 楼层编号
        /// </summary>	
        public int FloorId { get; set; }
        /// <summary>
        /// 工作站号
        /// </summary>	
        public string WorkStationNo { get; set; }
        /// <summary>
        /// 是否损坏
        /// </summary>	
        public int IsBroken { get; set; }
        /// <summary>
        /// 是否受控
        /// </summary>
        public int IsControlled { get; set; }
        /// <summary>
        /// 运行状态
        /// </summary>
        public int RunningStatus { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// 是否后门
        /// </summary>
        public int IsBackDoor { get; set; }
        #endregion
       

        #region ToEntity——HashTable
        /// <summary>
        /// 通过数据行转换到ElevCar
        /// </summary>
        private new void ToEntity(dynamic data)
        {

            // Any lookup or parse failure, including the one in ToBaseEntity, is reported as a
            // single ConvertToEntityException.
            try
            {
                // Integer columns go through text: a stored 5 becomes "5" and then 5, while DBNull
                // becomes 0. A non-integer text such as "3.5" makes Convert.ToInt32 throw a
                // FormatException.
                this.CellId = Convert.ToInt32(data["CellID"] is DBNull ? 0 : Convert.ToString(data["CellID"]));
                this.ElevNo = Convert.ToString(data["ElevNo"] is DBNull ? "" : data["ElevNo"]);
                this.ElevName = Convert.ToString(data["ElevName"] is DBNull ? "" : data["ElevName"]);
                this.FloorId = Convert.ToInt32(data["FloorId"] is DBNull ? 0 : Convert.ToString(data["FloorId"]));
                this.WorkStationNo = Convert.ToString(data["WorkStationNo"] is DBNull ? "" : data["WorkStationNo"]);
                this.IsBroken = Convert.ToInt32(data["IsBroken"] is DBNull ? 0 : Convert.ToString(data["IsBroken"]));
                this.RunningStatus = Convert.ToInt32(data["RunningStatus"] is DBNull ? 0 : Convert.ToString(data["RunningStatus"]));
                this.Position = Convert.ToInt32(data["Position"] is DBNull ? 0 : Convert.ToString(data["Position"]));
                this.IsControlled = Convert.ToInt32(data["IsControlled"] is DBNull ? 0 : Convert.ToString(data["IsControlled"]));
                this.IsBackDoor = Convert.ToInt32(data["IsBackDoor"] is DBNull ? 0 : Convert.ToString(data["IsBackDoor"]));
                ToBaseEntity(data);
            }
            catch (Exception e)
            {
                // Only the original message is carried into the new exception.
                throw new BELRANOR.Util.Exceptions.ConvertToEntityException(e.Message);
            }

        }
        #endregion

        #region ToDTO

        /// <summary>
        /// FloorId is the one integer that becomes text in the DTO, so a FloorId of 3 is sent as
        /// "3".
        /// </summary>
        public ElevCarDto ToDto()
        {
            return new ElevCarDto
                       {
                           AutoId = AutoId,
                           CellID = CellId,
                           ElevNo = ElevNo,
                           ElevName = ElevName,
                           FloorId = FloorId.ToString(),
                           WorkStationNo = WorkStationNo,
                           IsBroken = IsBroken,
                           RunningStatus = RunningStatus,
                           Position = Position,
                           IsControlled = IsControlled,
                           IsBackDoor = IsBackDoor
                       };
        }
        #endregion
    }
}
