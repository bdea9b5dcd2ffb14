/// <summary>
/// Implementers reset their own data through the parameterless ResetData.
/// </summary>
public interface IResetData
{
    void ResetData ();
}
