/*
 * Transform helpers for listing children, computing world-space bounds of meshes, walking up to
 * the root and searching children by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace peldador.Utils
{
	public static class TransformExtensions
	{	
		public static IEnumerable<Transform> GetChildren(this Transform parent)
		{
			// childCount is read when this is called, and GetChild runs lazily as the sequence is
			// enumerated.
			return Enumerable.Range(0, parent.childCount).Select(idx => parent.GetChild(idx));
		}
		
		public static IEnumerable<Bounds> GetBounds(this IEnumerable<Transform> transforms)
		{
			foreach (var t in transforms)
			{
				MeshFilter mf = t.GetComponent<MeshFilter>();
				
				bool noMesh = mf == null || mf.sharedMesh == null || mf.sharedMesh.vertices == null || mf.sharedMesh.vertices.Length == 0;
				
				// Transforms without a usable mesh are skipped, so the output can be shorter than
				// the input and is not aligned with it by index.
				if (noMesh)
				{
					continue;	
				}
				
				// Starts as a zero-size box at the first world-space vertex and grows to hold
				// every vertex, giving an axis-aligned box in world space.
				Bounds b = new Bounds(t.TransformPoint(mf.sharedMesh.vertices[0]), Vector3.zero);
				foreach (var v in mf.sharedMesh.vertices)
				{
					b.Encapsulate(t.TransformPoint(v));				
				}
				
				yield return b;
			}
		}
		
		public static Transform GetRoot(this Transform transform)
		{
			Transform root = transform;
			while (root.parent != null)
			{
				root = root.parent;	
			}
			return root;
		}
		
		public static Transform FindChild(this Transform transform, string name, bool recursively)
		{
			if (recursively)
			{
				return FindOnChildrens(transform, name);
			}
			else
			{
				// An instance method takes precedence over an extension in C#, so this calls
				// Transform's own FindChild, not this method.
				return transform.FindChild(name);
			}
		}
		
		private static Transform FindOnChildrens(Transform transform, string name)
		{
			// Depth-first search: each child's name is checked before its subtree, and the first
			// match is returned. The starting transform itself is never checked, and null means no
			// match.
			foreach(var child in transform.GetChildren())
			{
				if (child.name.Equals(name))
				{
					return child;	
				}
				
				var foundTransform = FindOnChildrens(child, name);
				
				if (foundTransform != null)
				{
					return foundTransform;	
				}
			}
			
			return null;
		}
	}
}
