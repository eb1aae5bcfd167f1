using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for staff keyed by AutoID, with further lookups by employee number and by
    /// fingerprint enrollment number. The checks on ids and card clearing are used around delete.
    /// </summary>
    public interface IPub_HR_User
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string UserNo, string FstName, int AutoID);

        /// <summary>
        /// 检查删除的用户的IDS里是否存在未清表的用户
        /// </summary>
        bool Exists(string ids);

        /// <summary>
        /// 根据员工编号是否存在 
        /// </summary>
        bool ExistsUserNo(string userNo);

        /// <summary>
        /// 判断删除的用户是否ItemName已经清表
        /// </summary>
        /// <returns>true是，false否</returns>
        bool IsAllClearCard(string ids);

        /// <summary>
        /// 删除用户后判断用户是否可以在离职，被删除的用户
        /// </summary>
        bool IsDelUserClearCard();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_User model, bool logicalDelete = false);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_User model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_User GetModel(int AutoID);

        /// <summary>
        /// 根据员工编号查询用户
        /// </summary>
        Pub_HR_User GetModel(string UserNo);

        /// <summary>
        /// Finds a staff member from a fingerprint enrollment number rather than AutoID or UserNo.
        /// </summary>
        Pub_HR_User GetModelByFingerEnrollNo(string fingerEnrollNo);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_User> GetList();

        /// <summary>
        /// 获取人事报表的人员明细
        /// </summary>
        IList<Pub_HR_User_Report> GetReportList(string where);

        /// <summary>
        /// 获取员工编号的最大值
        /// </summary>
        string GetMaxUserNo();

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_User> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Paged query that returns view rows instead of base entities, with the total match count.
        /// </summary>
        IList<vw_Pub_HR_User> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
