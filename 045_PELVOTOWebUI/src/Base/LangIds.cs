// Missing piece of the site: the language ids of Sys_TypeList.LangID; 1 is the simplified-Chinese (GB) text,
// which the other pages and 026 read as LangID == 1.
namespace PELVOTO.WebUI
{
    public enum LangIds
    {
        GB = 1
    }
}
