/// <summary>
/// Progress bar that accepts a float value.
/// </summary>
public interface IProgressBar
{
    void SetValue(float value);
}
