// DAL interface, its members taken from the data-access class Acss_FaceEnroll that implements it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ALROREN.AM.Interface
{
    /// <summary>
    /// Face records are keyed by a string UUID, GetModelByCardId looks one up by a card id instead,
    /// and the list methods return List&lt;T&gt; rather than IList&lt;T&gt;.
    /// </summary>
    public interface IAcss_FaceEnroll
    {
        bool Exists(string UUID);
        ALROREN.AM.Entity.Acss_FaceEnroll GetModelByCardId(string cardId);
        bool Add(ALROREN.AM.Entity.Acss_FaceEnroll model);
        /// <summary>
        /// BatchAdd takes typed models, while BulkCopyFace takes an untyped DataTable, so a caller
        /// of the latter must build the columns the implementation reads.
        /// </summary>
        bool BatchAdd(List<ALROREN.AM.Entity.Acss_FaceEnroll> list);
        bool BulkCopyFace(DataTable dt);
        bool Update(ALROREN.AM.Entity.Acss_FaceEnroll model);
        bool Delete(string UUID);
        ALROREN.AM.Entity.Acss_FaceEnroll GetModel(string UUID);
        List<ALROREN.AM.Entity.Acss_FaceEnroll> GetListByPage(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        List<ALROREN.AM.Entity.Acss_FaceEnrollVCDto> GetListByControllerNos(List<string> controllerNos);
        List<ALROREN.AM.Entity.Acss_FaceEnroll> GetAllGrantList();
        /// <summary>
        /// Returns only UUID strings, not whole models; GetListByControllerNos instead returns
        /// Acss_FaceEnrollVCDto objects for the controller numbers given.
        /// </summary>
        List<string> GetAllFaceUUIDList();
    }
}
