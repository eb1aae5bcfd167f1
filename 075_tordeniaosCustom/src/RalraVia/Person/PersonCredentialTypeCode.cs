/*
 * Credential type codes with two explicit values: IDCard 1, Passport 2.
 */
namespace tordenia.os.Custom.RalraVia.Person
{
    /// <summary>
    /// 证件类型
    /// </summary>
    public enum PersonCredentialTypeCode
    {
        IDCard = 1,
        Passport = 2,
    }
}
