/// <summary>
/// A save file handler. Each serializer writes its own JSON file in the persistent data path.
/// </summary>
public interface ISerializer
{
    void Save();
    void Load();
}
