/// <summary>
/// Something that can go into an ObjectPool.
/// </summary>
public interface IPoolItem
{
    void Reset();
}
