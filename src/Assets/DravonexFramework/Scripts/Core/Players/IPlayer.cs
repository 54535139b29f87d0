/*
 * Player that reports whether it is empty.
 */
namespace Assets.DravonexFramework.Scripts.Core.Players
{
    public interface IPlayer
    {
        bool IsEmpty { get; }
    }

}
