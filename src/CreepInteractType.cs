/// <summary>
/// Creep interaction result, Pass or Hit, with zero kept for Undefined.
/// </summary>
public enum CreepInteractType
{    
    Undefined = 0,

    Pass = 1,
    Hit = 2
}
