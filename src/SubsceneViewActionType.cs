/// <summary>
/// Subscene view actions: show, fade, enable or disable, with all-except and otherwise variants.
/// </summary>
public enum SubsceneViewActionType
{
      SHOW,
      FADE,
      ENABLE,
      DISABLE,
      ENABLE_ALL_EXCEPT,
      DISABLE_ALL_EXCEPT,
      ENABLE_OTHERWISE_DISABLE,
      DISABLE_OTHERWISE_ENABLE,
      ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE,
      DISABLE_ALL_EXCEPT_OTHERWISE_ENABLE
}
