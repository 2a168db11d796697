// Stand-in for the Android runtime-permission plugin (AndroidPermission and its event args). There is no Android
// device here: it answers as a device that has granted every permission, so nothing is ever denied. A check
// reports "already granted"; a request (or a dialog, which leads to a request) reports a result with nothing denied.
using System;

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

	public string[] DeninedPermissions(string[] permissions)
	{
		return new string[0];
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
		if (OnResultAction != null)
			OnResultAction(new ResultEventArgs { denined = new string[0] });
	}

	// The explanation is accepted at once and the permission requested.
	public void ShowDialog(string permission, int requestCode, string title, string message)
	{
		RequestPermission(permission, requestCode);
	}
}
