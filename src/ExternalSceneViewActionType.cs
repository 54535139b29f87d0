/// <summary>
/// View actions on external scenes: show, hide, enable or disable, plus variants with except and
/// otherwise.
/// </summary>
public enum ExternalSceneViewActionType
{
    SHOW, HIDE, ENABLE, DISABLE, ENABLE_ALL_EXCEPT, DISABLE_ALL_EXCEPT, ENABLE_OTHERWISE_DISABLE, DISABLE_OTHERWISE_ENABLE, ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE, DISABLE_ALL_EXCEPT_OTHERWISE_ENABLE
}
