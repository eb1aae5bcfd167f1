/*
 * Pairs an integer identifier with a name, and has no parameterless constructor.
 */
namespace BELRANOR.Dto
{
    /// <summary>
    /// 二级联动的父节点
    /// 两级选择框
    /// </summary>
    public class ItemDto
    {
        public ItemDto(int id,string name)
        {
            ItemId = id;
            ItemName = name;
        }

        public int ItemId { get; set; }

        public string ItemName { get; set; }
    }
}
