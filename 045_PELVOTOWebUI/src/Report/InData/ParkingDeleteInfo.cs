using System.Web;
using PELVOTO.Common;
using TordeNia.Common;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.Entity;

namespace PELVOTO.WebUI.Report.InData
{
    /// <summary>
    /// ParkingDeleteInfo 的摘要说明
    /// </summary>
    public class ParkingDeleteInfo 
    {
        #region 属性
        /// <summary>
        /// 卡IN号
        /// </summary>
        public string cardInID { get; set; }

        /// <summary>
        /// 入场车牌
        /// </summary>
        public string inLicensePlate { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public string inDateTime { get; set; }

        /// <summary>
        /// 入场图片
        /// </summary>
        public string photo_In { get; set; }

        /// <summary>
        /// 入场设备名
        /// </summary>
        public string controllerNo { get; set; }

        /// <summary>
        /// 删除时间
        /// </summary>
        public string deleteTime { get; set; }

        /// <summary>
        /// 删除操作员
        /// </summary>
        public string deleteOperator { get; set; }

        /// <summary>
        ///备注
        /// </summary>
        public string remark { get; set; }
        #endregion  
    }
}
