/// <summary>
/// Nine anchor points for a hit link: four corners, four edge centres, and Center.
/// </summary>
public enum HitLinkAnchor
{
    RightTop, CenterTop, LeftTop,
    RightBottom, CenterBottom, LeftBottom,
    LeftCenter, RightCenter, Center
}
