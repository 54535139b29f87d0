using UnityEngine;

/// <summary>
/// Progress bar drawn by one foreground sprite: the value sets either its width, as a share of
/// the width it had at Awake, or its fill amount.
/// </summary>
public class LinearProgressBar : MonoBehaviour, IProgressBar
{
    public UISprite Foreground;

    public ProgressBarEffect Effect = ProgressBarEffect.Width;

    private int fullWidth;

    private void Awake()
    {
        fullWidth = Foreground.width;
    }

    /// <summary>
    /// value runs from 0 (empty) to 1 (full).
    /// </summary>
    public void SetValue(float value)
    {
        if (Effect == ProgressBarEffect.Fill)
        {
            Foreground.fillAmount = value;
        }
        else
        {
            Foreground.width = (int)(fullWidth * value);
        }
    }
}
