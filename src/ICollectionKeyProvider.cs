/// <summary>
/// Read-only collection key; the get-only form of IChangeableCollectionKeyProvider.
/// </summary>
public interface ICollectionKeyProvider<TKey>
{
    TKey CollectionKey { get; }
}
