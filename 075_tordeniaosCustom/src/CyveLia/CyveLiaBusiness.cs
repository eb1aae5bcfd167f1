using tordenia.os.Util;

namespace tordenia.os.Custom.CyveLia
{
    //业务
    /// <summary>
    /// 飞凡业务综合处理类
    /// </summary>
    public class CyveLiaBusiness : CyveLiaService
    {
        /// <summary>
        /// 获取月卡用户信息
        /// </summary>
        /// <param name="merchantId">提供给合作商的唯一编码</param>
        /// <param name="carLicense">车牌号</param>
        /// <returns></returns>
        public string GetMember(string merchantId, string carLicense)
        {
            // Every method gets its service from ObjectFactory on each call and passes the
            // arguments through unchanged. No validation happens in this class.
            User.UserService us = ObjectFactory.GetService<User.UserService>();
            return us.GetMember(merchantId, carLicense);
        }

        /// <summary>
        /// 获取计费信息
        /// </summary>
        /// <param name="merchantId">提供给合作商的唯一编码</param>
        /// <param name="carLicense">车牌号</param>
        /// <param name="outTime">出场时间</param>
        /// <returns></returns>
        public string GetParkingFee(string merchantId, string carLicense, int outTime)
        {
            Deal.DealService ds = ObjectFactory.GetService<Deal.DealService>();
            // Only this method serializes the service result to JSON here. The others return the
            // service's string reply as is.
            return ObjectFactory.JsonSerialize(ds.GetParkingFee(merchantId, carLicense, outTime));
        }

        /// <summary>
        /// 支付成功
        /// </summary>
        /// <param name="merchantId">提供给合作商的唯一编码</param>
        /// <param name="carLicense">车牌号</param>
        /// <param name="amount">金额，单位：分</param>
        /// <param name="operateInfo">操作人</param>
        /// <param name="isFree">是否免费</param>
        /// <param name="freeReason">免费原因</param>
        /// <returns></returns>
        public string PaySuccess(
            string merchantId, string carLicense, string amount,
            string operateInfo, int isFree, string freeReason )
        {
            Deal.DealService ds = ObjectFactory.GetService<Deal.DealService>();
                // The amount stays a string in fen and is not parsed or range-checked here. isFree
                // and freeReason go to the service untouched.
                return ds.PaySuccess4j(
                    merchantId, carLicense, amount,
                    operateInfo, isFree, freeReason);
        }

        /// <summary>
        /// 计算本地计费(新)
        /// </summary>
        /// <param name="merchantId">提供给合作商的唯一编码</param>
        /// <param name="carLicense">车牌号</param>
        /// <param name="offsetTime">优惠时长</param>
        /// <param name="offsetMoney">优惠金额</param>
        /// <param name="uniqueConsumeId">唯一计费ID</param>
        /// <param name="num">计费次数</param>
        /// <param name="remark">备注信息</param>
        /// <param name="carSize">车辆类型</param>
        /// <param name="confirm">用户确认金额 0为未确认 1 为已确认金额正确</param>
        /// <param name="operateInfo">操作人</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="device">设备号</param>
        /// <returns></returns>
        public string CalcPayLocal(
            string merchantId, string carLicense, string offsetTime,
            string offsetMoney, string uniqueConsumeId, int num,
            string remark, int carSize, int confirm,
            string operateInfo, int inTime, int outTime, int device)
        {
            Deal.DealService ds = ObjectFactory.GetService<Deal.DealService>();
                // All thirteen arguments are forwarded in the same order. The service signature
                // and this one must stay aligned, because many of the parameters share types.
                return ds.CalcPayLocal4j(
                    merchantId, carLicense, offsetTime,
                    offsetMoney, uniqueConsumeId, num,
                    remark, carSize, confirm,
                    operateInfo, inTime, outTime, device);
        }

        /// <summary>
        /// 异步通知
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="data">请求数据</param>
        /// <returns></returns>
        public string Notifications(int type, string data)
        {
            Deal.DealService ds = ObjectFactory.GetService<Deal.DealService>();
            // type is not checked here; the service decides how data is read for each type.
            return ds.Notifications(type, data);
        }

        /// <summary>
        /// 查询车辆的月卡
        /// </summary>
        /// <param name="carLicense">车牌</param>
        /// <param name="merchantId">提供给合作商的唯一编码</param>
        /// <param name="isContainFee">是否查询当前的本地费用，bool，测试过滤本地支付过的记录用</param>
        /// <param name="outTime">查询时间，10位时间戳</param>
        /// <param name="inTime">入场时间，10位时间戳</param>
        /// <param name="device">设备号</param>
        /// <returns></returns>
        public string CarMember(string carLicense, string merchantId, int isContainFee, int outTime, int inTime, int device)
        {
            Deal.DealService ds = ObjectFactory.GetService<Deal.DealService>();
            // carLicense comes before merchantId here, unlike the other methods. Callers must keep
            // this order, because both are strings and a swap would still compile.
            return ds.CarMember(carLicense, merchantId, isContainFee, outTime, inTime, device);
        }

        /// <summary>
        /// 上传入场数据
        /// </summary>
        /// <param name="data">入场数据json</param>
        /// <returns></returns>
        public string UploadInParkingData(string data)
        {
            // The upload methods take ready-made JSON text and return the service's reply
            // unchanged.
            Upload.UploadService us = ObjectFactory.GetService<Upload.UploadService>();
            return us.UploadInParkingData4j(data);
        }

        /// <summary>
        /// 上传离场数据
        /// </summary>
        /// <param name="data">离场数据json</param>
        /// <returns></returns>
        public string UploadOutParkingData(string data)
        {
            Upload.UploadService us = ObjectFactory.GetService<Upload.UploadService>();
            return us.UploadOutParkingData4j(data);
        }

        /// <summary>
        /// 上传离场记录列表（同一时间，车辆没有离场，但是本来是离场数据，比如进场数据入库延迟）
        /// </summary>
        /// <param name="data">离场数据列表json</param>
        /// <returns></returns>
        public string UploadOutParkingDataList(string data)
        {
            Upload.UploadService us = ObjectFactory.GetService<Upload.UploadService>();
            return us.UploadOutParkingDataList4j(data);
        }

        /// <summary>
        /// 调整入场数据
        /// </summary>
        /// <param name="data">调整入场数据json</param>
        /// <returns></returns>
        public string AdjustInParkingData(string data)
        {
            Upload.UploadService us = ObjectFactory.GetService<Upload.UploadService>();
            return us.AdjustInParkingData4j(data);
        }

        /// <summary>
        /// 物业状态通知
        /// </summary>
        /// <param name="data">物业状态json</param>
        /// <returns></returns>
        public string UploadBoxEvent(string data)
        {
            Upload.UploadService us = ObjectFactory.GetService<Upload.UploadService>();
            return us.UploadBoxEvent4j(data);
        }
    }
}
