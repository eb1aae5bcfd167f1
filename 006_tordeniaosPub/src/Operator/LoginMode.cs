namespace tordenia.os.Pub.Operator
{
    /// <summary>
    /// Where an operator signs in (Pub_Operator.LoginMode). Written from its caller: operators added
    /// through the platform sign in on the web.
    /// </summary>
    public enum LoginMode
    {
        Client = 0,
        WEB = 1
    }
}
