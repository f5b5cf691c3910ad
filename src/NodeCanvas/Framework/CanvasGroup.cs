/*
 * Serializable data for a named, colored rectangle on a canvas; the two-argument constructor
 * leaves color at its default.
 */
using System;
using UnityEngine;

namespace NodeCanvas.Framework
{
	//Defines a canvas group
	[Serializable]
	public class CanvasGroup
	{
		public string name;
		public Rect rect;
		public Color color;

		public CanvasGroup() {}

		public CanvasGroup(Rect rect, string name){
			this.rect = rect;
			this.name = name;
		}
	}
}
