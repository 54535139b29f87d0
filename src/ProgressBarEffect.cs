/// <summary>
/// How a progress bar shows progress: by width or by fill.
/// </summary>
public enum ProgressBarEffect
{
    Width,
    Fill
}
