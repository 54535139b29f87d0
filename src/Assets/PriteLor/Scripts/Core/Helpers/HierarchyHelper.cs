/*
 * Static helpers for a GameObject hierarchy: they toggle the active state of batches of objects,
 * shift or rebase the depth of every UIWidget under a root, and collect descendants that carry
 * UIWidget, UIRect or any Component type. The collectors built on GetComponentsInChildren pass
 * includeInactive as true, so disabled descendants are gathered too. The two depth methods pass no
 * flag, so they touch only active widgets. GetFirstComponentsInChildren walks the tree itself and
 * stops descending at the first match on each branch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class HierarchyHelper
	{
		#region SetActive

		public static void SetActive(bool state, params MonoBehaviour[] objects)
		{
			foreach (var o in objects)
			{
				o.gameObject.SetActive(state);
			}
		}

		public static void SetActive(bool state, params GameObject[] objects)
		{
			foreach (var o in objects)
			{
				o.SetActive(state);
			}
		}

		#endregion

		/// <summary>
		/// Adds the same signed delta to every active widget under root, root included, so their
		/// relative order is kept; depth 5 with delta 100 becomes 105.
		/// </summary>
		public static void ShiftChildrenWidgetsDepth(GameObject root, int deltaDeapth)
		{
			var widgets = root.GetComponentsInChildren<UIWidget>();
			foreach (var widget in widgets)
			{
				widget.depth += deltaDeapth;
			}
		}

		/// <summary>
		/// Moves each widget into the hundred block chosen by the delta and keeps only its position
		/// within its own block. A delta of 250 truncates to 200, so depth 317 keeps remainder 17
		/// and becomes 217, and depth 5 becomes 205. Integer division truncates toward zero, so a
		/// delta of -150 gives -100.
		/// </summary>
		public static void SetHundredRelativeChildrenWidgetsDepth(GameObject root, int deltaDeapth)
		{
			var widgets = root.GetComponentsInChildren<UIWidget>();
			int quotient = deltaDeapth/100; 
			deltaDeapth = quotient*100; // по идее, hdepth мы будем реально сдвигать только на большие чем 100 суммы, поэтому нужно округлить чтобы не было проблем остатком
			foreach (var widget in widgets)
			{
				int reminder = widget.depth%100; // остаток от деления - значения индексов на которые он должен стоять после сдвига
				widget.depth = reminder + deltaDeapth;
			}
		}

		/// <summary>
		/// Returns the GameObject of every UIWidget under each source, inactive ones included. An
		/// object appears once for each widget it holds, and again for each further source whose
		/// subtree contains it.
		/// </summary>
		public static List<GameObject> GetAllChildWidgets(IEnumerable<GameObject> source)
		{
			var result = new List<GameObject>();
			foreach (var go in source)
			{
				var widgets = go.GetComponentsInChildren<UIWidget>(true);
				foreach (var widget in widgets)
				{
					result.Add(widget.gameObject);
				}
			}
			return result;
		}
		
		public static List<GameObject> GetAllChildWidgets(params GameObject[] source)
		{
			var result = new List<GameObject>();
			foreach (var go in source)
			{
				var widgets = go.GetComponentsInChildren<UIWidget>(true);
				foreach (var widget in widgets)
				{
					result.Add(widget.gameObject);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Collects the same way as GetAllChildWidgets, but for any Component type T instead of
		/// UIWidget.
		/// </summary>
		public static List<GameObject> GetAllChildWithComponent<T>(params GameObject[] source) where T: Component
		{
			var result = new List<GameObject>();
			foreach (var go in source)
			{
				var components = go.GetComponentsInChildren<T>(true);
				foreach (var comp in components)
				{
					result.Add(comp.gameObject);
				}
			}
			return result;
		}
		
		public static List<T> GetAllChildWidgets<T>(IEnumerable<GameObject> source) where T : Component
		{
			var result = new List<T>();
			foreach (var go in source)
			{
				var widgets = go.GetComponentsInChildren<T>(true);
				foreach (var widget in widgets)
				{
					result.Add(widget);
				}
			}
			return result;
		}

		public static List<T> GetAllChildWidgets<T>(params GameObject[] source) where T : Component
		{
			var result = new List<T>();
			foreach (var go in source)
			{
				var widgets = go.GetComponentsInChildren<T>(true);
				foreach (var widget in widgets)
				{
					result.Add(widget);
				}
			}
			return result;
		}
		
		/// <summary>
		/// For each source component, returns the objects holding the topmost UIRect on every
		/// branch below it, the component's own object included. UIRects nested under a match are
		/// not returned.
		/// </summary>
		public static List<GameObject> GetFirstChildWidgets(IEnumerable<Component> source)
		{
			var result = new List<GameObject>();
			
			foreach (var component in source)
			{
				var widgets = GetFirstComponentsInChildren<UIRect>(component.gameObject);
				foreach (var widget in widgets)
				{
					result.Add(widget.gameObject);
				}
			}
			return result;
		}
		
		public static List<T> GetFirstComponentsInChildren<T>(GameObject gameObject) where T : MonoBehaviour
		{
			var list = new List<T>();
			GetFirstComponentsInChildrenInternal(gameObject, list);
			return list;
		}

 		/// <summary>
 		/// Searches depth-first: a match on an object is recorded and that object's subtree is
 		/// skipped; otherwise each child is searched in transform order. Inactive objects are not
 		/// filtered out on this path.
 		/// </summary>
 		private static void GetFirstComponentsInChildrenInternal<T>(GameObject gameObject, List<T> components) where T : MonoBehaviour
 		{
 			var component = gameObject.GetComponent<T>();
			
 			if (component != null)
 			{
 				components.Add(component);
 				return;
 			}
			
 			foreach (Transform child in gameObject.transform)
 			{
 				GetFirstComponentsInChildrenInternal(child.gameObject, components);
 			}
 		}
	}
}
