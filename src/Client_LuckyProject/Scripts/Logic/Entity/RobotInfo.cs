/// <summary>
/// Pairs a level string with a robot count.
/// </summary>
public class RobotInfo
{
    public string lvl;
    public int num;
}
