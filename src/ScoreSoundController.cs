/*
 * Plays a sound after every deltaScore creeps passed in a row, and a hit resets the streak. Sounds
 * play in list order, and the list is shuffled again each time it runs out.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

public class ScoreSoundController : MonoBehaviour
{
    public List<SoundType> Sounds;

    public int deltaScore;

    private int lastClipIndex = 0;
    private int currentScore;

    void Awake()
    {
        // Starting at Count makes the first getNextAudioClip call shuffle and begin at index 0.
        lastClipIndex = Sounds.Count;
    }

    public void OnPassed(Creep creep)
    {
        currentScore += 1;

        if (currentScore < deltaScore)
        {
            return;
        }
        // Subtracts instead of zeroing. With deltaScore 5 the fifth pass plays a sound and the
        // counter returns to 0. With deltaScore 0 every pass plays.
        currentScore -= deltaScore;
        CreepsSoundProvider.PlaySound(getNextAudioClip());
    }

    public void OnHit(Creep creep)
    {
        currentScore = 0;
    }

    private SoundType getNextAudioClip()
    {
        if (Sounds.Count == 0)
        {
            return SoundType.None;
        }
        // With 3 sounds the indices go 0, 1, 2, then a shuffle and 0 again. An empty list returns
        // SoundType.None before this point.
        lastClipIndex++;
        if (lastClipIndex < Sounds.Count)
        {
            return Sounds[lastClipIndex];
        }
        Sounds.Shuffle();
        lastClipIndex = 0;
        return Sounds[lastClipIndex];
    }
}
