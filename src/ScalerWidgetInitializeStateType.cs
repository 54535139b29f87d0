/// <summary>
/// Initial state of a scaler widget: active or inactive.
/// </summary>
public enum ScalerWidgetInitializeStateType
{
    ACTIVE, INACTIVE
}
