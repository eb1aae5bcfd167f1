namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 查询门状态返回
    /// </summary>
    public class X2082ResPackageV2 : ResPackage
    {
        private StateCollection _doorStates;
        private StateCollection _breakStates;

        /// <summary>
        /// 门状态
        /// </summary>
        public StateCollection DoorStates
        {
            get
            {
                // Built once and cached from Data as it was on first access.
                if (_doorStates == null)
                {
                    _doorStates = new StateCollection(4);
                    // This format uses a four-bit state per door: Data[0] holds doors 1-2 and
                    // Data[1] holds doors 3-4, high nibble first.
                    var b1 = this.Data[0];
                    var b2 = this.Data[1];
                    //0门禁控制面板维持门关闭状态
                    //1门禁控制面板维持门打开状态                  
                    _doorStates[0] = b1.GetBitValue(4, 4);
                    _doorStates[1] = b1.GetBitValue(0, 4);
                    _doorStates[2] = b2.GetBitValue(4, 4);
                    _doorStates[3] = b2.GetBitValue(0, 4); // 0x5 门空置 0x1 开门 0x4 关门    其他均为故障
                }
                return _doorStates;
            }
        }

        /// <summary>
        /// 门ID合法性
        /// </summary>
        public StateCollection BreakStates
        {
            get
            {
                if (_breakStates == null)
                {
                    _breakStates = new StateCollection(4);
                    // In this format the validity flags move to Data[2], because the door states
                    // take two bytes.
                    var b = this.Data[2];

                    //0门ID合法
                    //1门ID非法
                    _breakStates[0] = b.GetBitValue(3, 1);//   3 号门 ID 合法性标志 0=合法，1=非法
                    _breakStates[1] = b.GetBitValue(2, 1);//    2 号门 ID 合法性标志
                    _breakStates[2] = b.GetBitValue(1, 1);//    1 号门 ID 合法性标志
                    _breakStates[3] = b.GetBitValue(0, 1);//    0 号门 ID 合法性标志
                }

                return _breakStates;
            }
        }
    }
}
