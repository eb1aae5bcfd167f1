/*
 * Carries one camera setting for a workstation, elevator and floor: the camera's address, port and
 * credentials, plus two integer switches. When data-annotation validation runs, it checks only
 * NetCamIp, using the attribute below.
 */
using System.ComponentModel.DataAnnotations;

namespace BELRANOR.Dto
{
    public class VideoSetDto : BaseDto
    {
        public string WorkStationNo { get; set; }

        public string WorkStationName { get; set; }

        public int CellId { get; set; }
        public int ElevId { get; set; }

        public string ElevNo { get; set; }
        public string ElevName { get; set; }
        public int FloorId { get; set; }
        public string FloorName { get; set; }
        public int NetCamType { get; set; }

        /// <summary>
        /// Accepts four dot-separated numbers with no leading zeros: the first from 1 to 223, the
        /// middle two from 0 to 255 and the last from 1 to 254. A null value passes, since this
        /// attribute treats null as valid.
        /// </summary>
        [RegularExpression(@"^([1-9]|[1-9][0-9]|1\d{1,2}|2[0-1][0-9]|22[0-3])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-5])\.([1-9]|[1-9][0-9]|1\d{1,2}|2[0-4][0-9]|25[0-4])$", ErrorMessage = "IP地址格式错误,例如192.168.1.100")]
        public string NetCamIp { get; set; }
        public int NetCamPort { get; set; }
        public string NetCamUserName { get; set; }
        public string NetCamPassword { get; set; }
        public int LicensePlate { get; set; }
        public int DisableVideo { get; set; }
    }
}
