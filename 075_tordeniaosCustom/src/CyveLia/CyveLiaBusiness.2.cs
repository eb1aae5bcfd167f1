using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Custom.CyveLia.User;
using tordenia.os.Custom.CyveLia.Deal;

namespace tordenia.os.Custom.CyveLia
{
    //业务
    public class CyveLiaBusiness : CyveLiaService
    {
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="merchantId">停车场ID</param>
        /// <param name="carLicense">车牌号码</param>
        /// <returns>会员信息</returns>
        public string GetMember(string merchantId, string carLicense)
        {
            // Each call fetches the user service from the factory rather than holding one on this
            // class.
            UserService userService = ObjectFactory.GetService<UserService>();

            // The user service's string result is returned as is, without parsing or reshaping.
            return userService.GetMember(merchantId, carLicense);
        }

        /// <summary>
        /// 获取停车费
        /// </summary>
        /// <param name="merchantId">停车场ID</param>
        /// <param name="carLicense">车牌号码</param>
        /// <param name="outTime">离场时间</param>
        /// <returns>停车费信息</returns>
        public string GetParkingFee(string merchantId, string carLicense, int outTime)
        {
            // The deal service is fetched per call, like every other method here.
            DealService dealService = ObjectFactory.GetService<DealService>();

            // outTime is an int passed through unchanged, so its unit and epoch are set by the
            // deal service.
            GetParkingFeeResult result = dealService.GetParkingFee(merchantId, carLicense, outTime);

            // Unlike the member lookup, the fee result is a typed object and must be serialized to
            // JSON before returning.
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 推送支付成功记录
        /// </summary>
        /// <param name="merchantId">停车场ID</param>
        /// <param name="carLicense">车牌号码</param>
        /// <param name="amount">停车费</param>
        /// <param name="operateInfo">支付通知</param>
        /// <param name="isFree">减免状态</param>
        /// <param name="freeReason">减免理由</param>
        /// <returns>推送结果</returns>
        public string PaySuccess(string merchantId, string carLicense, string amount, string operateInfo, int isFree, string freeReason)
        {
            // amount stays a string end to end, so no rounding or parsing happens at this layer.
            DealService dealService = ObjectFactory.GetService<DealService>();

            // isFree and freeReason are forwarded as given; this layer does not check them against
            // each other.
            return dealService.PaySuccess4j(merchantId, carLicense, amount, operateInfo, isFree, freeReason);
        }

        /// <summary>
        /// 蜂泊通知计算结果
        /// </summary>
        /// <param name="merchantId">停车场id</param>
        /// <param name="carLicense">车牌号</param>
        /// <param name="offsetTime">偏移时间（分钟）</param>
        /// <param name="offsetMoney">偏移金额（元）</param>
        /// <param name="uniqueConsumeId">停车收费流水唯一码</param>
        /// <param name="num">减免的时间</param>
        /// <param name="remark">备注</param>
        /// <param name="carSize">车辆尺寸</param>
        /// <param name="confirm">是否已经确认（0，正式计算，1预计算）</param>
        /// <param name="operateInfo">事件信息JSON</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">离场时间</param>
        /// <param name="device">device</param>
        /// <returns>通知结果</returns>
        public string CalcPayLocal(string merchantId, string carLicense, string offsetTime, string offsetMoney, string uniqueConsumeId,
            int num, string remark, int carSize, int confirm, string operateInfo, int inTime, int outTime, int device)
        {
            // Every argument reaches the deal service in the same order, so that order must stay
            // in step with CalcPayLocal4j.
            DealService dealService = ObjectFactory.GetService<DealService>();

            // confirm selects a formal or a preliminary calculation per the parameter docs, and
            // the same entry point handles both.
            return dealService.CalcPayLocal4j(merchantId, carLicense, offsetTime, offsetMoney, uniqueConsumeId,
                num, remark, carSize, confirm, operateInfo, inTime, outTime, device);
        }

        /// <summary>
        /// 通知计费，支付或减免等
        /// </summary>
        /// <param name="type">消息类型（1预减免成功通知，2减免成功通知，3支付成功通知）</param>
        /// <param name="data">数据（主要传输减免或支付信息）</param>
        /// <returns>反馈结果</returns>
        public string Notifications(int type, string data)
        {
            // type 1, 2 and 3 mean pre-reduction, reduction and payment notices; other values go
            // through without a check here.
            DealService dealService = ObjectFactory.GetService<DealService>();

            // data is an opaque JSON string whose shape depends on type.
            return dealService.Notifications(type, data);
        }


        /// <summary>
        /// 车辆查询会员
        /// </summary>
        /// <param name="carLicense">车牌号码</param>
        /// <param name="merchantId">停车场ID</param>
        /// <param name="isContainFee">是否包含费用</param>
        /// <param name="outTime">离场时间</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="device">device</param>
        /// <returns>会员信息</returns>
        public string CarMember(string carLicense, string merchantId, int isContainFee, int outTime, int inTime, int device)
        {
            // The argument order here puts carLicense first, unlike GetMember and GetParkingFee,
            // and the deal call keeps that order.
            DealService dealService = ObjectFactory.GetService<DealService>();

            return dealService.CarMember(carLicense, merchantId, isContainFee, outTime, inTime, device);
        }

        /// <summary>
        /// 上传场内车辆数据
        /// </summary>
        /// <param name="data">所要上传的数据</param>
        /// <returns>上传结果</returns>
        public string UploadInParkingData(string data)
        {
            // All upload methods take raw JSON text and leave parsing and validation to the upload
            // service.
            Upload.UploadService uploadService = ObjectFactory.GetService<Upload.UploadService>();

            return uploadService.UploadInParkingData4j(data);
        }

        /// <summary>
        /// 推送出场车辆信息
        /// </summary>
        /// <param name="data">价格计算参数集合</param>
        /// <returns>推送结果</returns>
        public string UploadOutParkingData(string data)
        {
            // Single exit records and lists go to separate service methods, so a list must not be
            // sent through here.
            Upload.UploadService uploadService = ObjectFactory.GetService<Upload.UploadService>();

            return uploadService.UploadOutParkingData4j(data);
        }

        /// <summary>
        /// 推送多个出场车辆信息
        /// </summary>
        /// <param name="data">多个价格计算参数集合</param>
        /// <returns>推送结果</returns>
        public string UploadOutParkingDataList(string data)
        {
            Upload.UploadService uploadService = ObjectFactory.GetService<Upload.UploadService>();

            return uploadService.UploadOutParkingDataList4j(data);
        }

        /// <summary>
        /// 调整场内车辆时间
        /// </summary>
        /// <param name="data">停车记录流水唯一码、调整时间、调整理由(1.客户投诉 2.测试)、调机理员与调整人ID</param>
        /// <returns>调整结果</returns>
        public string AdjustInParkingData(string data)
        {
            Upload.UploadService uploadService = ObjectFactory.GetService<Upload.UploadService>();

            return uploadService.AdjustInParkingData4j(data);
        }

        /// <summary>
        /// 推送地感数据
        /// </summary>
        /// <param name="data">地感数据JSON</param>
        /// <returns>推送结果</returns>
        public string UploadBoxEvent(string data)
        {
            // Ground-sensor events share the same upload service as vehicle records.
            Upload.UploadService uploadService = ObjectFactory.GetService<Upload.UploadService>();

            return uploadService.UploadBoxEvent4j(data);
        }
    }
}
