/*
 * One breakable barrier block. It has collider bounds for hit tests, a skin provider for its look,
 * and a smash effect that Awake creates once as a child. ProcessHit marks the block destroyed,
 * which hides the skin, then shows the smash at a fixed local spot and replays its particles from
 * the start. A coroutine pauses and hides the smash 0.7 s later. Reset brings the block back and
 * hides the smash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Common.Skins;
using UnityEngine;

public class BarierBlock : MonoBehaviour
{
    [SerializeField] private List<SoundType> crashSounds;

    [SerializeField] private GameObject smashPrefab;
    [SerializeField] private BoxCollider blockCollider;

    [SerializeField] private Assets.Scripts.Scenes.MainScene.Gameplay.Barier.BarierSkinProvider skinProvider;

    private int currentCrashSound = -1;

    private MeshFilter currentMeshFilter;

    private GameObject smash;
    private ParticleSystem[] smashParticleSystems;

    public Bounds Bounds { get { return blockCollider.bounds; } }

    private bool destroyed;
    /// <summary>
    /// The skin's visibility follows this flag. BarierController skips destroyed blocks in its
    /// Intersects and laser checks.
    /// </summary>
    public bool Destroyed
    {
        get { return destroyed; }
        set {
            skinProvider.gameObject.SetActive(!value);
            destroyed = value; }
    }

    public SkinType SkinType
    {
        get { return skinProvider.SkinType; }
        set { skinProvider.SkinType = value; }
    }

    void Awake()
    {
        currentMeshFilter = gameObject.GetComponent<MeshFilter>();
        // Made in Awake so the smash exists before Start calls Reset and before any ProcessHit,
        // since both use smash.
        smash = PrefabHelper.Instantiate(smashPrefab, gameObject, true);
        // Passing true also collects particle systems on inactive children, which matters because
        // smash is disabled on the next line.
        smashParticleSystems = smash.GetComponentsInChildren<ParticleSystem>(true);
        smash.SetActive(false);
    }

	void Start ()
	{
        Reset();

	}
	
    public void ProcessHit()
    {
        Destroyed = true;
        smash.transform.localPosition = new Vector3(0.5f, 0.5f, 1f);
        smash.SetActive(true);

        foreach (var system in smashParticleSystems)
        {
            // Simulate(0) restarts each system at time zero, so Play starts the effect fresh even
            // if a former smash left it paused mid-way.
            system.Simulate(0);
            system.Play();
        }
        StartCoroutine(smashDuration());
    }

    public void Reset()
    {
        Destroyed = false;

        smash.SetActive(false);
    }

    private IEnumerator smashDuration()
    {
        // After 0.7 s the particles are paused and the smash is hidden, but the block stays
        // destroyed until Reset.
        yield return new WaitForSeconds(0.7f);

        foreach (var system in smashParticleSystems)
        {
            system.Pause();
        }
        smash.SetActive(false);
    }

    private SoundType getNextCrashSound()
    {
        currentCrashSound++;
        if (currentCrashSound >= crashSounds.Count)
        {
            currentCrashSound = 0;
        }
        return crashSounds[currentCrashSound];
    }
}
