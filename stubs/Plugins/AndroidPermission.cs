// Stand-in for the Android runtime-permission plugin (AndroidPermission and its event args). There is no Android
// device here: it answers as a fresh install, where a runtime permission is denied until it is requested, and the
// player allows each request. The install's grants are kept in a file in the app's data folder. A check reports
// "already granted"; a request (or a dialog, which leads to a request) grants and reports a result with nothing denied.
using System;
using System.IO;
using System.Linq;

public class CheckEventArgs
{
	public string permission;
}

public class ResultEventArgs
{
	public string[] denined;
}

public class ErrorEventArgs
{
}

public class AndroidPermission
{
	public Action<CheckEventArgs> OnCheckAlreadyAction;
	public Action<CheckEventArgs> OnCheckExplainAction;
	public Action<CheckEventArgs> OnCheckNonExplainAction;
	public Action<ErrorEventArgs> OnCheckFailedAction;
	public Action<ResultEventArgs> OnResultAction;

	public void Init()
	{
	}

	static string Granted { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "permissions.txt"); } }

	public string[] DeninedPermissions(string[] permissions)
	{
		return permissions.Except(File.Exists(Granted) ? File.ReadAllLines(Granted) : new string[0]).ToArray();
	}

	public void CheckPermission(string permission, int requestCode)
	{
		if (OnCheckAlreadyAction != null)
			OnCheckAlreadyAction(new CheckEventArgs { permission = permission });
	}

	public void RequestPermission(string permission, int requestCode)
	{
		RequestPermissions(new string[] { permission }, requestCode);
	}

	public void RequestPermissions(string[] permissions, int requestCode)
	{
		File.AppendAllLines(Granted, permissions);
		if (OnResultAction != null)
			OnResultAction(new ResultEventArgs { denined = new string[0] });
	}

	// The explanation is accepted at once and the permission requested.
	public void ShowDialog(string permission, int requestCode, string title, string message)
	{
		RequestPermission(permission, requestCode);
	}
}
