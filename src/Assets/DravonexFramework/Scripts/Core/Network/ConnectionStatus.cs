/*
 * Network connection status: connected or disconnected.
 */
namespace Assets.DravonexFramework.Scripts.Core.Network
{
    public enum ConnectionStatus
    {
        Connected, Disconnected
    }
}
