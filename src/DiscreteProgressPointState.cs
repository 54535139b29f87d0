/*
 * Progress point state, numbered Done 0, Active 1, NotStarted 2.
 */
using UnityEngine;

public enum DiscreteProgressPointState
{
    Done = 0,
    Active = 1,
    NotStarted = 2
}
