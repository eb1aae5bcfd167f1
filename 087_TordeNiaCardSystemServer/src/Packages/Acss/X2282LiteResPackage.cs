namespace TordeNia.CardSystem.Server.Packages.Acss
{
    using System;

    public class X2282LiteResPackage : ResPackage
    {
        public X2282LiteResPackage() { }


        /// <summary>
        /// 通道状态信息
        /// 表示启用，但按位无效
        /// 门位置:0
        /// bit[7]                                
        /// bit[6]  1门状态:bit[6]&bit[7] 
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        /// bit[5] 
        /// 00:初始状态，不主动上报可能状态信息             
        /// bit[4]  2门状态:bit[4]&bit[5] 
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        /// bit[3] 
        /// 00:初始状态，不主动上报可能状态信息                
        /// bit[2]  3门状态:bit[2]&bit[3]
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved                
        /// bit[1]
        /// 00: 初始状态，不主动上报可能状态                  
        /// bit[0]  4门状态:bit[0]&bit[1]
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        /// </summary>
        [Obsolete(message: "废弃的属性,用DoorStates代替")]
        public Byte DoorState
        {
            get
            {
                // The raw status byte, kept for existing callers. DoorStates splits it into values
                // for each door.
                return this.Data[0];
            }
        }


        /// <summary>
        /// 门状态
        /// </summary>
        /// 通道状态
        /// bit[7]
        /// 00:初始状态，不主动上报可能状态信息
        /// bit[6]  1门状态:bit[6]&bit[7] 
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        /// bit[5] 
        /// 00:初始状态，不主动上报可能状态信息             
        /// bit[4]  2门状态:bit[4]&bit[5] 
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        /// bit[3] 
        /// 00:初始状态，不主动上报可能状态信息                
        /// bit[2]  3门状态:bit[2]&bit[3]
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved                
        /// bit[1]
        /// 00: 初始状态，不主动上报可能状态                  
        /// bit[0]  4门状态:bit[0]&bit[1]
        /// 01:关闭状态 10:开启状态 00:状态未知 11:Reserved
        private StateCollection _doorStates;

        /// <summary>
        /// 门状态
        /// </summary>
        public StateCollection DoorStates
        {
            get
            {
                // Computed lazily once from Data[0] and then cached.
                if (_doorStates == null)
                {
                    _doorStates = new StateCollection(4);
                    // Door 1 is in the top two bits and door 4 in the bottom two. Each value is
                    // 0-3, following the 01/10/00/11 table above.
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
        /// 控制器状态
        /// </summary>
        public Byte ControllerState
        {
            get
            {
                return this.Data[1];
            }
        }

        /// <summary>
        /// 警报状态
        /// </summary>
        public Byte AlarmState
        {
            get
            {
                return this.Data[2];
            }
        }
    }
}
