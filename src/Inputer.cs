/*
 * Describes a touch source that exposes its current touches by count and index.
 */
using UnityEngine;

internal interface Inputer
{
	int touchCount{get; }

	MyInput.Touch[] touches{ get; }
	
	MyInput.Touch GetTouch(int index);
}
