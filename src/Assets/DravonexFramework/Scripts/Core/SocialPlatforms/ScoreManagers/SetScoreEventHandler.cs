/*
 * Callback for a score update, carrying only whether it succeeded.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.ScoreManagers
{
    public delegate void SetScoreEventHandler(bool success);
}
