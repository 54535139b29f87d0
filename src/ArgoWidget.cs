/*
 * Gives UI widgets a set of null-guarded setters for sprites, atlases, labels, colours, alpha,
 * fill amounts, sliders and progress bars, so a subclass can write optional references without
 * checking each one first. Subclasses override UpdateData to copy a context object into these
 * elements, and the base version does nothing. Other helpers shorten strings, filter null entries
 * out of lists, and start or stop a scale animation component on a game object.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;

public abstract class ArgoWidget : MonoBehaviour
{
    public virtual void UpdateData(object context)
    {
    }

    protected void setSprite(UISprite target, string spriteName)
    {
        if (null == target)
        {
            return;
        }

        target.spriteName = spriteName;
    }

    protected void setAtlas(ArgoSprite target, string atlasName)
    {
        if (null == target)
        {
            return;
        }

        target.Atlas = atlasName;
    }

    protected void setSprite(ArgoSprite target, string spriteName)
    {
        if (null == target)
        {
            return;
        }

        target.SpriteName = spriteName;
    }

    protected void setAlpha(UISprite target, float value)
    {
        if (null == target)
        {
            return;
        }

        // Only alpha is replaced; the RGB channels are read back from the current colour, so the
        // tint is kept.
        target.color = new Color(target.color.r, target.color.g, target.color.b, value);
    }

    protected void setAlpha(ArgoSprite target, float value)
    {
        if (null == target)
        {
            return;
        }

        target.Color = new Color(target.Color.r, target.Color.g, target.Color.b, value);
    }

    protected void setText(UILabel target, string text)
    {
        if (null == target)
        {
            return;
        }

        target.text = text;
    }

    /// <summary>
    /// Does nothing if either the component or its game object is missing; otherwise it toggles the
    /// whole game object, not just the component.
    /// </summary>
    protected void setActive(MonoBehaviour target, Boolean active)
    {
        if (null == target || null == target.gameObject)
        {
            return;
        }

       target.gameObject.SetActive(active);
    }

    protected void setActive(GameObject target, Boolean active)
    {
        if (null == target)
        {
            return;
        }

        target.SetActive(active);
    }

    protected void setColor(UIWidget target, Color color)
    {
        if (null == target)
        {
            return;
        }

        target.color = color;
    }

    protected void setColor(ArgoSprite target, Color color)
    {
        if (null == target)
        {
            return;
        }

        target.Color = color;
    }

    protected void setFillAmount(UISprite target, float value)
    {
        if (target == null)
        {
            return;
        }

        target.fillAmount = value;
    }

    protected void setFillAmount(ArgoSprite target, float value)
    {
        if (null == target)
        {
            return;
        }

        target.FillAmount = value;
    }

    protected void setUISliderValue(UISlider slider, float value)
    {
        if (null == slider)
        {
            return;
        }

    	slider.value = value;
    }

    protected void setProgressBarValue(IProgressBar progressBar, float value)
    {
        if (progressBar == null)
        {
            return;
        }

        // The value is clamped to 0..1 before it reaches the bar, so 1.4 becomes 1 and -0.2
        // becomes 0.
        progressBar.SetValue(converPrograssBarValue(value));
    }

    /// <summary>
    /// Cuts to maxLength characters and appends "...", so the result can be up to three characters
    /// longer than maxLength; with maxLength 5, "Warehouse" becomes "Wareh...", and strings of
    /// length 5 or less come back unchanged.
    /// </summary>
    protected string trimStringEnd(string typeName, int maxLength)
    {
        if(typeName.Length > maxLength) 
        {
            typeName = typeName.Substring(0, maxLength) + "...";
        }

        return typeName; 
    }

    /// <summary>
    /// Leaves the object alone if it has no SimpleScaleCyclicalAnimationWidget component.
    /// </summary>
    protected void setSimpleScaleCyclicalAnimationWidgetAnimation(GameObject obj, bool state)
    {
        if (null == obj)
        {
            return;
        }

        SimpleScaleCyclicalAnimationWidget animWidget = obj.GetComponent<SimpleScaleCyclicalAnimationWidget>();

        if (null == animWidget)
        {
            return;
        }

        // Starts only when IsComplete() reports true and stops only when it reports false, so
        // repeating a call with the same state does not restart or re-stop the animation.
        if(state == true)
        {
            if(true == animWidget.IsComplete())
            {
                animWidget.StartAnimation(true);
            }
        }
        else
        {
            if(false == animWidget.IsComplete())
            {
                animWidget.StopAnimation(true);
            }
        }
    }

    /// <summary>
    /// Always returns a new list, which is empty for a null input; the input list is never modified
    /// and the order of non-null items is kept.
    /// </summary>
    protected List<T> removeNullItems<T>(List<T> list)
    {
        var ret = new List<T>();

        if (list != null)
        {
            foreach (T item in list)
            {
                if (item != null)
                {
                    ret.Add(item);
                }
            }
        }

        return ret;
    }

    private float converPrograssBarValue(float value)
    {
        if (value < 0.0f)
        {
            return 0.0f;
        }

        if (value > 1.0f)
        {
            return 1.0f;
        }

        return value;
    }
}
