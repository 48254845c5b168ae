// Stand-in for the native popup plug-in: the popup prints its message and stays open until the
// player answers it (the start's `answer yes` or `answer no`).
using System;
using UnityEngine;

public class MobileNativeDialog
{
	static MobileNativeDialog open;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog (string title, string message)
	{
		MonoBehaviour.print ("popup: " + (title + " " + message).Trim ());
		open = this;
	}

	/// <summary>
	/// Answers the open popup; false when none is open.
	/// </summary>
	public static bool Answer (MNDialogResult result)
	{
		MobileNativeDialog dialog = open;
		open = null;
		dialog?.OnComplete?.Invoke (result);
		return dialog != null;
	}
}

public enum MNDialogResult
{
	YES,
	NO
}
