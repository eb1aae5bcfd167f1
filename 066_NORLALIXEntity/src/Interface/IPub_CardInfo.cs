/*
 * Data-access contract for Pub_CardInfo entities keyed by a long auto ID and also reachable by
 * card ID or card number. Besides plain CRUD it has state-changing calls (lose, unlose, disable,
 * enable, log out, repair, replace), each taking the row ID and an operator ID. It also has
 * download and blacklist updates and generators for the next card number and next number.
 * GetModel(5) binds to the long overload because an int converts implicitly to long, while a
 * string argument picks the card ID overload.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IPub_CardInfo
    {
        bool Exists(string CardNo, string CardID, string NumNo, long AutoID);
        long Add(NORLALIX.Entity.Pub_CardInfo model);
        bool Update(NORLALIX.Entity.Pub_CardInfo model);
        bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus, int DeviceID, int CardMaterial,string OPType,int OperID);
        bool ClearDownloadCard(int DeviceID);
        bool SetBlackList(string CardID,bool IsFree,int BlackType,int CardMaterial,int OperID);
        bool Delete(long AutoID);
        bool Delete(string CardID);
        bool Lose(long AutoID, int OperID);
        bool UnLose(long AutoID, int OperID);
        bool Disable(long AutoID, int OperID);
        bool Enable(long AutoID, int OperID);
        bool LogOut(long AutoID, int OperID);
        bool Repair(long AutoID, string NewCardID, string NewNumNo,int OperID);
        bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID);
        NORLALIX.Entity.Pub_CardInfo GetModel(long AutoID);
        DataSet GetInitData(int module);
        DataSet GetPubCardInfoAllGetModel(string CardID);
        NORLALIX.Entity.Pub_CardInfo GetModel(string CardID);
        NORLALIX.Entity.Pub_CardInfo GetModelByCardNo(string CardNo);
        string GetNextCardNo();
        string GetNextNumNo();
        IList<NORLALIX.Entity.Pub_CardInfo> GetList();
        IList<NORLALIX.Entity.Pub_CardInfo> GetList(int PageSize,int PageIndex,string Where,string OrderBy, ref int RecordCount);
    }
}

