/*
 * Layout model mapping between indexes and positions for a bordered sequence.
 */
using UnityEngine;

public interface ISequenceBordersModel
{
    BordersRect GetBorders(int count);
    Vector2 GetPositionByIndex(float index);
    int GetIndexByPosition(Vector2 position);
    Vector2 GetTweakingPosition(Vector2 position);
}
