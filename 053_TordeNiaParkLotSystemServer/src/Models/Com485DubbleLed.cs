/*
 * Drives a two-row LED over RS-485 through a controller. For each row, a text template
 * (LedRowShowInfo) is filled with total or remaining space counts for named areas on the LED's
 * map. The text is encoded as a temporary-message command and wrapped in an X5002 request
 * addressed to the controller. Row one goes to SubAddress and row two to LedComAddr2. The second
 * row is on by default and is turned off when its address is 0.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using System.Linq;
using System;
using System.Linq.Expressions;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.CardSystem.Server.Packages;
using System.Collections.Generic;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// 485串口双行通用LED模型
    /// </summary>
    public class Com485DubbleLed : ComLed
    {
        private string controllerNo;

        private Controller _controller;

        private int comAddress;//一二行网络地址LED的子地址

        private int com2Address;

        private int ledShowType;//LED显示效果类型

        private int stopSecond;//停留时间

        private int moveSpeed;//移动速度

        private string firstRowFixShow;//首行固定内容显示

        private string secondRowFixShow;//第二行固定内容显示

        private LedRowShowInfo firstRowInfo = null;//第一行显示类

        private LedRowShowInfo secondRowInfo = null;//第二行显示类

        private bool IsShowSecondRow = false;//LED双行是否同时显示

        /// <summary>
        /// Led的自身控制器编号
        /// </summary>
        public string ControllerNo
        {
            get { return controllerNo; }
            set { controllerNo = value; }
        }

        /// <summary>
        /// Two rows are the default; SetDisplayCore clears the flag when LedComAddr2 is 0, and
        /// nothing sets it back, so it stays off for later calls on this instance.
        /// </summary>
        public Com485DubbleLed()
        {
            this.showSecondRow = true;
        }

        /// <summary>
        /// 控制器网络地址
        /// </summary>
        public virtual ushort Address
        {
            // Reading this with no Controller assigned throws, so a controller must be set before
            // any send.
            get { return Controller.Address; }
        }

        /// <summary>
        /// 控制器
        /// </summary>
        public virtual Controller Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }


        /// <summary>
        /// 第一行LED的串口地址
        /// </summary>
        public int LedComAddr
        {
            get { return comAddress; }
            set { comAddress = value; }
        }

        /// <summary>
        /// 第二行LED的串口地址
        /// </summary>
        public int LedComAddr2
        {
            get { return com2Address; }
            set { com2Address = value; }
        }

        /// <summary>
        /// LED显示效果类型
        /// </summary>
        public int ShowType
        {
            get { return ledShowType; }
            set { ledShowType = value; }
        }

        /// <summary>
        /// 暂停时间
        /// </summary>
        public int StopSenonds
        {
            get { return stopSecond; }
            set { stopSecond = value; }
        }

        /// <summary>
        /// 移动速度
        /// </summary>
        public int MoveSpeed
        {
            get { return moveSpeed; }
            set { moveSpeed = value; }
        }

        /// <summary>
        /// 第一行显示的固定内容
        /// </summary>
        public string FirstRowFixShow
        {
            get { return firstRowFixShow; }
            set { firstRowFixShow = value; }
        }

        /// <summary>
        /// 第二行显示的固定内容
        /// </summary>
        public string SecondRowFixShow
        {
            get { return secondRowFixShow; }
            set { secondRowFixShow = value; }
        }

        /// <summary>
        /// LED第一行显示数据
        /// </summary>
        public LedRowShowInfo LedFirstRowInfo
        {
            get { return firstRowInfo; }
            set { firstRowInfo = value; }
        }

        /// <summary>
        /// LED第二行显示数据
        /// </summary>
        public LedRowShowInfo LedSecondRowInfo
        {
            get { return secondRowInfo; }
            set { secondRowInfo = value; }
        }

        /// <summary>
        /// 第二行是否显示
        /// </summary>
        public bool showSecondRow
        {
            get { return IsShowSecondRow; }
            set { IsShowSecondRow = value; }
        }

        /// <summary>
        /// 获取LED临时数据控制指令
        /// </summary>
        /// <returns>返回16进制数据</returns>
        private byte[] GetLedTmpShowInfoBytes(int ledAddr, string ledShowInfos)
        {
            LEDCommands led = new LEDCommands();
            // Convert.ToByte throws OverflowException for addresses outside 0 to 255.
            led.addr = Convert.ToByte(ledAddr);
            //显示效果类型
            switch (ShowType)
            {
                case 0:
                    led.displayMode = 0x30;//立即显示
                    break;
                case 2:
                    led.displayMode = 0x32;//向左移动
                    break;
                case 1:
                default:
                    led.displayMode = 0x3B;//向左移动
                    break;
            }
            led.moveoutMode = 0x3D;
            // These casts keep only the low byte in the default unchecked context, so a stay time
            // of 300 becomes 44.
            led.stayTime = (byte)StopSenonds;
            led.speed = (byte)MoveSpeed;
            led.message = ledShowInfos;
            byte[] bytes = led.GetCommand_DownloadTempInfo();

            return bytes;
        }

        /// <summary>
        /// 获取LED固定数据控制指令
        /// </summary>
        /// <returns></returns>
        private byte[] GetLedFixShowInfoBytes(int ledAddr, string ledFixShow)
        {
            // Builds the same settings as the temporary command; only the final command type
            // differs.
            LEDCommands led = new LEDCommands();
            led.addr = Convert.ToByte(ledAddr);
            //显示效果类型
            switch (ShowType)
            {
                case 0:
                    led.displayMode = 0x30;//立即显示
                    break;
                case 2:
                    led.displayMode = 0x32;//向左移动
                    break;
                case 1:
                default:
                    led.displayMode = 0x3B;//向左移动
                    break;
            }
            led.moveoutMode = 0x3D;
            led.stayTime = (byte)StopSenonds;
            led.speed = (byte)MoveSpeed;
            led.message = ledFixShow;

            return led.GetCommand_DownloadFixInfoWithoutTime();
        }

        /// <summary>
        /// LED 获取显示的行内容
        /// </summary>
        /// <returns>显示内容</returns>
        private string GetShowInfoMsg(LedRowShowInfo objRowInfo)
        {
            string rowMsg = string.Empty;
            string tempMsg = string.Empty;

            List<PLS_AreaTotalRemainSpace> msgList = new List<PLS_AreaTotalRemainSpace>();
            List<PLS_AreaTotalRemainSpace> nextMsgList = new List<PLS_AreaTotalRemainSpace>();
            // All area counts are fetched on every call, which means one query per rendered row.
            IList<PLS_AreaTotalRemainSpace> myList = BLL.PLS_AreaInfo.Instance().GetListTotalRemainSpace();

            //提取空闲车位数
            msgList = myList.Where(it => it.MapNo == this.MapNo && it.AreaName == objRowInfo.FirstSpaceTag1).ToList();
            nextMsgList = myList.Where(it => it.MapNo == this.MapNo && it.AreaName == objRowInfo.FirstSpaceTag2).ToList();

            int firstRowNumber = 0;
            int secondRowNumber = 0;

            // Selector 1 takes the area's total and 2 its remaining count; any other value leaves
            // the number at 0.
            switch (objRowInfo.FirstSpaceSelect1)
            {
                case 1:
                    if (msgList.Count > 0) firstRowNumber = msgList[0].Total;
                    break;
                case 2:
                    if (msgList.Count > 0) firstRowNumber = msgList[0].Remain;
                    break;
            }

            switch (objRowInfo.FirstSpaceSelect2)
            {
                case 1:
                    if (nextMsgList.Count > 0) secondRowNumber = nextMsgList[0].Total;
                    break;
                case 2:
                    if (nextMsgList.Count > 0) { secondRowNumber = nextMsgList[0].Remain; }
                    break;
            }

            // A number is appended whenever the tag is set and the selector is not negative, so
            // selector 0 with a tag shows 0. Example: FirstShow1 "Free:", tag1 "B1", selector1 2,
            // B1 remaining 12, tag2 empty, FirstShow3 " P" gives "Free:12 P".
            if ((objRowInfo.FirstSpaceSelect1 >= 0) && (!string.IsNullOrEmpty(objRowInfo.FirstSpaceTag1)))
            {
                rowMsg = objRowInfo.FirstShow1 + firstRowNumber.ToString();
            }
            else
            {
                rowMsg = objRowInfo.FirstShow1;
            }

            if ((objRowInfo.FirstSpaceSelect2 >= 0) && (!string.IsNullOrEmpty(objRowInfo.FirstSpaceTag2)))
            {
                rowMsg = rowMsg + objRowInfo.FirstShow2 + secondRowNumber.ToString();
            }
            else
            {
                rowMsg += objRowInfo.FirstShow2;
            }
            rowMsg += objRowInfo.FirstShow3;
            return rowMsg;
        }

        /// <summary>
        /// LED串口屏发送临时数据
        /// </summary>
        /// <param name="address"></param>
        private void SendMsg(int subAddress, string show, ushort address)
        {
            // The LED command bytes travel as ComData inside an X5002 request to the controller's
            // network address.
            X5002ReqPackage pcon = new X5002ReqPackage();
            byte[] datas = GetLedTmpShowInfoBytes(subAddress, show);
            pcon.ComData = datas;
            pcon.DestAddr = address;
            var myPack = pcon.SyncSend();
            // A null reply counts as failure, but the result is only logged and is not reported to
            // SetDisplayCore.
            if (myPack != null)
            {
                Log.Info("发送数据成功");
            }
            else
            {
                Log.Info("发送数据失败");
            }
        }

        /// <summary>
        /// LED串口屏发送数据固定数据
        /// </summary>
        /// <param name="address"></param>
        private void SendFixMsg(int subAddress, string showMsg, ushort address)
        {
            // Sends the constant command bytes below to the controller at address, with the same
            // logging as SendMsg.
            X5002ReqPackage pcon = new X5002ReqPackage();
            byte[] data1 = new byte[] { 0x02, 0x30, 0x41, 0x66, 0x30, 0x3D, 0x30, 0x35, 0x30, 0x41, 0x30, 0x31, 0x32, 0x33, 0x36, 0x43, 0x0D, 0x0A };
            byte[] datas = data1;
            pcon.ComData = datas;
            pcon.DestAddr = address;
            var myPack = pcon.SyncSend();
            if (myPack != null)
            {
                Log.Info("发送数据成功");
            }
            else
            {
                Log.Info("发送数据失败");
            }
        }


        /// <summary>
        /// LED串口屏发送数据
        /// </summary>
        protected override bool SetDisplayCore()
        {
            string firstRowMsg = "";
            string nextRowMsg = "";

            // With showSecondRow cleared, the second row is neither built nor sent.
            if (this.LedComAddr2 == 0) this.showSecondRow = false;
            // The first row info must be set, and the second when it is shown; a null row info throws inside GetShowInfoMsg.
            firstRowMsg = GetShowInfoMsg(this.LedFirstRowInfo);
            if (this.showSecondRow) nextRowMsg = GetShowInfoMsg(this.LedSecondRowInfo);
            SendMsg(this.SubAddress, firstRowMsg, this.Address);
            if (this.showSecondRow) SendMsg(this.LedComAddr2, nextRowMsg, this.Address);

            // True is returned whatever the sends reported.
            return true;
        }

        public bool SetFixDisplay()
        {
            return true;
        }
    }

    /// <summary>
    /// One LED row template: up to three literal pieces, with two area names and selectors that
    /// control the counts inserted after the first and second pieces.
    /// </summary>
    public class LedRowShowInfo
    {
        private string firstShow1;//首行显示1

        private string firstSpaceTag1;//首行显示空闲车位名称1

        private int firstSpaceShow1 = 0;//首行显示内容

        private string firstShow2;//首行显示2

        private string firstSpaceTag2;//首行显示空闲车位名称2

        private int firstSpaceShow2 = 0;//首行显示内容 

        private string firstShow3;//首行显示3

        /// <summary>
        /// 第一显示数据1
        /// </summary>
        public virtual string FirstShow1
        {
            get { return firstShow1; }
            set { firstShow1 = value; }
        }

        /// <summary>
        /// 第二显示数据1
        /// </summary>
        public virtual string FirstSpaceTag1
        {
            get { return firstSpaceTag1; }
            set { firstSpaceTag1 = value; }
        }


        /// <summary>
        /// 显示内容1
        /// </summary>
        public virtual int FirstSpaceSelect1
        {
            get { return firstSpaceShow1; }
            set { firstSpaceShow1 = value; }
        }

        /// <summary>
        /// 显示数据2
        /// </summary>
        public virtual string FirstShow2
        {
            get { return firstShow2; }
            set { firstShow2 = value; }
        }

        /// <summary>
        /// 显示数据实体2
        /// </summary>
        public virtual string FirstSpaceTag2
        {
            get { return firstSpaceTag2; }
            set { firstSpaceTag2 = value; }
        }

        /// <summary>
        /// 显示内容2
        /// </summary>
        public virtual int FirstSpaceSelect2
        {
            get { return firstSpaceShow2; }
            set { firstSpaceShow2 = value; }
        }

        /// <summary>
        /// 显示数据3
        /// </summary>
        public virtual string FirstShow3
        {
            get { return firstShow3; }
            set { firstShow3 = value; }
        }

        /// <summary>
        /// 构造一个实例
        /// </summary>
        public LedRowShowInfo()
        {
            // With these defaults and selectors at 0, a new instance renders as an empty row,
            // because the empty tags suppress both numbers.
            FirstShow1 = "";
            FirstSpaceTag1 = "";
            FirstShow2 = "";
            FirstSpaceTag2 = "";
            FirstSpaceSelect1 = 0;
            FirstSpaceSelect2 = 0;
            FirstShow3 = "";
        }
    }

}
