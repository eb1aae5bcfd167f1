/*
 * An LED reached through a Controller: SetDisplayCore builds the LED's own display command from
 * its sub-address, display method and text, wraps the packed bytes in a controller request
 * addressed to the controller, and sends it synchronously.
 */
using TordeNia.CardSystem.Server.Com;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.CardSystem.Server.Packages.ParkLot;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 485屏幕设备型
    /// </summary>
    public class Com485Led : Models.ComLed
    {
        private string _controllerNo;

        /// <summary>
        /// 控制器编号(952) 用于发送控制器刷屏消息
        /// </summary>
        public string ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public virtual ushort Address
        {
            // Reading Address requires Controller to be set; the value is the controller's
            // address, not the LED's SubAddress.
            get { return this.Controller.Address; }
        }

        private Controller _controller;
        /// <summary>
        /// 控制器
        /// </summary>
        public virtual Controller Controller
        {
            get
            {
                return _controller;
            }
            set
            {
                _controller = value;
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        protected override bool SetDisplayCore()
        {
            //第一步:LED命令数据
            ComDisplayPackage package = new X66ComDisplayPackage();//硬件版本66
            package.SetAddr(SubAddress);
            package.DisplayMethod = DisplayMethod;
            package.Text = Display;

            //第二步:控制器命令数据            
            if (this.Controller == null)
                return true;
            // Reached only with a Controller; with none the method already returned true without
            // sending anything, so LedBase.Work counts the LED as refreshed.
            X5002ReqPackage reqPackage = new X5002ReqPackage();
            reqPackage.ComData = package.Pack();
            reqPackage.DestAddr = Address;
            if (this.Controller != null)
            {
                // A null reply counts as failure, which makes LedBase.Work queue the LED again.
                var res = this.Controller.SyncSend(reqPackage);
                return res == null ? false : true;
            }
            return true;
        }
    }
}
