using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Collections;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车辆出场数据上传业务逻辑封装类
    /// 功能逻辑包括：
    ///（1）车辆出场数据获取
    ///（2）车辆出场数据上传状态
    ///（3）车辆出场数据上传状态获取
    /// </summary>
    public partial class CarOutUploadBusiness : Pub.Sync.HstParkLeave.HstParkLeaveBusiness
    {
    }
}
