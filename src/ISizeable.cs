/// <summary>
/// Reports integer width and height.
/// </summary>
public interface ISizeable
{
    int GetWidth();
    int GetHeigth();
}
