/*
 * Holds one registration record joined to its building, village and floor details. It has a second
 * set of dev-prefixed workstation, building, village and floor fields that are separate properties
 * and not derived from the first set.
 */
using System;

namespace BELRANOR.Entity
{
    [Serializable]
    public class View_ElevCar_RegisterInfo : Entity
    {
        /// <summary>
        /// Plain int, so every row carries a value even when it is not a visitor entry.
        /// </summary>
        public int VisitorFlag { get; set; }

        public string WorkstationNo { get; set; }

        /// <summary>
        /// 卡号动态编码
        /// </summary>
        public int CarId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 卡片类别
        /// </summary>
        public int CardMaterial { get; set; }


        /// <summary>
        /// 访客身份证号码
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 停车牌号
        /// </summary>
        public string LicensePlateNo { get; set; }


        public int? BuildNo { get; set; }
        public string BuildName { get; set; }

        public int? BuildId { get; set; }
        public string VillageName { get; set; }
        public int? VillageId { get; set; }
        public int? VillageNo { get; set; }

        /// <summary>
        /// Nullable here, while devBaseFloorNo is a plain int that defaults to 0.
        /// </summary>
        public int? BaseFloorNo { get; set; }

        /// <summary>
        /// 目标层
        /// </summary>
        public int FloorNo { get; set; }

        /// <summary>
        /// This group mirrors WorkstationNo, BuildName, BuildId, VillageName, VillageId, FloorNo
        /// and BaseFloorNo. Nothing in this class keeps the two groups in step.
        /// </summary>
        public string devWorkstationNo { get; set; }
        public string devBuildName { get; set; }
        public int? devBuildId { get; set; }
        public string devVillageName { get; set; }
        public int? devVillageId { get; set; }
        public int devFloorNo { get; set; }
        public int devBaseFloorNo { get; set; }

        /// <summary>
        /// 呼梯时间
        /// </summary>
        public DateTime DBTime { get; set; }

        /// <summary>
        /// Nullable, unlike DBTime, so it can stay empty while DBTime always holds a value.
        /// </summary>
        public DateTime? HistoryTime { get; set; }

       
    }
}
