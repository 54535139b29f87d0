/*
 * Defines named visual states for a widget, each listing how a set of ArgoSprites should look:
 * sprite name, optional size, local position and active flag. WidgetStateSwitcher.SetState looks
 * up the first state with a matching name and applies every sprite entry in list order, and an
 * unknown name changes nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class SpriteState
{
    public ArgoSprite Sprite;
    public string SpriteName;
    public bool Active = true;
    public int Width;
    public int Heigh;
    public int X;
    public int Y;

    public void SetState()
    {
        // A missing sprite is logged and skipped, so the rest of the state is still applied.
        if (Sprite == null)
        {
			DravonexFramework.DebugController.LogError("SpriteState ArgoSprite with name " + SpriteName + " is NULL");
            return;
        }
        Sprite.SpriteName = SpriteName;
        // A Width or Heigh of 0 keeps the sprite's current size on that axis.
        Sprite.Width = Width == 0 ? Sprite.Width : Width;
        Sprite.Height = Heigh == 0 ? Sprite.Height : Heigh;
        // The position always comes from X and Y with z set to 0, so any z offset of the sprite is
        // reset.
        Sprite.transform.localPosition = new Vector3(X, Y);
        Sprite.gameObject.SetActive(Active);
    }
}

[Serializable]
public class WidgetState
{
    public string StateName;
    public List<SpriteState> SpritesStates;

    public void SetState()
    {
        foreach (var spriteState in SpritesStates)
        {
            spriteState.SetState();
        }
    }
}

public class WidgetStateSwitcher : MonoBehaviour
{
    public List<WidgetState> States;

    public void SetState(string stateName)
    {
        var state = GetState(stateName);
        if (state != null)
        {
            state.SetState();
        }
    }

    private WidgetState GetState(string stateName)
    {
        // Returns the first state whose name matches exactly, so a later duplicate name is never
        // reached.
        foreach (var state in States)
        {
            if (stateName == state.StateName)
            {
                return state;
            }
        }

        return null;
    }

}
