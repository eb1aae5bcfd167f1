/*
 * Defines data access and card lifecycle operations for Pub_CardInfo records, keyed mainly by long
 * AutoID and also fetchable by CardID or CardNo. State changes such as Lose, Disable, LogOut,
 * Repair and Replacing each take the acting OperID and return success as bool.
 */
using System.Data;
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPub_CardInfo
    {
        bool Exists(string CardNo, string CardID, string NumNo, long AutoID);
        long Add(Pub_CardInfo model);
        bool Update(Pub_CardInfo model);
        bool Delete(long AutoID);
        bool Delete(string CardID);
        bool Lose(long AutoID, int OperID);
        bool UnLose(long AutoID, int OperID);
        bool Disable(long AutoID, int OperID);
        bool Enable(long AutoID, int OperID);
        bool LogOut(long AutoID, int OperID);
        /// <summary>
        /// Repair and Replacing both supply a new CardID and NumNo for the card identified by
        /// AutoID.
        /// </summary>
        bool Repair(long AutoID, string NewCardID, string NewNumNo, int OperID);
        bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID);
        Pub_CardInfo GetModel(long AutoID);
        DataSet GetInitData(int module);
        Pub_CardInfo GetModel(string CardID);
        Pub_CardInfo GetModelByCardNo(string CardNo);
        bool SetBlackList(string CardID, bool IsFree, int BlackType, int CardMaterial, int OperID);
        string GetNextNumNo();
        DataSet GetPubCardInfoAllGetModel(string CardID);
        string GetNextCardNo();
        /// <summary>
        /// Takes the card identifiers, status, device, material, an OPType string and the operator
        /// in one call.
        /// </summary>
        bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus, int DeviceID, int CardMaterial, string OPType, int OperID);
        bool ClearDownloadCard(int DeviceID);
        IList<Pub_CardInfo> GetList();
        IList<Pub_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
