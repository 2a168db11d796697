// Stand-in for the Google Play services Java binding types that src's Com/Google/Android/Gms interfaces name but
// src does not hold (Status, PendingResult<R>, GoogleApiClient, Stats_LoadPlayerStatsResultObject). There is no
// Play services here; no game code calls them, so they carry no members.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
