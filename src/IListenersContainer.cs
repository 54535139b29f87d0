/// <summary>
/// Container to which any object can be added as a listener, or from which it can be removed.
/// </summary>
public interface IListenersContainer
{
    void AddListener(object listener);

    void RemoveListener(object listener);
}
