/*
 * Reports one vehicle entry or exit record to the Quarelix service and writes the outcome back
 * onto that record. UploadParkInOut picks the entry or exit path by flag. Each path loads the
 * detail record and the controller that handled it, converts them into a QuarelixParkInOut,
 * uploads it and turns the reply into a ResResult. It then marks the record as Sended or
 * SendFailed. UploadParkInOut4j returns the same result serialized as JSON.
 */
using System;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Custom.Quarelix;
using tordenia.os.Park.Controller;

namespace tordenia.os.Custom
{
    /// <summary>
    /// 自定义场景的软件平台对接上报模块
    /// </summary>
    public class UploadBusiness : UploadService
    {
        /// <summary>
        /// Returns ErrCode 1 without uploading when the entry record or its channel is missing or
        /// the lookup throws. In those cases the record's upload status is left untouched.
        /// </summary>
        private ResResult UploadParkIn(long inoutDetailId)
        {
            ResResult res = null;
            QuarelixParkInOut parkInOut = null;
            CarInDetailModel indetail = null;
            CarService carService = ObjectFactory.GetService<CarService>();
            ControllerService contrlService = ObjectFactory.GetService<ControllerService>();
            try //获取出入记录
            {
                indetail = carService.GetCurrCarInDetail(inoutDetailId);
                if (indetail == null)
                {
                    return new ResResult(1, "入场记录不存在");
                }

                ControllerModel contrl = contrlService.GetControllerByNo(indetail.InControllerNo);
                if (contrl == null)
                {
                    return new ResResult(1, "入场通道不存在");
                }
                parkInOut = QuarelixParkInOut.From(indetail, contrl);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取入场记录时出现错误。", ex);
                return new ResResult(1, "获取入场记录时出现错误。");
            }

            // The upload and its conversion run outside both try blocks. An exception thrown there
            // goes straight to the caller, and the record's upload status stays as it was.
            QuarelixService service = ObjectFactory.GetService<QuarelixService>();
            QuarelixWSResult quarelixRes = service.UploadParkInOut(parkInOut);
            res = quarelixRes.ToResResult();

            try //更新入场记录上报状态
            {
                // Only ErrCode 0 counts as delivered. Any other code marks the record SendFailed,
                // which keeps it distinguishable from a record that was never attempted.
                if (res.ErrCode == 0)
                {
                    carService.UpdateCarInDetailUploadStatus(indetail.AutoID, CarInOutUploadStatus.Sended);
                }
                else
                {
                    carService.UpdateCarInDetailUploadStatus(indetail.AutoID, CarInOutUploadStatus.SendFailed);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新入场记录上报状态时出现错误。", ex);
                // Replaces the upload result, so the caller sees an error even if the upload
                // itself succeeded.
                res = new ResResult(1, "更新入场记录上报状态时出现错误。");
            }
            return res;
        }

        /// <summary>
        /// Same sequence as UploadParkIn, but it reads the exit record and looks up the channel by
        /// OutControllerNo.
        /// </summary>
        private ResResult UploadParkOut(long outDetailId)
        {
            ResResult res = null;
            QuarelixParkInOut parkInOut = null;
            CarOutDetailModel outdetail = null;
            CarService carService = ObjectFactory.GetService<CarService>();
            ControllerService contrlService = ObjectFactory.GetService<ControllerService>();

            try //获取出入记录
            {
                outdetail = carService.GetCarOutDetail(outDetailId);
                if (outdetail == null)
                {
                    return new ResResult(1, "出场记录不存在");
                }

                ControllerModel contrl = contrlService.GetControllerByNo(outdetail.OutControllerNo);
                if (contrl == null)
                {
                    return new ResResult(1, "出场通道不存在");
                }
                parkInOut = QuarelixParkInOut.From(outdetail, contrl);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取出场记录时出现错误。", ex);
                return new ResResult(1, "获取出场记录时出现错误。");
            }

            // 上报出入场记录
            QuarelixService service = ObjectFactory.GetService<QuarelixService>();
            QuarelixWSResult quarelixRes = service.UploadParkInOut(parkInOut);
            res = quarelixRes.ToResResult();

            try //更新出场记录上报状态
            {
                if (res.ErrCode == 0)
                {
                    carService.UpdateCarOutDetailUploadStatus(outdetail.AutoID, CarInOutUploadStatus.Sended);
                }
                else
                {
                    carService.UpdateCarOutDetailUploadStatus(outdetail.AutoID, CarInOutUploadStatus.SendFailed);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新出场记录上报状态时出现错误。", ex);
                res = new ResResult(1, "更新出场记录上报状态时出现错误。");
            }
            return res;
        }

        /// <summary>
        /// 上传出入场状态方法  inoutFlag=1表示入场，inoutFlag!=1表示出场
        /// </summary>
        /// <param name="inoutDetailId"></param>
        /// <param name="inoutFlag"></param>
        /// <returns></returns>
        public ResResult UploadParkInOut(long inoutDetailId, int inoutFlag)
        {
            // Only the value 1 selects entry. Every other value, such as 0 or 2, is treated as an
            // exit.
            if (inoutFlag == 1)
            {//入场
                return UploadParkIn(inoutDetailId);
            }
            else
            {//出场
                return UploadParkOut(inoutDetailId);
            }
        }

        public string UploadParkInOut4j(long inoutDetailId, int inoutFlag)
        {
            ResResult result = UploadParkInOut(inoutDetailId, inoutFlag);

            return ObjectFactory.JsonSerializeWithFormat(result);
        }
    }
}
