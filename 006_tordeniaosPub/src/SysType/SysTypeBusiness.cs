/*
 * Provides the dictionary service: dictionary categories, typed dictionary items, item lookups by
 * ID, name or external ID, and status and external-ID updates. Almost every method passes its
 * arguments unchanged to one SysTypeDao, which ObjectFactory creates the first time it is used.
 * The only method that adds logic, GetAbnormalTypeList, builds a condition for the "AbnormalType"
 * type in the configured language and runs it through GetSysTypeList.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
	#region "Service"
	public class SysTypeBusiness : SysTypeService
	{
		private SysTypeDao _sysTypeDao;
		private SysTypeDao SysTypeDao 
		{
			get 
			{
				// The DAO is created on first use and then kept, so every later call on this
				// instance uses the same object.
				if( _sysTypeDao == null ) 
				{
					_sysTypeDao = ObjectFactory.GetDao<SysTypeDao>();
				}
				return _sysTypeDao; 
			}
		}

		public DictCategoryModel GetDictCategory(string code)
		{
			return SysTypeDao.GetDictCategory(code);
		}

		public List<DictCategoryModel> GetDictCategoryList()
		{
			return SysTypeDao.GetDictCategoryList();
		}

		public List<DictCategoryModel> GetValidDictCategoryList()
		{
			return SysTypeDao.GetValidDictCategoryList();
		}

		/// <summary>
		/// Returns the version number reported by the DAO unchanged.
		/// </summary>
		public int GetVersion()
		{
			return SysTypeDao.GetVersion();
		}


		public SysTypeModel GetSysTypeByID(long seqNo)
		{
			return SysTypeDao.GetSysTypeByID(seqNo);
		}

		public SysTypeModel GetSysTypeByItemID(string sysType, int itemID)
		{
			return SysTypeDao.GetSysTypeByItemID(sysType,itemID);
		}

		public SysTypeModel GetSysTypeByOtherItemID(string sysType, string otherItemID)
		{
			return SysTypeDao.GetSysTypeByOtherItemID(sysType,otherItemID);
		}
        /// <summary>
        /// 根据种类获取数据
        /// </summary>
        /// <param name="langID">语言ID</param>
        /// <param name="sysType">字典类型</param>
        public List<SysTypeModel> GetSysTypeListByType(int langID, string sysType)
        {
			return SysTypeDao.GetSysTypeListByType(langID, sysType);
		}

        public List<SysTypeModel> GetValidSysTypeListByType(int langID, string sysType)
        {
            return SysTypeDao.GetValidSysTypeListByType(langID, sysType);
        }
		/// <summary>
		/// 获取数据字典数据
		/// 根据多种类获取，获取常用类型。
		/// </summary>
		public List<SysTypeModel> GetSysTypeList(SysTypeConditionModel condition)
		{
			return SysTypeDao.GetSysTypeList(condition);
		}
		/// <summary>
		/// 根据模糊名称查询
		/// </summary>
		public List<SysTypeModel> GetSysTypeListByLikeName(string type, string name)
		{
			return SysTypeDao.GetSysTypeListByLikeName(type, name);
		}
		public int UpdateSysTypeStatus(int itemId)
		{
			return SysTypeDao.UpdateSysTypeStatus(itemId);
		}

		/// <summary>
		/// The dictionary is passed to the DAO as it is, with no check for null or empty input.
		/// </summary>
		public bool UpdateOtherItemId(Dictionary<string, string> list)
		{
			return SysTypeDao.UpdateOtherItemId(list);
		}
		/// <summary>
		/// 加载异常类型列表
		/// </summary>
		public List<SysTypeModel> GetAbnormalTypeList()
		{
			// Only the language and the type are set, so every other field of the condition keeps
			// its default value. The language comes from Config.LangID and not from a parameter.
			SysTypeConditionModel condition = new SysTypeConditionModel();
			condition.LangID = Config.LangID;
			condition.SysType = "AbnormalType";
			return GetSysTypeList(condition);
		}

        /// <summary>
        /// The type, name and external ID are handed to the DAO unchanged.
        /// </summary>
        public bool UpInsertOtherItemID(string type ,string name,string otherID)
        {
            return SysTypeDao.UpInsertOtherItemID(type, name, otherID);
        }

        public SysTypeModel GetModelByName(string type , string name)
        {
            return SysTypeDao.GetModelByName(type, name);
        }

        public SysTypeModel GetModelByID(string type, string ID)
        {
            return SysTypeDao.GetModelByID(type, ID);
        }
        /// <summary>
        /// 获取常用字典数据，转换为Key,Value
        /// </summary>
        public Dictionary<string,string> GetDictByType(string type,int flag)
        {
            // The flag is passed through unchanged, so its meaning comes only from
            // SysTypeDao.GetDictByType.
            return SysTypeDao.GetDictByType(type, flag);
        }
	}
	#endregion
}
