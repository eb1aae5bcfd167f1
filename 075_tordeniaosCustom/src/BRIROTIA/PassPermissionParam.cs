/*
 * Describes one person's pass permissions as a request payload. It holds person identity fields, a
 * list of recognition entries, a list of vehicle strings, a list of permission grants and an
 * untyped extension object. Each property is a plain get/set pair over a private field with no
 * checks. There is no constructor, so recognition, vehicles, permissionGrant and extension start
 * null and keepInfo starts false; callers must create the lists before adding to them. The person,
 * each Recognition and each Permissiongrant carry their own actionType string, and nothing here
 * keeps them consistent.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.BRIROTIA
{
    public class PassPermissionParam
    {
        /// <summary>
        /// This top-level actionType is independent of the actionType fields inside Recognition and
        /// Permissiongrant entries; setting one does not change the others.
        /// </summary>
        private string _actionType;
        private string _personType;
        private string _personId;
        private string _personName;
        /// <summary>
        /// personName and personNameEn are separate fields; neither is filled from the other.
        /// </summary>
        private string _personNameEn;
        /// <summary>
        /// gender, idNumber and phone are free text; no format, length or value set is checked.
        /// </summary>
        private string _gender;
        private string _idNumber;
        private string _phone;
        /// <summary>
        /// This list is null until assigned, unlike the lists that the ParkingSpaceParam and
        /// VehicleInfoParam constructors create. Calling recognition.Add on a fresh instance throws
        /// NullReferenceException.
        /// </summary>
        private List<Recognition> _recognition;
        /// <summary>
        /// A bool defaults to false, so leaving keepInfo unset has the same effect as setting it to
        /// false.
        /// </summary>
        private bool _keepInfo;
        /// <summary>
        /// vehicles holds bare strings, not a structured type; entries are neither checked nor
        /// deduplicated.
        /// </summary>
        private List<string> _vehicles;
        private List<Permissiongrant> _permissionGrant;
        /// <summary>
        /// Typed as Object so any value can be attached; its shape is decided by whoever sets and
        /// reads it.
        /// </summary>
        private Object _extension;

        public string actionType
        {
            get
            {
                return this._actionType;
            }

            set
            {
                this._actionType = value;
            }
        }

        public string personType
        {
            get
            {
                return this._personType;
            }

            set
            {
                this._personType = value;
            }
        }

        public string personId
        {
            get
            {
                return this._personId;
            }

            set
            {
                this._personId = value;
            }
        }

        public string personName
        {
            get
            {
                return this._personName;
            }

            set
            {
                this._personName = value;
            }
        }

        public string personNameEn
        {
            get
            {
                return this._personNameEn;
            }

            set
            {
                this._personNameEn = value;
            }
        }

        public string gender
        {
            get
            {
                return this._gender;
            }

            set
            {
                this._gender = value;
            }
        }

        public string idNumber
        {
            get
            {
                return this._idNumber;
            }

            set
            {
                this._idNumber = value;
            }
        }

        public string phone
        {
            get
            {
                return this._phone;
            }

            set
            {
                this._phone = value;
            }
        }

        public List<Recognition> recognition
        {
            get
            {
                return this._recognition;
            }

            set
            {
                this._recognition = value;
            }
        }

        public bool keepInfo
        {
            get
            {
                return this._keepInfo;
            }

            set
            {
                this._keepInfo = value;
            }
        }

        public List<string> vehicles
        {
            get
            {
                return this._vehicles;
            }

            set
            {
                this._vehicles = value;
            }
        }

        public List<Permissiongrant> permissionGrant
        {
            get
            {
                return this._permissionGrant;
            }

            set
            {
                this._permissionGrant = value;
            }
        }

        public Object extension
        {
            get
            {
                return this._extension;
            }

            set
            {
                this._extension = value;
            }
        }

        /// <summary>
        /// From outside this class, the nested types are named PassPermissionParam.Recognition and
        /// PassPermissionParam.Permissiongrant.
        /// </summary>
        public class Recognition
        {
            private string _actionType;
            private string _identityType;
            private string _photoUrl;
            /// <summary>
            /// photoUrl and photoData are separate fields; nothing requires one, both or neither to
            /// be set.
            /// </summary>
            private string _photoData;
            /// <summary>
            /// proofValue is stored as given, and no link to identityType is checked here.
            /// </summary>
            private string _proofValue;

            public string actionType
            {
                get
                {
                    return this._actionType;
                }

                set
                {
                    this._actionType = value;
                }
            }

            public string identityType
            {
                get
                {
                    return this._identityType;
                }

                set
                {
                    this._identityType = value;
                }
            }

            public string photoUrl
            {
                get
                {
                    return this._photoUrl;
                }

                set
                {
                    this._photoUrl = value;
                }
            }

            public string photoData
            {
                get
                {
                    return this._photoData;
                }

                set
                {
                    this._photoData = value;
                }
            }

            public string proofValue
            {
                get
                {
                    return this._proofValue;
                }

                set
                {
                    this._proofValue = value;
                }
            }
        }

        public class Permissiongrant
        {
            private string _actionType;
            private string _grantCode;
            /// <summary>
            /// subjectType and subjectId are stored as a pair but are not checked against each
            /// other.
            /// </summary>
            private string _subjectType;
            private string _subjectId;
            /// <summary>
            /// fromTime and toTime are strings; this class does no parsing and no check that
            /// fromTime comes before toTime.
            /// </summary>
            private string _fromTime;
            private string _toTime;
            /// <summary>
            /// periodSchema is kept as opaque text alongside the time range, with no validation.
            /// </summary>
            private string _periodSchema;

            public string actionType
            {
                get
                {
                    return this._actionType;
                }

                set
                {
                    this._actionType = value;
                }
            }

            public string grantCode
            {
                get
                {
                    return this._grantCode;
                }

                set
                {
                    this._grantCode = value;
                }
            }

            public string subjectType
            {
                get
                {
                    return this._subjectType;
                }

                set
                {
                    this._subjectType = value;
                }
            }

            public string subjectId
            {
                get
                {
                    return this._subjectId;
                }

                set
                {
                    this._subjectId = value;
                }
            }

            public string fromTime
            {
                get
                {
                    return this._fromTime;
                }

                set
                {
                    this._fromTime = value;
                }
            }

            public string toTime
            {
                get
                {
                    return this._toTime;
                }

                set
                {
                    this._toTime = value;
                }
            }

            public string periodSchema
            {
                get
                {
                    return this._periodSchema;
                }

                set
                {
                    this._periodSchema = value;
                }
            }
        }

    }
}
