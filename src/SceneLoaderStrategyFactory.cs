/*
 * A single static instance, reached through Instance, caches strategies by type, builds each with
 * its parameterless constructor on first request, then returns that same object.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Hands out one shared instance of each loading strategy type.
/// </summary>
public class SceneLoaderStrategyFactory
{
    private static readonly SceneLoaderStrategyFactory instance = new SceneLoaderStrategyFactory();

    private readonly Dictionary<Type, SceneLoaderStrategy> strategies = new Dictionary<Type, SceneLoaderStrategy>();

    private SceneLoaderStrategyFactory()
    {
    }

    public static SceneLoaderStrategyFactory Instance
    {
        get { return instance; }
    }

    public T GetStrategy<T>() where T : SceneLoaderStrategy, new()
    {
        SceneLoaderStrategy strategy;
        // Keys are exact types, so a subclass such as SubstrateToSubstrateSceneLoaderStrategy gets
        // its own instance apart from its base.
        if (!strategies.TryGetValue(typeof(T), out strategy))
        {
            strategy = new T();
            strategies.Add(typeof(T), strategy);
        }

        return (T)strategy;
    }
}
