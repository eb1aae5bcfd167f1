// Missing piece of the site: the operation kinds ServiceHandler.Log names; their numbers are those of the
// operation log's LogOPCode (034): 1 add, 2 change, 3 delete.
namespace PELVOTO.WebUI.Base
{
    public enum OperLogType
    {
        新增 = 1,
        修改 = 2,
        删除 = 3
    }
}
