/*
 * Exposes tariff masters, rule lists, detail tables and a monthly-fee update to callers of
 * TariffService. Each method forwards its arguments to one TariffDao call and returns the result
 * unchanged. The only added work is turning the master list into JSON text in GetTariffInfo.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Park.Tariff
{
    /// <summary>
    /// 收费标准业务 (found by ObjectFactory.GetService&lt;TariffService&gt;); each member hands on to the tariff DAO.
    /// </summary>
    public class TariffBusiness : TariffService
    {
        private TariffDao _tariffDao;

        /// <summary>
        /// Resolves the DAO from ObjectFactory on first use and keeps it in _tariffDao, so every
        /// later call on this instance reuses the same DAO.
        /// </summary>
        private TariffDao TariffDao
        {
            get
            {
                if (_tariffDao == null)
                {
                    _tariffDao = ObjectFactory.GetDao<TariffDao>();
                }
                return _tariffDao;
            }
        }

        public TariffModel GetTariffMaster(int tariffID)
        {
            return TariffDao.GetTariffMaster(tariffID);
        }

        public List<TariffModel> GetTariffMasterList()
        {
            return TariffDao.GetTariffMasterList();
        }

        /// <summary>
        /// 收费标准信息: the tariff masters as JSON text
        /// </summary>
        public string GetTariffInfo()
        {
            // Serializes the same list that GetTariffMasterList returns; a null list becomes the
            // text "null" and an empty one becomes "[]".
            return JsonConvert.SerializeObject(TariffDao.GetTariffMasterList());
        }

        public List<PELRIRIOTariffTemModel> GetTariffTemRuleList()
        {
            return TariffDao.GetTariffTemRuleList();
        }

        public List<PELRIRIOTariffTemModel> GetTariffHolidayRuleList()
        {
            return TariffDao.GetTariffHolidayRuleList();
        }

        public List<PELRIRIOTariffLongModel> GetTariffLongRuleList()
        {
            return TariffDao.GetTariffLongRuleList();
        }

        public DataTable GetTariffDetail(int tariffId, int chargeMode)
        {
            return TariffDao.GetTariffDetail(tariffId, chargeMode);
        }

        /// <summary>
        /// This overload takes no ids and returns a single model instead of a DataTable.
        /// </summary>
        public AlriRexJiTuanTariffTemModel GetTariffDetail()
        {
            return TariffDao.GetTariffDetail();
        }

        public int UpdateParkMonthFee(string uid, string type)
        {
            return TariffDao.UpdateParkMonthFee(uid, type);
        }
    }
}
