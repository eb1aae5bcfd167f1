namespace DAHUASDK
{
    /// <summary>
    /// 事件的类型(智能事件子类型从 0x00010000 开始，方便扩展)
    /// </summary>
    public sealed class EventIvs
    {
        /// <summary>
        /// = 1 所有智能事件(预录像使用)
        /// </summary>
        public static uint EVENT_IVS_ALL = 0x00000001; 
        /// <summary>
        /// = 2 拌线入侵事件(交通事件对应 0x0100) 
        /// </summary>
        public static uint EVENT_IVS_CROSSLINEDETECTION = 0x00000002; 
        /// <summary>
        /// = 3 警戒区事件 
        /// </summary>
        public static uint EVENT_IVS_CROSSREGIONDETECTION = 0x00000003; 
        /// <summary>
        /// = 4 贴纸条事件 
        /// </summary>
        public static uint EVENT_IVS_PASTEDETECTION = 0x00000004;   
        /// <summary>
        /// = 5 丢包事件  
        /// </summary>
        public static uint EVENT_IVS_LEFTDETECTION = 0x00000005;    
        /// <summary>
        /// = 6 停车事件 
        /// </summary>
        public static uint EVENT_IVS_STAYDETECTION = 0x00000006; 
        /// <summary>
        /// = 7 徘徊事件 
        /// </summary>
        public static uint EVENT_IVS_WANDERDETECTION = 0x00000007; 
        /// <summary>
        /// = 8 遗留物事件
        /// </summary>
        public static uint EVENT_IVS_PRESERVATION = 0x00000008; 
        /// <summary>
        /// = 9 移动侦测事件
        /// </summary>
        public static uint EVENT_IVS_MOVEDETECTION = 0x00000009; 
        /// <summary>
        /// = 10 尾随事件 
        /// </summary>
        public static uint EVENT_IVS_TAILDETECTION = 0x0000000A; 
        /// <summary>
        /// = 11 快速移动事件 
        /// </summary>
        public static uint EVENT_IVS_RIOTERDETECTION = 0x0000000B; 
        /// <summary>
        /// = 12 火警事件
        /// </summary>
        public static uint EVENT_IVS_FIREDETECTION = 0x0000000C; 
        /// <summary>
        /// = 13 烟雾事件 
        /// </summary>
        public static uint EVENT_IVS_SMOKEDETECTION = 0x0000000D; 
        /// <summary>
        /// = 14 斗殴事件 
        /// </summary>
        public static uint EVENT_IVS_FIGHTDETECTION = 0x0000000E; 
        /// <summary>
        /// = 15 流量统计事件 
        /// </summary>
        public static uint EVENT_IVS_FLOWSTAT = 0x0000000F; 
        /// <summary>
        /// = 16 数量统计事件 
        /// </summary>
        public static uint EVENT_IVS_NUMBERSTAT = 0x00000010; 
        /// <summary>
        /// = 17 摄像头覆盖事件  
        /// </summary>
        public static uint EVENT_IVS_CAMERACOVERDDETECTION = 0x00000011; 
        /// <summary>
        /// = 18 摄像机移位事件 
        /// </summary>
        public static uint EVENT_IVS_CAMERAMOVEDDETECTION = 0x00000012; 
        /// <summary>
        /// = 19 视频异常检测事件
        /// </summary>
        public static uint EVENT_IVS_VIDEOABNORMALDETECTION = 0x00000013; 
        /// <summary>
        /// = 20 视频误码检测事件 
        /// </summary>
        public static uint EVENT_IVS_VIDEOBADDETECTION = 0x00000014; 
        /// <summary>
        /// = 21 交通管制事件 
        /// </summary>
        public static uint EVENT_IVS_TRAFFICCONTROL = 0x00000015; 
        /// <summary>
        /// = 22 交通事故事件 
        /// </summary>
        public static uint EVENT_IVS_TRAFFICACCIDENT = 0x00000016; 
        /// <summary>
        /// = 23 交通路口事件 
        /// </summary>
        public static uint EVENT_IVS_TRAFFICJUNCTION = 0x00000017; 
        /// <summary>
        /// = 24 交通闯关事件 
        /// </summary>
        public static uint EVENT_IVS_TRAFFICGATE = 0x00000018; 
        /// <summary>
        /// = 25 交通抓拍图片事件
        /// </summary>
        public static uint EVENT_TRAFFICSNAPSHOT = 0x00000019; 
        /// <summary>
        /// = 26 人脸检测事件
        /// </summary>
        public static uint EVENT_IVS_FACEDETECT = 0x0000001A; 
        /// <summary>
        /// = 27 交通拥堵事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFICJAM = 0x0000001B; 
        // 
        // 交通事件
        //
        /// <summary>
        /// = 256 交通闯红灯事件(0x100 前加EVENT_IVS_TRAFFIC_表示交通事件,详细见DHDEF.h文件中定义) 
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_RUNREDLIGHT = 0x00000100;
        /// <summary>
        /// = 257 交通压车道线事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_OVERLINE = 0x00000101; 
        /// <summary>
        /// = 258 交通逆行事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_RETROGRADE = 0x00000102; 
        /// <summary>
        /// = 259 交通违章左转事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_TURNLEFT = 0x00000103; 
        /// <summary>
        /// = 260 交通违章右转事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_TURNRIGHT = 0x00000104; 
        /// <summary>
        /// = 261 交通违章掉头事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_UTURN = 0x00000105; 
        /// <summary>
        /// = 262 交通超速事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_OVERSPEED = 0x00000106; 
        /// <summary>
        /// = 263 交通低速事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_UNDERSPEED = 0x00000107; 
        /// <summary>
        /// = 264 交通违章停车事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_PARKING = 0x00000108;
        /// <summary>
        /// = 265 交通不按规定车道行驶事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_WRONGROUTE = 0x00000109;
        /// <summary>
        /// = 266 交通变更车道事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_CROSSLANE = 0x0000010A;
        /// <summary>
        /// = 267 交通压黄线事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_OVERYELLOWLINE = 0x0000010B;
        /// <summary>
        /// = 268 交通路口不按导向标志方向行驶事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_DRIVINGONSHOULDER = 0x0000010C; 
        /// <summary>
        /// = 270 交通黄牌车占道事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_YELLOWPLATEINLANE = 0x0000010E; 
        /// <summary>
        /// = 271 交通不礼让行人事件
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_PEDESTRAINPRIORITY = 0x0000010F; 
        /// <summary>
        /// = 287 交通违章行人检测事件(规则体参见 DEV_EVENT_CROSSFENCEDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_CROSSFENCEDETECTION = 0x0000011F; 
        /// <summary>
        /// = 272 交通酒驾检测事件(规则体参见 DEV_EVENT_ELECTROSPARKDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_ELECTROSPARKDETECTION = 0x00000110; 
        /// <summary>
        /// = 273 交通违章禁行检测事件(规则体参见 DEV_EVENT_TRAFFICNOPASSING_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_NOPASSING = 0x00000111; 
        /// <summary>
        /// = 274 运动人体检测事件(规则体参见 DEV_EVENT_ABNORMALRUNDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_ABNORMALRUNDETECTION = 0x00000112; 
        /// <summary>
        /// = 275 逆行检测事件(规则体参见 DEV_EVENT_RETROGRADEDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_RETROGRADEDETECTION = 0x00000113; 
        /// <summary>
        /// = 276 区域内检测事件(规则体参见 DEV_EVENT_INREGIONDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_INREGIONDETECTION = 0x00000114; 
        /// <summary>
        /// = 277 被拿物检测事件(规则体参见 DEV_EVENT_TAKENAWAYDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_TAKENAWAYDETECTION = 0x00000115; 
        /// <summary>
        /// = 278 停车检测事件(规则体参见 DEV_EVENT_PARKINGDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_PARKINGDETECTION = 0x00000116; 
        /// <summary>
        /// = 279 高级人脸识别事件(规则体参见 DEV_EVENT_FACERECOGNITION_INFO)
        /// </summary>
        public static uint EVENT_IVS_FACERECOGNITION = 0x00000117; 
        /// <summary>
        /// = 280 手动抓拍事件(规则体参见 DEV_EVENT_TRAFFIC_MANUALSNAP_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_MANUALSNAP = 0x00000118; 
        /// <summary>
        /// = 281 车流量统计事件(规则体参见 DEV_EVENT_TRAFFIC_FLOWSTATE_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_FLOWSTATE = 0x00000119; 
        /// <summary>
        /// = 282 交通违章停车事件(规则体参见 EVENT_IVS_TRAFFIC_STAY_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_STAY = 0x0000011A; 
        /// <summary>
        /// = 283 交通路径接近事件(规则体参见 EVENT_IVS_TRAFFIC_VEHICLEINROUTE_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_VEHICLEINROUTE = 0x0000011B; 
        /// <summary>
        /// = 284 移动侦测事件(规则体参见 EVENT_IVS_MOTIONDETECT_INFO)
        /// </summary>
        public static uint EVENT_ALARM_MOTIONDETECT = 0x0000011C; 
        /// <summary>
        /// = 285 本地报警事件(规则体参见 EVENT_IVS_LOCALALARM_INFO)
        /// </summary>
        public static uint EVENT_ALARM_LOCALALARM = 0x0000011D; 
        /// <summary>
        /// = 286 人员抬起事件(规则体参见 EVENT_IVS_PRISONERRISEDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_PRISONERRISEDETECTION = 0x0000011E;
        /// <summary>
        /// = 288 交通卡口事件(规则体参见 DEV_EVENT_TRAFFIC_TOLLGATE_INFO)
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_TOLLGATE = 0x00000120; 
        /// <summary>
        /// = 289 密度检测事件(规则体参见 DEV_EVENT_DENSITYDETECTION_INFO)
        /// </summary>
        public static uint EVENT_IVS_DENSITYDETECTION = 0x00000121; 
        /// <summary>
        /// = 290 智能诊断事件(规则体参见 DEV_EVENT_VIDEODIAGNOSIS_INFO)
        /// </summary>
        public static uint EVENT_IVS_VIDEODIAGNOSIS = 0x00000122;
        /// <summary>
        /// = 511
        /// </summary> 
        public static uint EVENT_IVS_TRAFFIC_ALL = 0x000001FF;
        /// <summary>
        /// = 299
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_PARKINGSPACEPARKING = 0x0000012B;
        /// <summary>
        /// = 300
        /// </summary>
        public static uint EVENT_IVS_TRAFFIC_PARKINGSPACENOPARKING = 0x0000012C; 
    }   
}
