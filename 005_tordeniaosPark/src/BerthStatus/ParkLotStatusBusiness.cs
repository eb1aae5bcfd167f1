/*
 * Service layer for spot status upload. It passes each call to a ParkLotStatusDao that is fetched
 * from ObjectFactory on first use and cached for the instance. Upload lists come from rows in the
 * Unsend state, and send states are written back through the DAO's batch update.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using tordenia.os.Common;

namespace tordenia.os.Park.BerthStatus
{
    public class ParkLotStatusBusiness : ParkLotStatusService
    {
        private ParkLotStatusDao _statusDao = null;

        private ParkLotStatusDao StatusDao
        {
            get
            {
                if (_statusDao == null)
                {
                    _statusDao = ObjectFactory.GetDao<ParkLotStatusDao>();
                }

                return _statusDao;
            }
        }

        public List<Package> GetUploadList()
        {
            return StatusDao.GetList(DataSendStatus.Unsend);
        }

        public List<Package> GetStatusHistoryAfter(DateTime date)
        {
            return StatusDao.GetStatusHistoryAfter(date);
        }

        public int UpdateSendStatus(Package package)
        {
            // A null package changes nothing and reports 0 rows. Otherwise the package is wrapped
            // in a list so it reuses the batch path and its transaction.
            if (package == null)
            {
                return 0;
            }

            List<Package> packages = new List<Package>();
            packages.Add(package);

            return UpdateSendStatus(packages);
        }

        public int UpdateSendStatus(List<Package> packages)
        {
            // Unlike the three-argument overload, this writes whatever SendStatus each package
            // already holds.
            return StatusDao.UpdateSendStatus(packages, (DataSendStatus)(-1));//-1时直接默认为设备报警自己的状态
        }

        public int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus)
        {
            return StatusDao.UpdateSendStatus(packages, sendStatus);
        }

        /// <summary>
        /// Moves rows left in the Sending state back to Unsend, so the next GetUploadList picks
        /// them up again.
        /// </summary>
        public int ResetSendStatus()
        {
            return StatusDao.ResetSendStatus();
        }

        public List<ParkLotStatusModel> GetParkLogStatusModel(string licensePlate, DateTime inParkDate)
        {
            return StatusDao.GetParkLogStatusModel( licensePlate, inParkDate);
        }
        public ParkLotStatusModel GetParkLogStatus(string licensePlate)
        {
            return StatusDao.GetParkLogStatus(licensePlate);
        }
    }
}
