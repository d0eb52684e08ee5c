/*
 * Extension helpers for GameObjects. They switch active state only when it differs, clone an
 * object under a new parent with a reset local transform, create an empty child set up the same
 * way, and reorder children by a comparison. The typed clone and the list activation each build on
 * their single-object counterparts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GarvelinGameObjectExtensions
{
		public static void EnsureActive (this GameObject thisGameObject, bool shouldBeActive = true)
		{
				// Checking activeSelf first skips the SetActive call when the object is already in
				// the requested state.
				if (thisGameObject.activeSelf != shouldBeActive) {
						thisGameObject.SetActive (shouldBeActive);
				}
		}

		public static void EnsureActive (this List<GameObject> thisListOfGameObjects, bool shouldBeActive)
		{
				for (int i = 0; i < thisListOfGameObjects.Count; i++) {
						thisListOfGameObjects [i].EnsureActive (shouldBeActive);		
				}
		}

		public static T InstantiateClone<T> (this GameObject thisGameObject, GameObject newParent = null) where T : Component
		{
				GameObject clone = thisGameObject.InstantiateClone (newParent);
				// GetComponent returns null when the clone has no component of type T.
				return clone.GetComponent<T> ();
		}

		public static GameObject InstantiateClone (this GameObject thisGameObject, GameObject newParent = null)
		{
				GameObject clone = GameObject.Instantiate (thisGameObject);
				Transform t = clone.transform;
				if (newParent != null) {
						// Assigning transform.parent keeps the world pose, so the local resets
						// below are what place the clone at the parent's origin. With no parent,
						// local equals world, and the clone ends up at the world origin.
						t.parent = newParent.transform;
						clone.layer = newParent.layer;
				}
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
				return clone;
		}
	
		public static void SortChildren<T> (this GameObject thisGameObject, Comparison<T> Compare) where T : MonoBehaviour
		{
	
				List<T> children = new List<T> ();
				for (int i=0; i < thisGameObject.transform.childCount; i++) {
						Transform t = thisGameObject.transform.GetChild (i);
						T child = t.GetComponent<T> ();
						if (child != null) {
								children.Add (child);	
						}
				}
				// If Compare throws, the error is logged and the children are re-parented in
				// whatever order the list is left in.
				try {
						children.Sort (Compare);
				} catch {
						Debug.LogError ("Sorting game object children failed - ", thisGameObject);
				}
				// Every matching child is detached, then all are re-attached in list order. Each
				// re-attach appends as the last sibling, so the final sibling order follows the
				// sorted list. Children without T stay ahead of them.
				foreach (T child in children) {
						child.gameObject.transform.parent = null;
				}
				foreach (T child in children) {
						child.gameObject.transform.parent = thisGameObject.transform;
				}
		}

		public static GameObject CreateNewChild (this GameObject thisGameObject, string name)
		{
				GameObject clone = new GameObject (name);
				Transform t = clone.transform;
				t.parent = thisGameObject.transform;
				clone.layer = thisGameObject.layer;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
				return clone;
		}
}
