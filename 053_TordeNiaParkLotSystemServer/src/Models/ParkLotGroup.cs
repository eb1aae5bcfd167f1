namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 车位组模型
    /// </summary>
    public class ParkLotGroup
    {
        /// <summary>
        /// Plain data holder for a space group; all three fields are strings and start out null.
        /// </summary>
        private string no;
        private string name;
        private string areaNo;
        /// <summary>
        /// 车位组编号
        /// </summary>
        public string No { get => no; set => no = value; }
        /// <summary>
        /// 车位名称
        /// </summary>
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// 区域编号
        /// </summary>
        public string AreaNo { get => areaNo; set => areaNo = value; }
    }
}
