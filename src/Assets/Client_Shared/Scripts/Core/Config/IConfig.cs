/// <summary>
/// Config contract: Load takes text content, Export returns a string, and ReBuildDic and Clear take
/// nothing.
/// </summary>
public interface IConfig
{
    void Load(string content);

    string Export();

    void ReBuildDic();

    void Clear();
}
