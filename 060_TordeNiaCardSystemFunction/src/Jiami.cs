namespace TordeNia.CardSystem.Function
{
    /// <summary>
    /// 加密: the description of a stored-procedure call the ALROREN.AM DAL hands to DbHelperMSSQL.RunProcedure
    /// (procedure name, the ECC key and plan, the operator).
    /// </summary>
    public class Jiami
    {
        public string PName { get; set; }
        public string Key { get; set; }
        public string Plan { get; set; }
        public int OperaID { get; set; }
    }

    /// <summary>
    /// The ECC key and plan the DAL puts into each Jiami; unset (null) unless the program sets them.
    /// </summary>
    public class ECC
    {
        public static string Key;
        public static string Plan;
    }
}
