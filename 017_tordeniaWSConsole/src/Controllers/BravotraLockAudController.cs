/*
 * Receives a lock status report as JSON, turns it into a typed request that must carry a lock UUID
 * and plate number, archives it through BravotraService and then writes the lock or unlock to the
 * car service's lock-car table. Each failing stage stops the chain with its own code (1 empty
 * body, 2 bad fields, 3 archive failed, 4 lock-car write failed, 0 success). Because archiving
 * always runs first, code 4 means the report was already stored. Every outcome passes through
 * ReturnBravotraRes so it is logged.
 */
using log4net;
using System;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Custom.Bravotra;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 上报证车锁状态
    /// </summary>
    public class BravotraLockAudController : ApiController
    {
        private readonly CarService _carService;
        private readonly BravotraService _bravotraService;

        /// <summary>
        /// Both services are resolved once per controller instance and used only by Post.
        /// </summary>
        public BravotraLockAudController()
        {
            _carService = ObjectFactory.GetService<CarService>();
            _bravotraService = ObjectFactory.GetService<BravotraService>();
        }

        [HttpPost]
        public BravotraResult Post([FromBody] JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if (req == null)
            {
                return ReturnBravotraRes(new BravotraResult()
                {
                    code = 1,
                    msg = "参数为空"
                });
            }

            //字段转换
            var req2 = ConvertToLockAud(req);
            //验证
            if (req2 == null || string.IsNullOrEmpty(req2.lockUuid) || string.IsNullOrEmpty(req2.plateNo))
            {
                // ConvertToLockAud returns null when a required field is absent or lockState is
                // not an integer, so that case and a blank UUID or plate both give code 2.
                return ReturnBravotraRes(new BravotraResult()
                {
                    code = 2,
                    msg = "参数缺失或错误"
                });
            }

            //子平台存档
            var res = _bravotraService.SetLockAud(req2);
            // Only a code of -1 from SetLockAud counts as failure; any other code goes on to the
            // lock-car write.
            if (res.code == -1)
            {
                return ReturnBravotraRes(new BravotraResult()
                {
                    code = 3,
                    msg = "保存失败"
                });
            }

            //证车锁操作
            var lockModel = ConvertToLockModel(req2);
            //证车锁车辆表
            var success = _carService.AddLockCar(lockModel);
            if (!success)
            {
                return ReturnBravotraRes(new BravotraResult()
                {
                    code = 4,
                    msg = "操作失败"
                });
            }

            return ReturnBravotraRes(new BravotraResult()
            {
                code = 0,
                msg = "操作成功"
            });
        }

        /// <summary>
        /// 字段转换
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private BravotraLockAudReq ConvertToLockAud(JObject req)
        {
            try
            {
                var bravotraLockAudReq = new BravotraLockAudReq();

                // Only lockRemark may be omitted. The other four fields are read unconditionally,
                // so a missing one makes the indexer return null, ToString throws, and the catch
                // returns null.
                if (req.Property("lockRemark") != null)//可以不上传的字段要单独处理
                {
                    bravotraLockAudReq.lockRemark = req["lockRemark"].ToString();
                }
                bravotraLockAudReq.lockUuid = req["lockUuid"].ToString();
                bravotraLockAudReq.factoryCode = req["factoryCode"].ToString();
                bravotraLockAudReq.plateNo = req["plateNo"].ToString();
                // Converting through a string accepts both 1 and "1", while a non-numeric value
                // throws and yields null.
                bravotraLockAudReq.lockState = Convert.ToInt32(req["lockState"].ToString());

                return bravotraLockAudReq;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 证车锁操作
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private LockCarModel ConvertToLockModel(BravotraLockAudReq req)
        {
            var lockModel = new LockCarModel();

            lockModel.LicensePlate = req.plateNo;
            lockModel.LockUuiud = req.lockUuid;
            // lockState 0 gives Status 1 with lock and confirm times set to now. lockState 1 gives
            // Status 2 with an unlock time. Any other value leaves Status and every date at its
            // default.
            if (req.lockState == 0)
            {
                lockModel.Status = 1;
                lockModel.LockDate = DateTime.Now;
                lockModel.ConfirmDate = DateTime.Now; 
            }

            if (req.lockState == 1)
            {
                lockModel.Status = 2;
                lockModel.UnlockDate = DateTime.Now;
            }

            return lockModel;
        }

        private BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            // Code 0 is logged at info level and every other code at error level; the result is
            // returned unchanged.
            if (res.code == 0)
            {
                Logger.GetRoot().InfoFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            else
            {
                Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }

            return res;
        }
    }
}
