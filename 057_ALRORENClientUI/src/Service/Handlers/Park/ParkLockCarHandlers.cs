// Written for the build: the handlers of the lock-car urls the cloud (076 CarBusiness, through 011 CaCenterUtil) posts to
// api.aspx when a car owner locks or unlocks the car (park.lockcar, park.lockcar.confirm, park.lockcar.cancel,
// park.unlockcar.confirm), over the park's lock-car records (005 LockCarDao: Status 1 locked; UpdateLockCarStatus
// writes 0 with the unlock date). The caller reads the reply's status, code and message.
using System;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using tordenia.os.Park.Car;
using tordenia.os.Util;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.lockcar, park.lockcar.confirm: locks the plate (licensePlate): its lock record is locked again, or a new one
    /// is added.
    /// </summary>
    public class ParkLockCarHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string licensePlate = (string)packet.Data["licensePlate"];
            var dao = ObjectFactory.GetDao<LockCarDao>();
            if (dao.UpdateLockCarStatus(licensePlate, 1) == 0)
            {
                var model = new LockCarModel
                {
                    LicensePlate = licensePlate, Status = 1, LockDate = DateTime.Now, ConfirmDate = DateTime.Now,
                    LockUuiud = Guid.NewGuid().ToString("N"),
                };
                if (!dao.AddLockCar(model))
                    throw new CenterException(500, "锁车失败:" + licensePlate);
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>park.unlockcar.confirm, park.lockcar.cancel: unlocks the plate (licensePlate), if locked.</summary>
    public class ParkUnlockCarHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            ObjectFactory.GetDao<LockCarDao>().UpdateLockCarStatus((string)packet.Data["licensePlate"], 0);
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }
}
