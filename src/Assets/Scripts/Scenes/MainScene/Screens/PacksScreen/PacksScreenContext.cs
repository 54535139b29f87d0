/*
 * Carries the screen to return to and an optional pack or skin to show first when the packs screen
 * opens. The parameterless constructor returns to the Levels screen. Each constructor sets at most
 * one of SelectedPack and SelectedSkin and leaves the other Undefined, and
 * PacksContentController.Refresh gives the skin priority if both are set.
 */
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
	public class PacksScreenContext
	{
		public PacksScreenContext()
		{
			BackScreenType = ScreenType.Levels;
			SelectedPack = SkinPackType.Undefined;
			SelectedSkin = SkinType.Undefined;
		}

		public PacksScreenContext(ScreenType backScreenType, SkinPackType selectedPack)
		{
			BackScreenType = backScreenType;
			SelectedPack = selectedPack;
			SelectedSkin = SkinType.Undefined;
		}

		public PacksScreenContext(ScreenType backScreenType, SkinType selectedSkin)
		{
			BackScreenType = backScreenType;
			SelectedPack = SkinPackType.Undefined;
			SelectedSkin = selectedSkin;
		}

		public PacksScreenContext(ScreenType backScreenType)
		{
			BackScreenType = backScreenType;
			SelectedPack = SkinPackType.Undefined;
			SelectedSkin = SkinType.Undefined;
		}

		public ScreenType BackScreenType
		{
			get;
			protected set;
		}

		public SkinPackType SelectedPack
		{
			get;
			protected set;
		}

		public SkinType SelectedSkin
		{
			get;
			protected set;
		}
	}
}
