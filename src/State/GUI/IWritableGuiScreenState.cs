/// <summary>
/// Empty base marker for writable GUI screen states, which other screen markers extend.
/// </summary>
public interface IWritableGuiScreenState
{
}
