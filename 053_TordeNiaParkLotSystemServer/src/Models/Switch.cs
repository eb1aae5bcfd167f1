/*
 * Models a network switch that controllers can sit behind. Its Address is its raw Addr with no
 * masking, and SetBoardType sends an X1230 request with Type 0x02 to that address.
 */
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class Switch : Device
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 通讯地址
        /// </summary>
        public ushort Addr { get; set; }

        public override ushort Address { get { return this.Addr; } }

        /// <summary>
        /// 通讯组件类别：0605产品
        /// </summary>
        /// <returns></returns>
        public bool SetBoardType()
        {
            X1230ReqPackage req = new X1230ReqPackage();
            req.Type = 0x02;
            req.DestAddr = this.Address;
            // Any reply counts as success. The package's own SyncSend is used, so Connected is not
            // updated.
            var res = req.SyncSend();
            return (res != null);
        }

    }
}
