/// <summary>
/// Reports integer height and width.
/// </summary>
interface IMeasurable
{
    int GetHeight();
    int GetWidth();
}
