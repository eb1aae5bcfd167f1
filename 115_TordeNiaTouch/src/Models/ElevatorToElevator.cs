/*
 * Carries the three values of a query: a source elevator number, a target elevator number and a
 * map number. Each property passes its string through unchanged, so null and empty values reach
 * the caller as given.
 */
namespace TordeNia.Touch.Models
{
    public class ElevatorToElevator
    {
        private string srcElevatorNo;
        private string tagElevatorNo;
        private string mapNo;

        /// <summary>
        /// 查询 源站地址
        /// </summary>
        public string SrcElevatorNo
        {
            get { return this.srcElevatorNo; }
            set { this.srcElevatorNo = value; }
        }

        /// <summary>
        /// 查询 目的站地址
        /// </summary>
        public string TagElevatorNo
        {
            get { return this.tagElevatorNo; }
            set { this.tagElevatorNo = value; }
        }

        /// <summary>
        /// 查询 地图编号
        /// </summary>
        public string MapNo
        {
            get { return this.mapNo; }
            set { this.mapNo = value; }
        }
    }
}
