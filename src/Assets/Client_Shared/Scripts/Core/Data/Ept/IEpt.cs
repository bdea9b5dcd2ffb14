/// <summary>
/// A single method returning a long from the implementer.
/// </summary>
public interface IEpt
{
    long GetLong();
}
