/*
 * A static stopwatch driven by real time since startup. While it runs, each second of real time
 * counts as 1.1 seconds. Time only accumulates when UpdateTimer is called, and GetFormattedTime
 * calls it before splitting the total into minutes, seconds and hundredths. Call ResetTimer before
 * StartTimer. Otherwise fLastTime starts at 0 and the first update adds all the time since
 * startup.
 */
using UnityEngine;
using DungeonDLL;

public class DHGameTimer
{
	protected static float 		fTimeScaleFacter = 1.1f;

	protected static float 		fTimeElapsed;
	protected static float 		fCurrentTime;
	protected static float 		fLastTime;

	protected static bool  		isTimerRunning;

	protected static int  		aHour = 0;
	protected static int  		aMinute = 0;
	protected static int  		aSecond = 0;
	protected static int  		aMillis = 0;

	public static void  UpdateTimer()
	{
		fTimeElapsed = Mathf.Abs(Time.realtimeSinceStartup - fLastTime);

		if (isTimerRunning) 
		{
			// For example, 1 second of real time between updates adds 1.1 seconds to fCurrentTime.
			fCurrentTime += fTimeElapsed * fTimeScaleFacter;
		}

		fLastTime = Time.realtimeSinceStartup;
	}

	public static void ResetTimer()
	{
		aHour = 0;
		aMinute = 0;
		aSecond = 0;
		aMillis = 0;
		fTimeElapsed = 0.0f;
		fCurrentTime = 0.0f;
		fLastTime = Time.realtimeSinceStartup;
	}	

	public static void StartTimer()
	{
		isTimerRunning = true;
	}	

	public static void StopTimer()
	{
		isTimerRunning = false;
	}	

	public static void GetFormattedTime()
	{
		UpdateTimer();

		// For 125.37 seconds: minute = 125 / 60 = 2, second = 125 % 60 = 5, and millis = 12537 %
		// 100 = 37, which holds hundredths of a second.
		aMinute = (int)(fCurrentTime) / 60;
        aMinute = aMinute % 60;
		aSecond = (int)(fCurrentTime) % 60;
		aMillis = (int)(fCurrentTime * 100) % 100;

		if(aMinute >= 60)
		{
			aHour++;
			if(aHour > 24)
				aHour = 24;

			ResetTimer();
		}
	}

	public static int  GetTotalTime()
	{
		return (int)(fCurrentTime);
	}

	/// <summary>
	/// Returns the minute computed by the last GetFormattedTime call, not a fresh reading.
	/// </summary>
	public static float  GetMinute()
	{
		return aMinute;
	}

	public static float  GetSecond()
	{
		return aSecond;
	}
}
