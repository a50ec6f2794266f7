/*
 * Declares only enumerations with no behavior: an ad location setting, analytics record results,
 * log levels and gender, plus tween direction and enable and disable conditions.
 */
using UnityEngine;
using Analytics;
public enum MoPubLocationAwareness
{
	TRUNCATED,
	DISABLED,
	NORMAL
}
namespace Analytics
{
	public enum EventRecordStatus
	{
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed
	}
	public enum LogLevel
	{
		None,
		CriticalOnly,
		Debug,
		All
	}
	public enum UserGender
	{
		None,
		Male,
		Female
	}
}
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward use -1 and 1, matching the signs used in DisableCondition.
		/// </summary>
		Reverse=-1,
		Toggle=0,
		Forward=1
	}
	public enum DisableCondition
	{
		DisableAfterReverse=-1,
		DoNotDisable=0,
		DisableAfterForward=1
	}
	public enum EnableCondition
	{
		DoNothing=0,
		EnableThenPlay=1
	}
}
