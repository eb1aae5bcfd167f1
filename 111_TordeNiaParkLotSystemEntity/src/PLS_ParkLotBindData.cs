/*
 * Carries one imported binding of a space's serial number to an LED name, an area name and a map
 * name, together with the text result of processing it. It has no row-loading logic: all fields
 * start null and are set and read through plain properties.
 */
using System;
using System.Runtime.CompilerServices;


namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 注册车位序列号信息
    /// </summary>
    [Serializable]
    public class PLS_ParkLotBindData
    {
        #region 
        /// <summary>
        /// 车位序列号（物理地址）
        /// </summary>
        private string serialNumber;
        public string SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }

        /// <summary>
        /// LED名称
        /// </summary>
        private string ledName;
        public string LedName
        {
            get { return this.ledName; }
            set { this.ledName = value; }
        }

        /// <summary>
        /// 车位名称(区域名称)
        /// </summary>
        private string parkLotName;
        public string ParkLotName
        {
            get { return this.parkLotName; }
            set { this.parkLotName = value; }
        }

        /// <summary>
        /// Not set by this class. Whoever processes the record fills it in, so it is null until
        /// then.
        /// </summary>
        private string importResult;
        /// <summary>
        /// 处理结果（大于5个字符，说明错误）
        /// </summary>
        public string ImportResult
        {
            get { return this.importResult; }
            set { this.importResult = value; }
        }

        /// <summary>
        /// 地图名称
        /// </summary>
        private string mapName;
        public string MapName
        {
            set { mapName = value; }
            get { return mapName; }
        }
        #endregion
    }
}
