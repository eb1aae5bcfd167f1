/*
 * Sends an LED's current text to a serial display on a local COM port. SetDisplayCore builds an
 * X66 display package from the sub-address, display method and text, then sends it synchronously.
 */
using System;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.CardSystem.Server.Com;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class Com232Led : ComLed
    {
        private int com;

        public int Com
        {
            get { return com; }
            set { com = value; }
        }

        protected override bool SetDisplayCore()
        {
            bool result = true;
            TordeNia.CardSystem.Server.Com.ComDisplayPackage display = new X66ComDisplayPackage();
            display.SetAddr(this.SubAddress);
            display.DisplayMethod = this.DisplayMethod;
            display.Text = this.Display;

            try
            {
                // The port name is built from the number, so Com = 3 opens "COM3" at 9600 baud;
                // any send exception is logged and reported as false.
                display.SyncSend("COM" + Com, 9600);
            }
            catch (Exception exp)
            {
                Log.Error(string.Format("往串口屏[{0}]发送数据时出现错误:", this.Name), exp);
                result = false;
            }

            return result;
        }
    }
}
