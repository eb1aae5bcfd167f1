/*
 * Request body pairing an interface code with a list of UserInOutModel records; the lowercase
 * property names mean a serializer that uses property names writes interfaceCode and data.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Talrato
{
    public class UserInOutReq
    {
        private string m_interfaceCode;
        private List<UserInOutModel> m_data;

        public string interfaceCode
        {
            get { return m_interfaceCode; }
            set { m_interfaceCode = value; }
        }

        public List<UserInOutModel> data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
