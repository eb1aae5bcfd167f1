namespace PELVOTO.Business
{
    ///<summary>
    ///键值对
    ///</summary>
    public class KeyValue<K, V>
    {
        ///<summary>
        ///键
        ///</summary>
        public K Key { get; set; }

        ///<summary>
        ///值
        ///</summary>
        public V Value { get; set; }

        /// <summary>
        /// Parameterless constructor leaves Key and Value at their type defaults, so callers or
        /// serializers can assign them later.
        /// </summary>
        public KeyValue() { }

        ///<summary>
        ///构造函数
        ///</summary>
        ///<param name="key"></param>
        ///<param name="value"></param>
        public KeyValue(K key, V value)
        {
            this.Key = key;
            this.Value = value;
        }
    }
}
