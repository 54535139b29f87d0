/// <summary>
/// Selection modes for an audio layout item: Random and RandomWithoutRepeat.
/// </summary>
public enum AudioLayoutItemMode
{
    Random,
    RandomWithoutRepeat
}
