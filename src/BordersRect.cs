/// <summary>
/// The borders a sequence layout (ISequenceBordersModel) keeps its items in for a given count.
/// </summary>
public class BordersRect
{
}
