/*
 * Saves and reads a vehicle's sign-up record keyed by plate number, through a DAO created on first
 * use and kept in a field. On save, NoSense 0 removes any stored record. Any other NoSense value
 * updates an existing record or adds a new one.
 */
using System;
using tordenia.os.Util;
namespace tordenia.os.Park.SignedInfo
{
    public class CarSignedInfoBusiness : CarSignedInfoService
    {
        private CarSignedInfoDao _carSignedInfoDao;

        private CarSignedInfoDao CarSignedInfoDao 
        {
            get 
            {
                if (_carSignedInfoDao == null)
                {
                    _carSignedInfoDao = ObjectFactory.GetDao<CarSignedInfoDao>();
                }
                return _carSignedInfoDao;
            }
        }

        public bool Save(CarSignedInfoModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("CarSignedInfoModel");
            }
            if (string.IsNullOrEmpty(model.PlateNo))
            {
                throw new ArgumentNullException("PlateNo");
            }

            bool result = false;
            // Existence is checked once before branching, so delete, update and add all act on the
            // state found here.
            bool exists =  CarSignedInfoDao.Exists(model.PlateNo);

            if (model.NoSense == 0)
            {
                if (exists)
                {
                    result = CarSignedInfoDao.Delete(model.PlateNo);
                }
                else
                {
                    // With NoSense 0 and no stored record there is nothing to remove, so success
                    // is reported without a further DAO call.
                    result = true;
                }
            }
            else
            {
                result = exists ? CarSignedInfoDao.Update(model) : CarSignedInfoDao.Add(model);
            }
            return result;

        }

        public CarSignedInfoModel Get(string plateNo)
        {
            // A null or empty plate returns null here, while Save throws for the same input.
            if (string.IsNullOrEmpty(plateNo))
            {
                return null;
            }
            return this.CarSignedInfoDao.Get(plateNo);
        }
    }
}
