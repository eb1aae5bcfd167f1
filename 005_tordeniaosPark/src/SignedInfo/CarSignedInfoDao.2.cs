namespace tordenia.os.Park.SignedInfo
{
    /// <summary>
    /// 车辆备案信息接口。
    /// </summary>
    public interface CarSignedInfoDao
    {
        /// <summary>
        /// Every member here is keyed by plate number.
        /// </summary>
        CarSignedInfoModel Get(string plateNo);

        /// <summary>
        /// Adds a record without checking for an existing one. Use Exists, or the service's Save,
        /// to avoid duplicates.
        /// </summary>
        bool Add(CarSignedInfoModel model);

        /// <summary>
        /// Updates an existing record.
        /// </summary>
        bool Update(CarSignedInfoModel model);

        /// <summary>
        /// Deletes by plate number.
        /// </summary>
        bool Delete(string plateNo);

        /// <summary>
        /// Reports whether a record exists for the plate number.
        /// </summary>
        bool Exists(string plateNo);
    }
}
