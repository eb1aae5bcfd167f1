using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类基类：有一些实体重写了Clone方法, 返回的值没有值，
    /// 原因：IEntity.Clone() 调用 MemberwiseClone, 
    /// 该方法用生创建新对象的浅度拷贝，所以内嵌实体类未能拷贝
    /// </summary>
    public abstract class EntityBaseExt : ICloneable
    {
        public virtual object Clone()
        {
            // Shallow copy: reference fields such as lists, strings and byte arrays stay shared
            // with the original. An override must copy nested entities itself if the copy needs
            // its own.
            return this.MemberwiseClone();
        }
    }
}
