/*
 * Declares an empty public settings class that has no members.
 */
using Assets.PriteLor.Scripts.Core.Configuration;

namespace Assets.Scripts.CommonImpl.Ads.Types {
	public class CreepUAAdsSettings {

	}
}
