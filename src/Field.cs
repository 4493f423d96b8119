/// <summary>
/// Element type of ChallangeKickField's fields array; nothing reads its contents, so it holds none.
/// </summary>
public class Field
{
}
