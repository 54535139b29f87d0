/*
 * Resets a set of stickers, offers each one a score, and gives them colors from a list that is
 * reshuffled whenever it runs past its end.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using UnityEngine;

public class StikerCollection : MonoBehaviour
{
    public Vector3 ScaleFrom;
    public List<Color> Colors;
    public List<Stiker> Stikers;

    private int current;

    private void Start()
    {
        Release();
    }

    public void Release()
    {
        foreach (var stiker in Stikers)
        {
            stiker.gameObject.SetActive(false);
            stiker.transform.localScale = ScaleFrom;
            stiker.Release();
        }
        // Starting at -1 makes the first getNextColor call return index 0; Colors must not be
        // empty whenever a sticker shows.
        current = -1;
        Colors.Shuffle();
    }

    public void TryShow(int currentScore)
    {
        foreach (var stiker in Stikers)
        {
            stiker.TryShow(currentScore, getNextColor);
        }
    }

    private Color getNextColor()
    {
        current++; 
        if (current >= Colors.Count)
        {
            Colors.Shuffle();
            current = 0; 
        }
        return Colors[current];
    } 
}
