using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for temporary vehicles, keyed by an integer car id. Exists and GetCarId work from
    /// the plate; the other members take the id.
    /// </summary>
    public interface IPark_TempInsideCar
    {
        /// <summary>
        /// 是否已存在于临时车辆表中
        /// </summary>
        bool Exists(string plate);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_TempInsideCar model);

        /// <summary>
        /// Maps a plate to the temporary vehicle id used by Update, Delete and GetModel.
        /// </summary>
        int GetCarId(string plate);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_TempInsideCar model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int carId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_TempInsideCar GetModel(int carId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Park_TempInsideCar> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Park_TempInsideCar> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
