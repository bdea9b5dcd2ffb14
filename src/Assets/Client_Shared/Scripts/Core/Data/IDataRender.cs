/// <summary>
/// Implementers receive data typed as object and must cast it themselves.
/// </summary>
public interface IDataRender
{
    void OnSetData(object data);
}
