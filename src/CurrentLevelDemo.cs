/*
 * On Start, sends the current MadLevel level name to every listener wired to the OnInit string
 * event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class CurrentLevelDemo : MonoBehaviour {

	public CurrentLevelDemo.StringEvent OnInit;

	/// <summary>
	/// Marked Serializable so Unity can save this generic event and show it in the inspector.
	/// </summary>
	[Serializable]
	public class StringEvent : UnityEvent<string> { }

    void Start()
    {
		if (this.OnInit != null) {
			this.OnInit.Invoke (MadLevelManager.MadLevel.currentLevelName);
		}    
    }
}
