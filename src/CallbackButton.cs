/*
 * Base for buttons that call a named method on a target object; subclasses build the Callback
 * field from these two inspector fields.
 */
using Assets.DravonexFramework.Scripts.Core;
using UnityEngine;

public abstract class CallbackButton : MonoBehaviour
{
    public GameObject CallbackObject;
    public string CallbackMethod;

    protected Callback Callback;
}
