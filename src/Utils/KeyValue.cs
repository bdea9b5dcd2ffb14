/// <summary>
/// 键值对(引用类型, 字段可直接读写, 可作为 out 参数)
/// </summary>
public class KeyValue<K, V>
{
    public K key;
    public V value;

    public KeyValue()
    {
    }

    public KeyValue(K key, V value)
    {
        this.key = key;
        this.value = value;
    }
}

/// <summary>
/// 键 + 两个值
/// </summary>
public class KeyValue<K, V, W>
{
    public K key;
    public V value;
    public W value2;

    public KeyValue()
    {
    }

    public KeyValue(K key, V value, W value2)
    {
        this.key = key;
        this.value = value;
        this.value2 = value2;
    }
}
