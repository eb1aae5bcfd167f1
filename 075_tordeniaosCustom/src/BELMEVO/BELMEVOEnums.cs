namespace tordenia.os.Custom.BELMEVO
{
    /// <summary>
    /// Pub_HR_Dept.OrgType (DeptModel.OrgType), as ClientCommunicatorBELMEVO (017) names it: 0 a department, 1 an
    /// organisation (the department lists of the tree take OrgType 0 or 1 and leave 1 out of department names).
    /// </summary>
    public enum DeptType
    {
        Dept = 0,
        Org = 1
    }

    /// <summary>
    /// The Acss_IORecord open mode of an attendance punch, which ClientCommunicatorBELMEVO (017) uploads. The number is not
    /// in the tree: the one member takes the first number (0), which no open type the tree names takes.
    /// </summary>
    public enum GateOperateMode
    {
        Attendance = 0
    }

    /// <summary>
    /// Acss_IORecord.UploadedAttendance: 0 not uploaded (the pending query asks for 0), 1 uploaded.
    /// </summary>
    public enum YesOrNo
    {
        No = 0,
        Yes = 1
    }
}
