using UnityEngine;

/// <summary>
/// Root of a popup made by PopupManager from its Resources prefab: the PopupPanel everything is
/// drawn in, with a Fade panel behind the Content panel. The declaration's WidthScale and
/// HeightScale size the Frame widget as shares of the layout.
/// </summary>
public class Popup : MonoBehaviour
{
    public UIPanel PopupPanel;
    public UIPanel Fade;
    public UIPanel Content;
    public UIWidget Frame;

    private PopupDeclaration declaration;

    public void Init(PopupDeclaration popupDeclaration)
    {
        declaration = popupDeclaration;
    }

    public void Show()
    {
        PopupPanel.gameObject.SetActive(true);
    }

    public void Hide()
    {
        PopupPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// An unset scale, or no Frame, leaves that side as it is.
    /// </summary>
    public void RefreshAnchors()
    {
        if (Frame == null || declaration == null)
        {
            return;
        }

        if (declaration.WidthScale.HasValue)
        {
            Frame.width = (int)(App.LayoutW * declaration.WidthScale.Value);
        }

        if (declaration.HeightScale.HasValue)
        {
            Frame.height = (int)(App.LayoutH * declaration.HeightScale.Value);
        }
    }

    public Coroutine ShowWithAnimation()
    {
        return PopupAnimationUtil.ProcessStandartShowAnimation(PopupPanel.gameObject, Fade, Content);
    }

    public Coroutine HideWithAnimation()
    {
        return PopupAnimationUtil.ProcessStandartHideAnimation(PopupPanel.gameObject, Fade, Content);
    }
}
