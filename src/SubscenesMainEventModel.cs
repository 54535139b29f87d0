/// <summary>
/// Holds the event-type string that LoadSubscenes sends to subscene controllers.
/// </summary>
public class SubscenesMainEventModel
{
    public const string LOAD = "LoadSubsceneMainEvent";
}
