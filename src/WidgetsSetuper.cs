/*
 * Static helpers that set a property on an NGUI widget or ArgoSprite only when the target is
 * non-null, so data-binding code can skip checks for optional fields. EntityWidget derives from
 * it. It also includes clamping for progress values, string truncation and starting or stopping a
 * cyclic scale animation.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;

public class WidgetsSetuper : MonoBehaviour
{
    public static void SetTexture(UITexture target, Texture2D texture2D)
    {
        if (null != target)
        {
            target.mainTexture = texture2D;
        }
    }

    public static void SetSprite(UISprite target, string spriteName)
    {
        if (null != target)
        {
            target.spriteName = spriteName;
        }
    }

    public static void SetSprite(ArgoSprite target, string spriteName)
    {
        if (null != target)
        {
            target.SpriteName = spriteName;
        }
    }

    public static void SetAlpha(UISprite target, float value)
    {
        if (null != target)
        {
            // Keeps the existing RGB and replaces only alpha.
            target.color = new Color(target.color.r, target.color.g, target.color.b, value);
        }
    }

    public static void SetAlpha(ArgoSprite target, float value)
    {
        if (null != target)
        {
            target.Color = new Color(target.Color.r, target.Color.g, target.Color.b, value);
        }
    }

    public static void SetText(UILabel target, string text)
    {
        if (null != target)
        {
            target.text = text;
        }
    }

    public static void SetTextCaps(UILabel target)
    {
        if (null != target)
        {
            // Uses ToUpper with the current culture, which can change non-ASCII letters
            // differently by locale.
            target.text = target.text.ToUpper();
        }
    }

    public static void SetActive(MonoBehaviour target, bool active)
    {
        // Checks both the component and its gameObject before toggling.
        if ((null != target) && (null != target.gameObject))
        {
            target.gameObject.SetActive(active);
        }
    }

    public static void SetActive(GameObject target, bool active)
    {
        if (null != target)
        {
            target.SetActive(active);
        }
    }

    public static void SetColor(UIWidget target, Color color)
    {
        if (null != target)
        {
            target.color = color;
        }
    }

    public static void SetColor(ArgoSprite target, Color color)
    {
        if (null != target)
        {
            target.Color = color;
        }
    }

    /// <summary>
    /// Unlike its siblings, this overload is an instance method, so calling it needs a
    /// WidgetsSetuper instance or a subclass such as EntityWidget.
    /// </summary>
    public void SetFillAmount(UISprite target, float value)
    {
        if (null != target)
        {
            target.fillAmount = value;
        }
    }

    public static void SetFillAmount(ArgoSprite target, float value)
    {
        if (null != target)
        {
            target.FillAmount = value;
        }
    }

    public static void SetUISliderValue(UISlider slider, float value)
    {
        if (null != slider)
        {
            slider.value = value;
        }
    }

    public static void SetProgressBarValue(LinearProgressBar progressBar, float value)
    {
        if (null != progressBar)
        {
            // Values are clamped to 0–1 first; for example, 1.3 becomes 1 and −0.2 becomes 0.
            progressBar.SetValue(converPrograssBarValue(value));
        }
    }

    public static string TrimStringEnd(string typeName, int maxLength)
    {
        // Example: "Hello world" with max 5 gives "Hello...", so the result can be up to three
        // characters longer than maxLength. A null string throws.
        if (typeName.Length > maxLength)
        {
            typeName = typeName.Substring(0, maxLength) + "...";
        }
        return typeName;
    }

    public static void SetSimpleScaleCyclicalAnimationWidgetAnimation(GameObject obj, bool state)
    {
        if (null != obj)
        {
            SimpleScaleCyclicalAnimationWidget s = obj.GetComponent<SimpleScaleCyclicalAnimationWidget>();
            if (null != s)
            {
                // Starts only when the animation is complete and stops only while it is running,
                // so repeated calls do not restart a running cycle.
                if (state)
                {
                    if (s.IsComplete())
                    {
                        s.StartAnimation();
                    }
                }
                else
                {
                    if (s.IsComplete() == false)
                    {
                        s.StopAnimation();
                    }
                }
            }
        }
    }

    public static void Align(List<AlignController> alignControllers)
    {
        // A null list is skipped, but a null entry inside it throws.
        if (alignControllers != null)
        {
            foreach (AlignController i in alignControllers)
            {
                i.Align();
            }
        }
    }

    /// <summary>
    /// Clamps to the range 0 to 1 for SetProgressBarValue.
    /// </summary>
    private static float converPrograssBarValue(float value)
    {
        if (value < 0)
        {
            return 0;
        }
        if (value > 1)
        {
            return 1f;
        }
        return value;
    }
}
