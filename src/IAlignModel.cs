/*
 * Sizeable alignment model that returns positions either for given widgets or with no argument.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IAlignModel : ISizeable
{
    List<Vector3> GetAlignPositions(List<GameObject> alignWidges);
    List<Vector3> GetAlignPositions();
}
