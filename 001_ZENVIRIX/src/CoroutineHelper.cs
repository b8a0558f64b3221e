/*
 * Holds Run objects whose onGUIaction is called on each OnGUI pass until the run is aborted, done
 * or has no action; OnGUI only marks such runs done, and Update later removes them.
 */
using UnityEngine;
using System.Collections.Generic;
using Zenrobex.InternalDebug;

public class CoroutineHelper : UnitySingleton<CoroutineHelper>
{
	private List<Run> onGUIObjects = new List<Run>();

	public int ScheduledOnGUIItems { get { return this.onGUIObjects.Count; } }

	/// <summary>
	/// Null is ignored and returned unchanged.
	/// </summary>
	public Run Add(Run run)
	{
		if (run != null)
		{
			this.onGUIObjects.Add(run);
		}
		return run;
	}

	private void OnGUI()
	{
		for (int i = 0; i < this.onGUIObjects.Count; i++)
		{
			var onGuiRun = this.onGUIObjects[i];
			if (!onGuiRun.abort && !onGuiRun.isDone && onGuiRun.onGUIaction != null)
			{
				onGuiRun.onGUIaction();
			}
			else
			{
				onGuiRun.isDone = true;
			}
		}
	}

	private void Update()
	{
		for (int i = this.onGUIObjects.Count - 1; i >= 0; i--)
		{
			if (this.onGUIObjects[i].isDone)
			{
				this.onGUIObjects.RemoveAt(i);
			}
		}
	}
}
