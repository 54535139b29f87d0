/*
 * Calls the named method with no argument on each click; the Callback is built once in Awake.
 */
using UnityEngine;

public class SimpleCallbackButton : CallbackButton
{
    private void Awake()
    {
        Callback = new Assets.DravonexFramework.Scripts.Core.Callback(CallbackObject, CallbackMethod);
    }

    private void OnClick()
    {
        Callback.Invoke();
    }
}
