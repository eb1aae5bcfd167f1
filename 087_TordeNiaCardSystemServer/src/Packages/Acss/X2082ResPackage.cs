namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 查询门状态返回
    /// </summary>
    public class X2082ResPackage : ResPackage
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
                // Built on first access and then cached, so a later change to Data is not picked
                // up.
                if (_doorStates == null)
                {
                    _doorStates = new StateCollection(4);
                    // Four two-bit door states are packed from high bits to low: door 1 is in bits
                    // 6-7 and door 4 is in bits 0-1.
                    var b = this.Data[0];

                    //0门禁控制面板维持门关闭状态
                    //1门禁控制面板维持门打开状态                  
                    _doorStates[0] = b.GetBitValue(6, 2); //  01 表示 1 号门维持门关闭状态
                    _doorStates[1] = b.GetBitValue(4, 2); //  01 表示 2 号门维持门关闭状态
                    _doorStates[2] = b.GetBitValue(2, 2); //  01 表示 3 号门维持门关闭状态
                    _doorStates[3] = b.GetBitValue(0, 2); // 01 表示 4 号门维持门关闭状态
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
                    // The low four bits of Data[1] are one validity flag per door. The collection
                    // index 0 takes bit 3.
                    var b = this.Data[1];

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
