/*
 * Shows a star rating by activating the first N of three star sprites.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen {
	public class StarsWidget : MonoBehaviour {
		[SerializeField] private List<UISprite> starsWidgets;

		public void Refresh(Int32 stars) {
			// Clamped first, so 5 shows three stars and -1 shows none.
			stars = NormalizeHelper.NormalizeMinMaxValue(stars, 0, 3);
			for (Int32 i = 0; i < 3; i++) {
				this.starsWidgets[i].gameObject.SetActive(i < stars);
			}
		}
	}
}
