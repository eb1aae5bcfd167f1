using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.Tariff {
    /// <summary>
    /// 收费标准DAO接口
    /// </summary>
    public interface TariffDao {
        /// <summary>
        /// Master tariff row by id.
        /// </summary>
        TariffModel GetTariffMaster(int tariffID);
        /// <summary>
        /// Every master tariff row, unfiltered.
        /// </summary>
        List<TariffModel> GetTariffMasterList();
        /// <summary>
        /// Looks up the master tariff by vehicle type instead of id.
        /// </summary>
        TariffModel GetTariffMasterByCarType(int carType);

        /// <summary>
        /// Detail rows that belong to one master tariff.
        /// </summary>
        List<TariffDetailModel> GetTariffDetailList(int tariffID);

        /// <summary>
        /// These three read rule sets for the PELRIRIO tariff models.
        /// </summary>
        List<PELRIRIOTariffTemModel> GetTariffTemRuleList();
        /// <summary>
        /// Holiday rules come back in the same model type as the temporary rules.
        /// </summary>
        List<PELRIRIOTariffTemModel> GetTariffHolidayRuleList();
        /// <summary>
        /// Long-term rules use their own model type.
        /// </summary>
        List<PELRIRIOTariffLongModel> GetTariffLongRuleList();


        /// <summary>
        /// 公式法新增内容
        /// </summary>
        /// <param name="tariffId">费率ID</param>
        /// <param name="chargeMode">计费方式</param>
        /// <returns></returns>
        DataTable GetTariffDetail(int tariffId,int chargeMode);

        /// <summary>
        /// Parameterless overload that returns the AlriRexJiTuan template model rather than a
        /// DataTable.
        /// </summary>
        AlriRexJiTuanTariffTemModel GetTariffDetail();

        /// <summary>
        /// 更新车场月卡金额
        /// </summary>
        /// <param name="uid">用户编号</param>
        /// <returns></returns>
        int UpdateParkMonthFee(string uid, string type);
    }
}
