/// <summary>
/// Background style choices for a composite label.
/// </summary>
public enum LabelCompositeBackgroundStyleType
{
    GOLD,
    MITHRIL,
    START_BATTLE,
    STANDART,
}
