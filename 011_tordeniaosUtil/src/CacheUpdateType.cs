namespace tordenia.os.Util
{
    /// <summary>
    /// Implicit values: Add 0, Edit 1, Delete 2. Inserting a member shifts the later numbers.
    /// </summary>
    public enum CacheUpdateType
    {
        /// <summary>
        /// 新增
        /// </summary>
        Add,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit,
        /// <summary>
        /// 删除
        /// </summary>
        Delete,
        /// <summary>
        /// 更新
        /// </summary>
        Update,
        /// <summary>
        /// 移除
        /// </summary>
        Remove
    }
}
