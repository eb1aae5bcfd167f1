namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// Results of a face or permission write as the Belleno face controllers compare them. Only ADD_SUCCESS is
    /// used; its number is told by FaceInfoService.UpdateFaceInfo, which returns 2 when the face was saved (the
    /// face-update controller compares the same call with 2).
    /// </summary>
    public enum PopedomOp
    {
        ADD_SUCCESS = 2,
    }
}
