/// <summary>
/// Controller that updates its data from an event type string and a context.
/// </summary>
public interface ISubsceneObjectController
{
    void UpdateData(string eventType, object context);
}
