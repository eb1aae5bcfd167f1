/*
 * Business layer over DalrobexDao for person, class, leave and free-out records. It saves lists
 * one item at a time, deletes invalid entries or entries by id, and returns the DAO's filtered
 * lists unchanged. The DAO is resolved from ObjectFactory on first use and then cached for the
 * life of the instance.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Park.Dalrobex
{
    public class DalrobexBusiness : DalrobexService
    {
        DalrobexDao _dalrobexDao;
        /// <summary>
        /// Lazily creates the DAO. There is no locking, so two threads reading it first at the same
        /// moment may each resolve one.
        /// </summary>
        DalrobexDao DalrobexDao
        {
            get
            {
                if (_dalrobexDao == null)
                {
                    _dalrobexDao = ObjectFactory.GetDao<DalrobexDao>();
                }
                return _dalrobexDao;
            }
        }

        /// <summary>
        /// Each item goes to the DAO as a separate call, with no batching here. A null list throws
        /// NullReferenceException, and an empty list makes no calls.
        /// </summary>
        public void SavePersonInfos(List<PersonInfo> personInfos)
        {
            foreach (PersonInfo personInfo in personInfos)
            {
                this.DalrobexDao.SavePersonInfos(personInfo);
            }
        }
        /// <summary>
        /// Uses the same per-item save pattern as SavePersonInfos.
        /// </summary>
        public void SaveClassInfos(List<ClassInfo> classInfos)
        {
            foreach (ClassInfo classInfo in classInfos)
            {
                this.DalrobexDao.SaveClassInfos(classInfo);
            }
        }
        public void SaveLeaveInfos(List<LeaveInfo> leaveInfos)
        {
            foreach (LeaveInfo leaveInfo in leaveInfos)
            {
                this.DalrobexDao.SaveLeaveInfos(leaveInfo);
            }
        }
        public void SaveFreeOutInfos(List<FreeOutInfo> freeOutInfos)
        {
            foreach (FreeOutInfo freeOutInfo in freeOutInfos)
            {
                this.DalrobexDao.SaveFreeOutInfos(freeOutInfo);
            }
        }

        /// <summary>
        /// Takes no arguments; which class rows count as invalid is decided inside the DAO.
        /// </summary>
        public void DeleteInvalidClassInfos()
        {
            this.DalrobexDao.DeleteInvalidClassInfos();
        }
        public void DeleteInvalidLeaveInfos()
        {
            this.DalrobexDao.DeleteInvalidLeaveInfos();
        }
        /// <summary>
        /// Unlike the save methods, the whole id list is handed to the DAO in one call.
        /// </summary>
        public void DeleteLeaveInfos(List<int> idList)
        {
            this.DalrobexDao.DeleteLeaveInfos(idList);
        }
        public void DeleteInvalidFreeOutInfos()
        {
            this.DalrobexDao.DeleteInvalidFreeOutInfos();
        }
        public void DeleteFreeOutInfos(List<int> idList)
        {
            this.DalrobexDao.DeleteFreeOutInfos(idList);
        }

        public List<PersonInfo> GetPersonInfos()
        {
            return this.DalrobexDao.GetPersonInfos();
        }
        public List<PersonInfo> GetQuitPersonInfos()
        {
            return this.DalrobexDao.GetQuitPersonInfos();
        }
        public List<ClassInfo> GetClassInfos()
        {
            return this.DalrobexDao.GetClassInfos();
        }
        public List<LeaveInfo> GetLeaveInfos()
        {
            return this.DalrobexDao.GetLeaveInfos();
        }
        public List<FreeOutInfo> GetFreeOutInfos()
        {
            return this.DalrobexDao.GetFreeOutInfos();
        }
        /// <summary>
        /// The Face* getters, and the Valid* forms after them, are separate DAO queries from the
        /// plain getters. This class applies no filtering of its own.
        /// </summary>
        public List<PersonInfo> GetFacePersonInfos()
        {
            return this.DalrobexDao.GetFacePersonInfos();
        }
        public List<ClassInfo> GetFaceClassInfos()
        {
            return this.DalrobexDao.GetFaceClassInfos();
        }
        public List<ClassInfo> GetValidFaceClassInfos()
        {
            return this.DalrobexDao.GetValidFaceClassInfos();
        }
        public List<LeaveInfo> GetFaceLeaveInfos()
        {
            return this.DalrobexDao.GetFaceLeaveInfos();
        }
        public List<LeaveInfo> GetValidFaceLeaveInfos()
        {
            return this.DalrobexDao.GetValidFaceLeaveInfos();
        }
        public List<FreeOutInfo> GetFaceFreeOutInfos()
        {
            return this.DalrobexDao.GetFaceFreeOutInfos();
        }
        public List<FreeOutInfo> GetValidFaceFreeOutInfos()
        {
            return this.DalrobexDao.GetValidFaceFreeOutInfos();
        }
    }
}
