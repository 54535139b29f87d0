/// <summary>
/// Exposes a collection key that callers can both read and replace.
/// </summary>
public interface IChangeableCollectionKeyProvider<TKey>
{
    TKey CollectionKey { get; set; }
}
