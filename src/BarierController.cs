/*
 * Drives a two-position gate made of barrier blocks. The container sits at local x 0 for Left or
 * 64 for Right. MoveGate flips it when unlocked and plays a sound for each side. It tests bounds
 * against intact blocks and breaks blocks hit by lasers or creeps. Lock also locks the fly effect,
 * Reset places the gate and restores every block, and SkinType is pushed to all blocks.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

public class BarierController :MonoBehaviour
{
    [SerializeField] private List<BarierBlock> barierBlocks;

    [SerializeField] private GameObject container;
    [SerializeField] private Assets.Scripts.Scenes.MainScene.Gameplay.Barier.BarierViewFlyController flyEffectController;

    private SkinType skinType;
    private BarierMoveDirection moveDirection;
    
    /// <summary>
    /// The container's local position for each state.
    /// </summary>
    private Dictionary<global::BarierState, Vector3> barierPositions = new Dictionary<global::BarierState, Vector3>
    {
        {global::BarierState.Left, new Vector3(0, 0, 0)},
        {global::BarierState.Right, new Vector3(64, 0, 0)},
    };
    
    /// <summary>
    /// Starts locked, so MoveGate does nothing until Lock(false) is called, unless it is called
    /// with force.
    /// </summary>
    private bool locked = true;
    public BarierState BarierState
    {
        // Reads the side from the actual x against the midpoint 32. For example x 40 gives Right,
        // while x 32 or less gives Left, so a container that has been moved elsewhere still maps
        // to a side.
        get { return container.transform.localPosition.x > barierPositions[global::BarierState.Right].x / 2 ? global::BarierState.Right : global::BarierState.Left; }
        set { container.transform.localPosition = barierPositions[value]; }
    }
    public SkinType SkinType { 
        get { return skinType; }
        set
        {
            foreach (var barierBlock in barierBlocks)
            {
                barierBlock.SkinType = value;
            }
            skinType = value;
        }
    }

    /// <summary>
    /// Returns true only when every block is destroyed, and also when the block list is empty.
    /// </summary>
    public bool Destroyed
    {
        get
        {
            var isDestroyed = true;
            foreach (var barierBlock in barierBlocks)
            {
                if (!barierBlock.Destroyed)
                {
                    isDestroyed = false;
                    break;
                }
            }
            return isDestroyed;
        }
    }

    private void Awake()
    {
        // Scales the local y once by BaseLayoutRatio / LayoutRatio. For example, a ratio of 0.75
        // moves y 100 to 75.
        var barierFloorOffset = App.BaseLayoutRatio / App.LayoutRatio;
        var position = gameObject.transform.localPosition;
        position.y *= barierFloorOffset;
        gameObject.transform.localPosition = position;
    }

    public void MoveGate(bool force = false)
    {
        if (!locked || force)
        {
            // The setter moves the container at once, so the getter on the next line sees the new
            // side. Moving to Left plays BarierMoveEven and moving to Right plays BarierMoveOdd.
            BarierState = BarierState == global::BarierState.Left ? global::BarierState.Right : global::BarierState.Left;
            CreepsSoundProvider.PlaySound(BarierState == global::BarierState.Left ? SoundType.BarierMoveEven : SoundType.BarierMoveOdd);
        }
    }

    public bool Intersects(Bounds bound)
    {
        return Intersects(new List<Bounds> { bound });
    }

    /// <summary>
    /// Returns true at the first overlap between any bound and any block that is not destroyed. An
    /// empty bounds list gives false.
    /// </summary>
    public bool Intersects(List<Bounds> bounds)
    {
        foreach(var bound in bounds)
            foreach (var block in barierBlocks)
            {
                if (!block.Destroyed)
                {
                    if (block.Bounds.Intersects(bound))
                    {
                        return true;
                    }
                }
            }
        return false;
    }

    /// <summary>
    /// Breaks every intact block that the laser bounds overlap, so one laser can break several
    /// blocks.
    /// </summary>
    public void ProcessLazerHit(Bounds lazerBound)
    {
        foreach (var block in barierBlocks)
        {
            if (!block.Destroyed)
            {
                if (block.Bounds.Intersects(lazerBound))
                {
                    block.ProcessHit();
                }
            }
        }
    }

    /// <summary>
    /// Collects the blocks first, so the HashSet lets each block's ProcessHit run once even when
    /// several creeps overlap it. Destroyed is not checked here, so an overlapping destroyed block
    /// is processed again and replays its smash.
    /// </summary>
    public void ProcessHit(List<Creep> creeps)
    {
        var collisions = new HashSet<BarierBlock>();
        foreach (var creep in creeps)
        {
            foreach (var block in barierBlocks)
            {
                if (block.Bounds.Intersects(creep.Bounds))
                {
                    collisions.Add(block);
                }

            }
        }
        foreach (var block in collisions)
        {
            block.ProcessHit();
        }
    }

    public void Lock(bool state)
    {
        // One flag covers both tap-driven moves and the hover of the fly effect.
        locked = state;
        flyEffectController.Lock(state);
    }

    public void Reset(BarierState barierState)
    {
        // Places the gate before restoring the blocks. This needs the Awake of each block to have
        // run, since BarierBlock.Reset uses its smash object.
        BarierState = barierState;
        foreach (var barierBlock in barierBlocks)
        {
            barierBlock.Reset();
        }
    }

    public void FlyToNextLevel()
    {
        flyEffectController.FlyToNextLevel();
    }

    public void FlyToStartPosition()
    {
        flyEffectController.FlyToStartPosition();
    }
    private int getBlockIndex(int lineIndex)
    {
        return BarierState == global::BarierState.Left && lineIndex % 2 == 0 || BarierState == global::BarierState.Right && lineIndex % 2 == 1 ? lineIndex / 2 : -1;
    }
}
