/*
 * Response envelope for a device query: paging counters, a DeviceData payload, and success, code
 * and error-message fields. Code is a string, so the documented 200 and -1 values are compared as
 * text; Success is a separate bool and nothing here keeps the two consistent.
 */
namespace tordenia.os.Custom.SelvaVex
{
    public class DeviceResp
    {
        private string m_RequestId;
        private int m_PageSize;
        private int m_PageCount;
        private int m_Total;
        private int m_Page;
        private DeviceData m_Data;
        private string m_Code;
        private bool m_Success;
        private string m_ErrorMessage;

        public string RequestId
        {
            get { return m_RequestId; }
            set { m_RequestId = value; }
        }

        public int PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        public int PageCount
        {
            get { return m_PageCount; }
            set { m_PageCount = value; }
        }

        /// <summary>
        /// Total, Page, PageSize and PageCount are independent ints; no relation between them is
        /// computed here.
        /// </summary>
        public int Total
        {
            get { return m_Total; }
            set { m_Total = value; }
        }

        public int Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        /// <summary>
        /// Null until set; check Success or Code before reading it.
        /// </summary>
        public DeviceData Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        /// <summary>
        /// //-- 200 成功  -1 系统异常
        /// </summary>
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>
        /// 接口是否成功
        /// </summary>
        public bool Success
        {
            get { return m_Success; }
            set { m_Success = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }
    }
}
