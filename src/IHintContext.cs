/// <summary>
/// Hint context that can tell whether another hint context equals it.
/// </summary>
public interface IHintContext
{
    bool IsEqualsContext(IHintContext obj);
}
