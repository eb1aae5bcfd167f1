/*
 * A serializable data-contract record for one company or car-park node, holding identity, manager,
 * type and audit fields. Each private field is reached only through a plain get/set property
 * marked [DataMember], so the serializer sees exactly these public properties. Children holds
 * nodes of the same type, which lets a whole hierarchy travel as one nested tree.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 公司/停车场模型
    /// </summary>
    [DataContract]
    public class OrganizationModel : ResultData
    {

        string id; int manageUserId; string pID; string name;
        int createOperId; string type;
        /// <summary>
        /// Unset dates keep DateTime.MinValue, and that value is still serialized because these
        /// members carry no EmitDefaultValue setting.
        /// </summary>
        DateTime createDate; int updateOperId;
        DateTime updateDate;
        /// <summary>
        /// Null until a caller assigns a list, because nothing in this class creates one, so code
        /// walking the tree must check for null before iterating.
        /// </summary>
        List<OrganizationModel> children;
        [DataMember]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string PID
        {
            get { return pID; }
            set { pID = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [DataMember]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        [DataMember]
        public int ManageUserID
        {
            get { return manageUserId; }
            set { manageUserId = value; }
        }

        [DataMember]
        public int CreateOperID
        {
            get { return createOperId; }
            set { createOperId = value; }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperId; }
            set { updateOperId = value; }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }
        [DataMember]
        public List<OrganizationModel> Children
        {
            get { return children; }
            set { children = value; }
        }
    }
}
