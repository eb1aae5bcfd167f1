/*
 * Carries one elevator car's setup and state as a flat object. BaseDto supplies an integer AutoId
 * plus nullable COperID, CDateTime, LMOperID and LMDateTime values, and ElevCarDto adds building,
 * terminal, elevator, floor, workstation and status fields. The integer flags IsBroken,
 * RunningStatus, Position and IsBackDoor each sit beside a string property for their display text.
 * The two are set separately, so code that fills a flag must also fill its text.
 */
using System;

namespace BELRANOR.Dto
{
    public class BaseDto
    {
        public int AutoId { get; set; }
       
        public int? COperID { get; set; }
      
        /// <summary>
        /// Nullable, so a row that was never stamped can leave this and LMDateTime empty.
        /// </summary>
        public DateTime? CDateTime { get; set; }
	
        public int? LMOperID { get; set; }
      	
        public DateTime? LMDateTime { get; set; }
    }

    public class ElevCarDto :BaseDto
    {
        public string BuildName { get; set; }
        /// <summary>
        /// 系统终端号
        /// </summary>
        public int CellID { get; set; }

        /// <summary>
        /// 电梯编号
        /// </summary>
        public string ElevNo { get; set; }
        /// <summary>
        /// 电梯名称
        /// </summary>
        public string ElevName { get; set; }
      

        /// <summary>
        /// 楼层代码
        /// </summary>
        public string FloorId { get; set; }

        public string FloorName { get; set; }

        /// <summary>
        /// 工作站名称
        /// </summary>
        public string WorkStationName { get; set; }

        /// <summary>
        /// 工作站号
        /// </summary>
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 电梯是否故障
        /// </summary>
        public int IsBroken { get; set; }

        public string IsBrokenName { get; set; }

        /// <summary>
        /// 电梯运行状态
        /// </summary>
        public int RunningStatus { get; set; }

        public string RunningStatusName { get; set; }

        /// <summary>
        /// 停靠位置，初始化时候：如果 达到终端下限楼层那么电梯=1停靠地面层，否则为2 
        /// </summary>
        public int Position { get; set; }

        public string PositionName { get; set; }
        
        //是否后门
        public int IsBackDoor { get; set; }

        /// <summary>
        /// IsControlled, below, has no text partner, unlike the flags above.
        /// </summary>
        public string IsBackDoorName { get; set; }
        
        //是否工控机控制
        public int IsControlled { get; set; }
    }

}
