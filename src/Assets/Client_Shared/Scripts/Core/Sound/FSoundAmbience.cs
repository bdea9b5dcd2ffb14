/// <summary>
/// Sound is 0 and plays. DontPlay is 1.
/// </summary>
public enum FSoundType
{
    Sound,
    DontPlay
}
