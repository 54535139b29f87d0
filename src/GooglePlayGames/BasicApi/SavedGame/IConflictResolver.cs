/*
 * ConflictCallback hands over a resolver plus original and unmerged metadata with their data; the
 * resolver takes the chosen metadata; three strategies are numbered 0 to 2.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public delegate void ConflictCallback(
		IConflictResolver resolver,
		ISavedGameMetadata original,
		byte[] originalData,
		ISavedGameMetadata unmerged,
		byte[] unmergedData);

	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime = 0,
		UseOriginal = 1,
		UseUnmerged = 2
	}

	public interface IConflictResolver
	{
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}
}
