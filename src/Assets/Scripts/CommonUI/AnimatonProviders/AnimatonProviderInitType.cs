/*
 * When an animation provider initializes: custom, Awake, Start or first invoke; Custom is the
 * default.
 */
namespace Assets.Scripts.CommonUI.AnimatonProviders
{
    public enum AnimatonProviderInitType
    {
        Custom = 0,
        Awake = 1,
        Start = 2,
        FirstInvoke = 3
    }
}
