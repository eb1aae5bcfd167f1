/*
 * Builds the person record uploaded to the Obverel platform from a local user. The constructor
 * fills fixed class and household defaults, the configured community code, the upload status and
 * the current time. From then maps identity, photo and contact fields. Setting IDNumber also
 * derives DataSourceID by hashing the community code with the ID number, so CommunityCode must be
 * set before IDNumber, and the photo, which reuses DataSourceID, must be built after it.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obverel
{
    [DataContract]
    public class ObverelPersonInfo : ResultData
    {

        private string _dataSourceID;
        private int _iDType;
        private string _idNumber = null;
        private string _name;
        private int _genderCode;
        private ObverelImageEventInfo _photoData;
        private int _specialPersonClass;
        private int _householdType;
        private int _registrationType;
        private int _populationType;
        private string _lXDH;
        private string _address;
        private string _communityCode;
        private int _dataStatus;
        private string _dataUpdateTime;

        
        [DataMember]
        public string DataSourceID { get => _dataSourceID; set => _dataSourceID = value; }
        [DataMember]
        public int IDType
        {
            get { return _iDType; }
            set {  _iDType = value; }
        }

        [DataMember]
        public string IDNumber 
        {
            get { return _idNumber; } 
            // Example: with CommunityCode "C1" and IDNumber "X", DataSourceID becomes
            // ObverelUtil.Hash("C1_X"); a null ID number formats as empty, giving "C1_". Changing
            // CommunityCode afterwards does not refresh DataSourceID.
            set 
            { 
                _idNumber = value;
                DataSourceID = ObverelUtil.Hash(string.Format("{0}_{1}",CommunityCode, _idNumber));
            } 
        }

        [DataMember]
        public string Name { get => _name; set => _name = value; }
        [DataMember]
        public int GenderCode { get => _genderCode; set => _genderCode = value; }
        [DataMember]
        public ObverelImageEventInfo PhotoData { get => _photoData; set => _photoData = value; }

        [DataMember]
        public int SpecialPersonClass
        {
            get => _specialPersonClass;
            set { _specialPersonClass = value; }
        }
        [DataMember]
        public int HouseholdType
        {
            get => _householdType;
            set { _householdType = value; }
        }
        [DataMember]
        public int RegistrationType { get => _registrationType; set => _registrationType = value; }
        [DataMember]
        public int PopulationType { get => _populationType; set => _populationType = value; }
        [DataMember]
        public string LXDH { get => _lXDH; set => _lXDH = value; }
        [DataMember]
        public string Address { get => _address; set => _address = value; }
        [DataMember(Name = "Community_Code")]
        public string CommunityCode { get => _communityCode; set => _communityCode = value; }
        [DataMember]
        public int DataStatus { get => _dataStatus; set => _dataStatus = value; }
        [DataMember]
        public string DataUpdateTime { get => _dataUpdateTime; set => _dataUpdateTime = value; }

        public ObverelPersonInfo()
        {
            SpecialPersonClass = 99;
            HouseholdType = 90;
            // Set here, before any IDNumber assignment, so the hash in the IDNumber setter sees
            // the configured community code.
            CommunityCode = ObverelConfig.CommunityCode;
            DataStatus = 0;//上传
            DataUpdateTime = DateUtil.ToLongText(DateTime.Now);           
        }

        /// <summary>
        /// 将本地用户对象转换成中心对象。
        /// </summary>
        /// <param name="uploadData"></param>
        /// <returns></returns>
        public static ObverelPersonInfo From(tordenia.os.Pub.User.UserModel uploadData)
        {
            if (uploadData == null)
            {
                return null;
            }

            // A missing photo triggers one lookup by UserNo, and a photo that is found is written
            // back onto the caller's uploadData.
            if (uploadData.Photo == null || uploadData.Photo.Length == 0)
            {
                //图片为空则查询一次照片信息
                var us = ObjectFactory.GetService<tordenia.os.Pub.User.UserService>();
                var photoInfo = us.GetPhotoInfo(uploadData.UserNo);
                if (photoInfo != null)
                {
                    uploadData.Photo = photoInfo.Photo;
                }
            }

            // If the lookup also finds nothing, conversion fails with an exception instead of
            // returning a person without a photo.
            if (uploadData.Photo == null || uploadData.Photo.Length == 0)
            {
                throw new Exception("照片为空");
            }

            var model = new ObverelPersonInfo();
            model.IDType = ObverelUtil.ConvertCredentialTypeToObverel(uploadData.IdentityTypeID);
            model.IDNumber = uploadData.IdentityNo;
            model.Name = uploadData.FstName;
            model.GenderCode = uploadData.Gender;
            // Passes model.DataSourceID, which holds the hashed value only because IDNumber was
            // assigned first.
            model.PhotoData = new ObverelImageEventInfo(2, null, Convert.ToBase64String(uploadData.Photo), "jpg", uploadData.CreateDate, model.DataSourceID);
            model.RegistrationType = ObverelUtil.ConvertRegistrationTypeToObverel(uploadData);
            model.PopulationType = ObverelUtil.ConvertPopulationTypeToObverel(uploadData);
            model.LXDH = uploadData.Mobile;
            model.Address = uploadData.HomeAddr;

            return model;
        }

    }
}
