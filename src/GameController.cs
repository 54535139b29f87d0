/*
 * Runs one gameplay session. It keeps two spawn controllers keyed by game mode. While the game is
 * not paused, each physics step ticks the active controller, the foreground, the game aspects and
 * the AOP game-update advice. It also settles collisions between the barier, creeps and lasers.
 * Spawn, barier-contact and pass callbacks from the controllers fan out to the game aspects. A
 * dangerous creep or laser hit outside god mode calls StopGame, which either offers one revive or
 * shows the game-over screen. Timed sequences for start, win, stop, countdown unpause and mode
 * switches are all launched through RunScenarioInstance on the single gameScenario field.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Events;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Extensions.Dravonex;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Creeps.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util;
using Assets.Scripts.Scenes.MainScene.Gameplay.Foreground;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLevels;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLine;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.Screens.PauseScreen;
using Assets.Scripts.Scenes.MainScene.Screens.ReviveScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until this component has awakened.
    /// </summary>
    public static GameController Instance = null;

    [SerializeField]
    public UILabel CurrentCooldawn;
    [SerializeField]
    public UILabel CurrentDuration;
    [SerializeField]
    public UILabel CurrentStatus;
    [SerializeField]
    public UILabel TotalWaves;
    [SerializeField]
    public UILabel LocalWaves;

    private int totalWaves;
    /// <summary>
    /// Stores the zero-based wave count but shows it one-based: a value of 0 puts "1" on the
    /// TotalWaves label, and 4 shows "5".
    /// </summary>
    public int TotalWavesProp
    {
        get 
        { 
            return this.totalWaves; 
        }
        set
        { 
            this.totalWaves = value;
            this.TotalWaves.text = (value + 1).ToString();
        }
    }

    [SerializeField]
    public TestBarierStateView BarierStateView;

    [SerializeField]
    private GameObject fallTargetMarker;
    [SerializeField]
    private GameObject passTargetMarker;
    [SerializeField]
    private MessageWidget messageWidget;
    [SerializeField]
    private GameProgressWidget gameProgressWidget;
    [SerializeField]
    private LevelWidget levelWidget;
    [SerializeField]
    private CountdownWidget countdownWidget;
    [SerializeField]
    private LazerViewPull lazerViewPull;
    [SerializeField]
    private ForegroundController foregroundController;
    [SerializeField]
    private BarierController barier;
    [SerializeField]
    private GameBackground gameBackground;
    [SerializeField]
    private ContentMovers contentMovers;
    [SerializeField]
    private CreepsPoolController creepPool;
    [SerializeField]
    private List<GameAspect> gameAspects = new List<GameAspect>();

    /// <summary>
    /// Holds only the Default and Bonus entries added in Awake. GameplayMetrics, FixedUpdate and
    /// SetPause all index it by the current GameMode, so GameMode must always be one of those two
    /// keys.
    /// </summary>
    private Dictionary<GameMode, SpawnController> spawnControllers;

    private SyncScenario gameScenario;

    /// <summary>
    /// Set true only on a new session and cleared as soon as a revive popup is offered, which
    /// limits each session to one revive offer.
    /// </summary>
    private bool reviveAvalible;

    #region Properties

    public MessageWidget MessageWidget
    {
        get { return messageWidget; }
    }

    public GameProgressWidget GameProgressWidget
    {
        get { return gameProgressWidget; }
    }

    public LazerViewPull LazerViewPull
    {
        get { return lazerViewPull; }
    }

    public GameBackground GameBackground
    {
        get { return gameBackground; }
    }

    public GameSessionData SessionData { get; protected set; }

    public GameplayMetrics GameplayMetrics
    {
        // Reads through the active mode's controller, so the value changes when GameMode switches
        // between Default and Bonus.
        get { return spawnControllers[this.GameMode].GameplayMetrics; }
    }

    public bool IsPaused { get; protected set; }

    public GameMode GameMode { get; protected set; }

    #endregion

    #region Unity

    void Awake()
    {
        GameController.Instance = this;

        this.SessionData = new GameSessionData();

        // Both controllers share the creep pool, content movers and the four callbacks. They
        // differ in spawn offset (y of -250 for Default, 200 for Bonus) and in their level, timing
        // and line strategies. The barier and marker heights are float copies taken once here, so
        // moving those objects later does not change the metrics.
        this.spawnControllers = new Dictionary<GameMode, SpawnController>
        {
            { 
                GameMode.Default,
                new SpawnController
                (
                    new GameplayMetrics
                    (
                        new Vector3(0f, -250f, 0f), 64, 
                        barier.transform.position.y,
                        fallTargetMarker.transform.position.y,
                        passTargetMarker.transform.position.y
                    ),
                    creepPool,
                    contentMovers,
                    new HeuristicSpawnLevels(),
                    new PresetupSpawnTiming(),
                    new HeuristicSpawnLines(),
                    onCreepSpawnCallback,
                    onBarierCreepCallback,
                    onPassedCreepCallback,
                    onWin
                )
            },
            { 
                GameMode.Bonus, 
                new SpawnController
                (
                    new GameplayMetrics
                    (
                        new Vector3(0f, 200f, 0f), 64, 
                        barier.transform.position.y, 
                        fallTargetMarker.transform.position.y, 
                        passTargetMarker.transform.position.y
                    ),
                    creepPool,
                    contentMovers,
                    new BonusGameSpawnLevels(),
                    new BonusSpawnTiming(),
                    new BonusGameSpawnLines(),
                    onCreepSpawnCallback,
                    onBarierCreepCallback,
                    onPassedCreepCallback,
                    onWin
                )
            },
        };

        // Routes every LazerShootEvent to onLazerShootEvent, using the AWAKE_DESTROY subscription
        // model bound to this game object.
        StandardEventsModels.LoadSubscriptionModel
        (
            gameObject,
            SubscriptionModel.AWAKE_DESTROY,
            new GlobalGameEventListener<LazerShootEvent>(onLazerShootEvent)
        );

        this.GameMode = GameMode.Default;
        // Starts paused, so FixedUpdate does nothing until StartGame or SetPause(false) clears the
        // flag.
        this.IsPaused = true;
    }

    private void FixedUpdate()
    {
        if (false == this.IsPaused)
        {
            // NormalDuration and the progress widget advance only in Default mode, so time spent
            // in Bonus mode does not move the progress bar.
            if (this.GameMode == GameMode.Default)
            {
                this.SessionData.NormalDuration += Time.deltaTime;

                GameProgressWidget.Refresh(this.SessionData.NormalDuration);
            }

            // Only the active mode's controller is ticked; the other one keeps whatever state it
            // had.
            spawnControllers[this.GameMode].Update();

            this.foregroundController.UpdateView();

            foreach (var obj in this.gameAspects)
                obj.Update();

            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.GameUpdate, this);
        }
    }

    #endregion
    #region Callbacks

    private void onLazerShootEvent(LazerShootEvent e)
    {
        // Tests only the laser that fired, not the whole laser pool.
        checkLazerIntersects(e.LazerView);
    }

    private void onCreepSpawnCallback(Creep creep)
    {
        foreach (var obj in this.gameAspects)
            obj.OnCreepSpawn(creep);
    }

    private void onBarierCreepCallback(Creep creep)
    {
        // Any creep reaching the barier triggers a check of the whole taken pool, not just the
        // creep passed in.
        checkCreepsIntersects();
    }

    private void onPassedCreepCallback(Creep creep)
    {
        foreach (var obj in this.gameAspects)
            obj.OnCreepPassed(creep);
    }

    private void onWin()
    {
        // Drops the win while gameScenario is still running, for example during the stop sequence,
        // so a win cannot overlap a death or another timed sequence.
        if (false == SyncScenario.IsComplete(this.gameScenario))
            return;

        CreepPlayerManager.Instance.CurrentPlayer.SetDungeonStars
        (
            CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition,
            this.SessionData.Stars
        );

        var next_pos = PresetupLocations.Instance.GetNextPosition(CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition);

        // Unlocks the next dungeon only when the player is on the furthest unlocked position and a
        // next position exists; replaying an earlier dungeon only updates its stars.
        if (CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition == CreepPlayerManager.Instance.CurrentPlayer.LastDungeonPosition && null != next_pos)
            CreepPlayerManager.Instance.CurrentPlayer.TryUpdateProgress(next_pos, true);

        // Saves after both the star update and any progress change, so both are persisted
        // together.
        CreepPlayerManager.Instance.SaveCurrentPlayer();

        AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.Win, CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition, this.SessionData);

        // Sequence: pause, wait 0.5 s, play the win sound and send the barier to the next level,
        // wait 1.3 s, then show the game-over screen flagged as a win with the session stars.
        this.gameScenario = gameScenario.RunScenarioInstance(() =>
        {
            return new SyncScenario
            (
                new ActionScenarioItem
                (
                    () =>
                    {
                        SetPause(true);
                    }
                ),
                new TimeWaiterScenarioItem(0.5f),
                new ActionScenarioItem
                (
                    () =>
                    {
                        CreepsSoundProvider.PlaySound(SoundType.GameWin);

                        this.barier.FlyToNextLevel();
                    }
                ),
                new TimeWaiterScenarioItem(1.3f),
                new ActionScenarioItem(
                    () => ScreensManager.Instance.ShowScreen(
                        ScreenType.GameOver,
                        new GameOverScreenContext(true, this.SessionData.Stars)
                   )
                )
            );
        });
    }
    
    #endregion

    #region Public

    /// <summary>
    /// Moving the gate can create new overlaps, so both creeps and every pooled laser are
    /// re-checked; passing null to checkLazerIntersects selects all lasers.
    /// </summary>
    public void OnMoveBarier()
    {
        this.barier.MoveGate(false);

        checkCreepsIntersects();
        checkLazerIntersects(null);
    }

    /// <summary>
    /// Does nothing while already paused, so repeated clicks open only one popup. Resuming from the
    /// popup goes through the countdown path of SetPause.
    /// </summary>
    public void OnPauseButtonClick()
    {
        if (false == this.IsPaused)
        {
            this.SetPause(true);

            PopupScreensManager.Instance.ShowPopup(
                ScreenType.Pause,
                new PauseScreenContext(
                    () =>
                    {
                        SetPause(false, true);
                    }
                )
            );

            CreepsSoundProvider.PlaySound(SoundType.GamePauseOn);
        }
    }

    /// <summary>
    /// A new session forces Default mode, restores the revive, puts the barier on the left, and
    /// resets the spawner, session data, lasers and aspects. Otherwise the mode and barier side are
    /// kept and only the subsession score is zeroed. The progress widget is cleared in both cases.
    /// </summary>
    public void Reset(bool newSession, bool teaching = false)
    {
        GameProgressWidget.Clear(false);
        
        if (newSession)
        {
            this.GameMode = GameMode.Default;
            this.reviveAvalible = true;

            this.barier.Reset(BarierState.Left);

            // Runs after the barier reset, so the spawner receives BarierState.Left for a new
            // session.
            this.spawnControllers[this.GameMode].Reset(this.barier.BarierState, teaching);

            this.SessionData.Reset();

            LazerViewPull.Clear();

            foreach (var obj in this.gameAspects)
                obj.OnGameSessionReset();
        }
        else
        {
            // Keeps the current side; lasers and presetup spawns are reset only when the active
            // controller is in presetup mode.
            this.barier.Reset(this.barier.BarierState);

            this.SessionData.SubsessionScore = 0;

            if (this.spawnControllers[this.GameMode].IsPresetupMode())
            {
                LazerViewPull.Clear();
                this.spawnControllers[this.GameMode].ResetPresetup();
            }
        }
    }

    /// <summary>
    /// Requires the selected dungeon to have at least one level, because the progress widget is
    /// sized from Levels[0]'s total and boss durations.
    /// </summary>
    public void StartGame()
    {
        var selectedPos = CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition;

        // Clears any god mode left over from a revive and resets the static pass-wave sound index
        // before the new session starts.
        CreepPlayerManager.Instance.CurrentPlayer.GodMode = false;
        EvilCreepController.LastPassWaveSoundIndex = -1;

        PresetupSpawnManager.LoadLocationBosses(selectedPos.LocationIndex);

        var dungeon = PresetupLocations.Instance.GetDungeon(selectedPos);

        GameProgressWidget.Init(dungeon.Levels[0].TotalDuration, dungeon.Levels[0].BossDuration, 3f);

        // Players who finished teaching see the level widget for 0.5 s while paused before play
        // resumes; during teaching, play starts at once.
        if (CreepPlayerManager.Instance.CurrentPlayer.TeachingComplite)
        {
            gameScenario = gameScenario.RunScenarioInstance(() =>
            {
                return new SyncScenario
                (
                    new ActionScenarioItem
                    (
                        () =>
                        {
                            SetPause(true);

                            levelWidget.Show(selectedPos);
                        }
                    ),
                    new TimeWaiterScenarioItem(0.5f),
                    new ActionScenarioItem
                    (
                        () =>
                        {
                            SetPause(false);

                            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.GameStart);
                        }
                    )
                );
            });
        }
        else
        {
            SetPause(false);

            AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.GameStart);
        }

        // Runs synchronously, so the aspects are told the session started before the delayed
        // unpause in the teaching-complete branch.
        foreach (var obj in gameAspects)
            obj.OnGameSessionStart();
    }

    /// <summary>
    /// With countdown set, the change is deferred into gameScenario. That scenario locks all creep
    /// colliders, then unlocks them and calls itself again with countdown false. Without countdown,
    /// it sets the flag and locks or unlocks together the active spawn controller, the barier and
    /// the laser pool.
    /// </summary>
    public void SetPause(bool value, bool countdown = false)
    {
        if (countdown)
        {
            this.gameScenario = this.gameScenario.RunScenarioInstance(() =>
            {
                return new SyncScenario
                (
                    new ActionScenarioItem
                    (
                        () =>
                        {
                            CreepsOverlieSingleton.Instance.LockAllColliders();
                        }
                    ),
                    new ActionScenarioItem
                    (
                        () =>
                        {                            
                            CreepsOverlieSingleton.Instance.UnlockAllColliders();

                            SetPause(value, false);
                        }
                    )
                );
            }
           );
        }
        else
        {
            this.IsPaused = value;

            // Only the current mode's controller is locked; the inactive one keeps its own lock
            // state from the mode-switch scenarios.
            this.spawnControllers[this.GameMode].Lock(value);

            this.barier.Lock(value);

            this.lazerViewPull.SetPause(value);
        }
    }

    /// <summary>
    /// Sequence: lock creep colliders, wait 0.05 s, pause, wait 1.5 s, unlock colliders, then
    /// choose between a revive offer and game over.
    /// </summary>
    public void StopGame()
    {
        gameScenario = gameScenario.RunScenarioInstance(() =>
            
            new SyncScenario(
                new ActionScenarioItem(
                    () => 
                    {
                        PrefabSingleton<CreepsOverlieSingleton, CreepsOverlieSingleton.OverlieSingletonPrefabPath>.Instance.LockAllColliders();
                    }
                ),
                new TimeWaiterScenarioItem(0.05f),
                new ActionScenarioItem(() => this.SetPause(true)),
                new TimeWaiterScenarioItem(1.5f),
                new ActionScenarioItem(() => 
                { 
                    PrefabSingleton<CreepsOverlieSingleton, CreepsOverlieSingleton.OverlieSingletonPrefabPath>.Instance.UnlockAllColliders();

                    // A revive needs all three conditions: the session's revive unused,
                    // TotalDuration above the configured ReviveCooldown, and a rewarded ad
                    // available. For example, with a cooldown of 30 and a TotalDuration of 20 the
                    // game goes straight to game over.
                    var canRevive = this.reviveAvalible
                        && this.SessionData.TotalDuration > ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.ReviveCooldown
                        && AdsSelectionStrategy.Instance.IsRewardedAdsAvalible();

                    if (canRevive)
                    {
                        // Cleared before the popup appears, so a second death in the same session
                        // ends the game whether or not this offer was accepted. The aspects are
                        // notified of the revive when it is offered, not when it is accepted.
                        this.reviveAvalible = false;

                        foreach (var obj in this.gameAspects)
                            obj.OnGameSessionRevive();

                        PopupScreensManager.Instance.ShowPopup(
                        ScreenType.Revive,
                        new ReviveScreenContext(
                            () =>
                            {
                                // On acceptance, god mode lasts 4 s through a separate scenario
                                // that is not stored in gameScenario. During that time
                                // checkLazerIntersects returns early and checkCreepsIntersects
                                // neither damages the barier nor stops the game.
                                this.SessionData.Revive = true;
                                CreepPlayerManager.Instance.CurrentPlayer.GodMode = true;

                                new SyncScenario(new TimeWaiterScenarioItem(4f), new ActionScenarioItem(() => CreepPlayerManager.Instance.CurrentPlayer.GodMode = false)).Play();

                                this.barier.Reset(this.barier.BarierState);

                                this.SessionData.SubsessionScore = 0;

                                // Resumes through the countdown path, which locks creep colliders
                                // before unpausing.
                                this.SetPause(false, true);
                            }
                        ));
                    }
                    else
                    {
                        foreach (var obj in this.gameAspects)
                            obj.OnGameSessionStop();

                        // Reached only when no revive is offered; the aspects, the AOP game-over
                        // advice, the screen and the sound all fire in this order.
                        AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.GameOver, CreepPlayerManager.Instance.CurrentPlayer.SelectedDungeonPosition, this.SessionData);

                        ScreensManager.Instance.ShowScreen(ScreenType.GameOver, new GameOverScreenContext(false, this.SessionData.Stars));

                        CreepsSoundProvider.PlaySound(SoundType.GameOver);
                    }
                })
            )
        );
    }

    /// <summary>
    /// Builds the scenario but does not run it; the caller plays it. The hide tweens are built now,
    /// only for creeps taken at this moment, each shifted 2000 units up in local space over 2 s
    /// with QuadIn easing.
    /// </summary>
    public SyncScenario GenerateChangeGameModeScenario(GameMode newGameMode)
    {
        var hideCreepsScenarioItems = new List<ISyncScenarioItem>();
        
        creepPool.ForeachTaken((creep) =>
        {
            hideCreepsScenarioItems.Add(
                new MoveTween(creep, new Vector3(0f, 2000f, 0f), 2f, EaseType.QuadIn, TweenSpace.Local, TweenEndValueType.Shift)
            );

            return true;
        });

        if (newGameMode == GameMode.Bonus)
        {
            return new SyncScenario
            (
                new ActionScenarioItem(() => 
                { 
                    // NormalDuration does not accumulate in Bonus mode, so this adds a fixed 1.5
                    // at the switch.
                    SessionData.NormalDuration += 1.5f;
                    // The Default controller is locked before the creeps fly away, but GameMode
                    // stays Default until the last item, so FixedUpdate keeps ticking the locked
                    // controller during the tweens.
                    this.spawnControllers[GameMode.Default].Lock(true);
                }),
                new CompositeItem(hideCreepsScenarioItems),
                new ActionScenarioItem(() =>
                {
                    creepPool.ReleaseAllCreeps();

                    // The Bonus controller is reset to the barier's current side every time Bonus
                    // mode is entered. The Default controller is only unlocked on the way back, so
                    // it resumes from where it stopped.
                    this.spawnControllers[GameMode.Bonus].Reset(barier.BarierState, false);
                    this.spawnControllers[GameMode.Bonus].Lock(false);                    

                    this.GameMode = GameMode.Bonus;
                })
            );
        }
        else
        {
            return new SyncScenario
            (
                new ActionScenarioItem(() => { this.spawnControllers[GameMode.Bonus].Lock(true); }),
                new CompositeItem(hideCreepsScenarioItems),
                new ActionScenarioItem(() =>
                {
                    // Releases every taken creep only after the hide tweens have finished, so none
                    // vanish mid-flight.
                    creepPool.ReleaseAllCreeps();

                    this.spawnControllers[GameMode.Default].Lock(false);

                    this.GameMode = GameMode.Default;
                })
            );
        }
    }

    /// <summary>
    /// Returns null outside Bonus mode, so callers must check for it. Unlike
    /// GenerateChangeGameModeScenario, it neither hides nor releases bonus creeps.
    /// </summary>
    public SyncScenario GenerateCompliteBonusGameScenario()
    {
        if (this.GameMode == GameMode.Bonus)
        {
            return new SyncScenario
            (
                new ActionScenarioItem
                (
                    () =>
                    {
                        this.spawnControllers[GameMode.Bonus].Lock(true);
                        this.spawnControllers[GameMode.Default].Lock(false);

                        this.GameMode = GameMode.Default;
                    }
                )
            );
        }
        else return null;
    }

    #endregion

    #region Privates

    /// <summary>
    /// Takes the first wave found touching the barier and then hits every creep in that wave, not
    /// only the ones touching. Example: wave 3 has two friendly creeps and one dangerous one, and
    /// one friendly creep touches. All three get ProcessHit, the barier processes one dangerous
    /// creep, and the game stops unless god mode is on.
    /// </summary>
    private void checkCreepsIntersects()
    {
        var godMode = CreepPlayerManager.Instance.CurrentPlayer.GodMode;

        var intersectsWaveIndex = getIntersectsWave();

        var intersectsCreeps = intersectsWaveIndex > -1 ? getWaveCreeps(intersectsWaveIndex) : new List<Creep>();

        var friendlyCreepsCount = new List<Creep>();
        var dangerousCreepsCount = new List<Creep>();

        foreach (var creep in intersectsCreeps)
        {
            // Creep types that are neither friendly nor dangerous appear only in intersectsCreeps,
            // so they are hit but affect neither the barier nor the stop.
            if (CreepTypeUtils.IsFriendlyCreepType(creep.CreepType))
                friendlyCreepsCount.Add(creep);
            else if (CreepTypeUtils.IsDangerousCreepType(creep.CreepType))
                dangerousCreepsCount.Add(creep);
        }

        // Aspects are notified and creeps processed even in god mode; god mode only skips barier
        // damage and StopGame.
        foreach (var obj in this.gameAspects)
            obj.OnCreepsHit(intersectsCreeps, friendlyCreepsCount, dangerousCreepsCount);

        if (false == godMode)
            barier.ProcessHit(dangerousCreepsCount);

        foreach (var obj in intersectsCreeps)
            obj.ProcessHit();

        if (false == dangerousCreepsCount.IsEmpty() && false == godMode)
        {
            StopGame();
        }
    }
    /// <summary>
    /// A null lazerView checks every pooled laser collider; otherwise only the given laser is
    /// checked. In god mode nothing is checked.
    /// </summary>
    private void checkLazerIntersects(LazerView lazerView)
    {
        var godMode = CreepPlayerManager.Instance.CurrentPlayer.GodMode;

        if (godMode)
            return;
        
        var lazersColliders = (null == lazerView) ? LazerViewPull.GetLzersColliders() : new List<BoxCollider>()
        {
            lazerView.LazerCollider
        };

        var isHit = false;

        // Every intersecting laser gets ProcessLazerHit, and StopGame is called at most once after
        // the loop.
        foreach (var lazerCollider in lazersColliders)
            if (barier.Intersects(lazerCollider.bounds))
            {
                barier.ProcessLazerHit(lazerCollider.bounds);
                isHit = true;
            }

        if (isHit)
            StopGame();
    }

    /// <summary>
    /// Gives -1 when no taken creep touches the barier. On a match the callback records that
    /// creep's WaveIndex and returns false; non-matches return true.
    /// </summary>
    private int getIntersectsWave()
    {
        var waveIndex = -1;

        creepPool.ForeachTaken(
            (creep) =>
            {
                if (barier.Intersects(creep.Bounds))
                {
                    waveIndex = creep.WaveIndex;
                    return false;
                }

                return true;
            }
        );

        return waveIndex;
    }
    /// <summary>
    /// Collects every taken creep with the given WaveIndex; the list is empty when none match.
    /// </summary>
    private List<Creep> getWaveCreeps(int waveIndex)
    {
        var creeps = new List<Creep>();

        creepPool.ForeachTaken(
            (creep) =>
            {
                if (creep.WaveIndex == waveIndex)
                    creeps.Add(creep);

                return true;
            }
        );

        return creeps;
    }

    #endregion
}
