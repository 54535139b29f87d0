/*
 * Sizeable object whose width and height can also be set.
 */
using UnityEngine;

public interface IResizeable : ISizeable
{
    void SetWidth(int width);
    void SetHeigth(int heigth);
}
