/*
 * Extends a call record with base floor, building and village identity, display text and call
 * method. ConvertToHistory drops these extra properties, including HistoryTime, because the
 * history type has no properties by these names.
 */
using System;

namespace BELRANOR.Entity
{
    public class View_ElevCar_Calls : ElevCar_Calls
    {
        public int BaseFloor { get; set; }

        public int? BuildNo { get; set; }
        public string BuildName { get; set; }
      
        public string VillageName { get; set; }
        public int? VillageNo { get; set; }

        //上行下行
        public string UpDownText { get; set; }
        //出发
        public string PositionText { get; set; }
        //呼梯方式
        public int? CallMethod { get; set; }


        public int SrcFloorId { get; set; }

        public DateTime? HistoryTime { get; set; }
    
    }
}
