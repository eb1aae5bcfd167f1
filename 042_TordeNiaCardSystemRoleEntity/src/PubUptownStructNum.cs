/*
 * Carries two integer counts, FloorUpNum and FloorDownNum, each starting at zero.
 */
namespace TordeNia.CardSystem.Role.Entity
{
    //添加楼盘结构返回楼层数
    public  class PubUptownStructNum
    {
        public int FloorUpNum = 0;
        public int FloorDownNum = 0;
    }
}
