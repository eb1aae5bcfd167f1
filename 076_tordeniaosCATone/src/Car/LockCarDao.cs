/*
 * Data access for car lock records, read by autoId or as a plate's current lock, with status
 * updated by either key.
 */
using tordenia.os.Common;

namespace tordenia.os.CATone.Car
{
    public interface LockCarDao
    {
        LockCarModel GetLockCar(long autoId);

        LockCarModel GetCurrLockCar(string licensePlate);

        long AddLockCar(LockCarModel model);

        int UpdateLockCarStatus(long autoId, LockCarStatus status);

        int UpdateLockCarStatus(string licensePlate, LockCarStatus status);
    }
}
