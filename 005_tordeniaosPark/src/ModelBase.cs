/*
 * Abstract base giving every data model a shallow Clone, so reference members stay shared with the
 * copy.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park
{
    [DataContract]
    public abstract class ModelBase : ICloneable, IDataModel
    {

        #region Implementation of ICloneable

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
