namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// 网页内容类型 (the body forms PageParser reads: JSON text, url parameters, a posted form)
    /// </summary>
    public enum PageContentType
    {
        Json = 0,
        UrlParams = 1,
        Form = 2
    }
}
