/*
 * Scripting back-end choices, one per member.
 */
namespace Assets.DravonexFramework.Scripts.Core.PlatformConfigurations
{
    public enum DravonexScriptingImplementation
    {
        Mono2x, IL2CPP, WinRTDotNET
    }
}
