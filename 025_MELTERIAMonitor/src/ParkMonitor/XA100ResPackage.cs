/*
 * Builds a 31-byte A100 response payload: byte 0 holds the workstation type and bytes 1–30 hold
 * the name.
 */
namespace MELTERIA.Monitor.ParkMonitor
{
    using System;
    using System.Text;
    using TordeNia.CardSystem.Server.Packages;

    public class XA100ResPackage : ResPackage
    {
        public XA100ResPackage()
        {
            base.Command = 0xA100;
            base.Data = new byte[31];
        }
        /// <summary>
        /// 工作站类型:1工作站;0读卡器
        /// </summary>
        public byte WorkStationType { get { return base.Data[0]; } set { base.Data[0] = value; } }
        /// <summary>
        /// 读卡名称
        /// </summary>
        public string WorkStationNo
        {
            get 
            {
                // Decodes all 30 name bytes and cuts at the first NUL. A name with no NUL inside
                // the 30 bytes is returned whole.
                var name = Encoding.Default.GetString(base.Data, 1, 30);
                var index = name.IndexOf('\0');

                return name.Substring(0, index > 0 ? index : name.Length);
            }
            set 
            {
                // Copies at most 30 encoded bytes; a longer value makes Array.Copy throw.
                var data = Encoding.Default.GetBytes(value);
                Array.Copy(data, 0, base.Data, 1, data.Length);
            }
        }
    }
}
