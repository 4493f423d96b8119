/// <summary>
/// Entry type of Level.Enemies; nothing reads its contents, so it holds none.
/// </summary>
public class LevelZone
{
}
