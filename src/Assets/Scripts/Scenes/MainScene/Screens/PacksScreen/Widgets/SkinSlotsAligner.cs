/*
 * Lays slots out in a grid of rowLength columns, filling left to right and then downward, and
 * returns the size of the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.Widgets
{
	public class SkinSlotsAligner : MonoBehaviour
	{
		[SerializeField] private int rowLength = 5;
		[SerializeField] private Vector2 slotSize = new Vector2(100f, 100f);

		public Vector2 Align<T>(List<T> slots) where T : MonoBehaviour
		{
			int index = 0;
			int rowIndex = 0;
			int columnIndex = 0;
			for (index = 0; index < slots.Count; index++)
			{
				rowIndex = index / rowLength;
				columnIndex = index % rowLength;
				slots[index].transform.localPosition = new Vector3(columnIndex * slotSize.x, -rowIndex * slotSize.y, 0);
			}
			// With the defaults, 7 slots place slot 6 at row 1, column 1, which is (100, -100),
			// and the method returns (500, 200). An empty list returns (0, 100), because -1 / 5
			// truncates to 0. rowLength must not be zero.
			return new Vector2(slots.Count < rowLength ? slots.Count * slotSize.x : rowLength * slotSize.x, ((slots.Count - 1) / rowLength + 1) * slotSize.y);
		}
	}
}
