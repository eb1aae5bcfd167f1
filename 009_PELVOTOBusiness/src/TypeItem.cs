namespace PELVOTO.Business
{
    /// <summary>
    /// A key-value pair read as a type's id (TypeID) and its name (TypeName).
    /// </summary>
    public class TypeItem<K, V> : KeyValue<K, V>
    {
        public TypeItem(K typeId, V typeName) : base(typeId, typeName) { }

        public K TypeID { get { return Key; } }

        public V TypeName { get { return Value; } }
    }
}
