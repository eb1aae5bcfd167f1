/*
 * Common data-access contract: Add returns a long, and Update returns a success flag.
 */
namespace ELVENIX.Interface
{
    /// <summary>
    /// 数据访问类的公共操作
    /// </summary>
    public interface BaseClass<T>
    {
        long Add(T model);
        bool Update(T model);
    }
}
