/*
 * Forwards every press and release to the named method, passing true on press and false on
 * release.
 */
using Assets.DravonexFramework.Scripts.Core;
using UnityEngine;

public class PressCallbackButton : CallbackButton
{
    private void Awake()
    {
        Callback = new Callback(CallbackObject, CallbackMethod);
    }

    private void OnPress(bool isPresed)
    {
        Callback.Invoke(isPresed);
    }
}
