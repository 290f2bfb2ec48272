// Stand-in for the GameCircle sign-in, achievements and cloud-save service (plain): Init makes the
// service ready; achievement progress and synced numbers are kept in memory.
using System;
using System.Collections.Generic;

public static class AGSClient
{
	private static bool ready;

	public static event Action ServiceReadyEvent;
	public static event Action<string> ServiceNotReadyEvent;

	public static void Init(bool usesLeaderboards, bool usesAchievements, bool usesWhispersync)
	{
		ready = true;
		ServiceReadyEvent?.Invoke();
	}

	public static bool IsServiceReady()
	{
		return ready;
	}

	/// <summary>
	/// For the host: the service goes away, as when the player signs out.
	/// </summary>
	public static void Shutdown()
	{
		ready = false;
		ServiceNotReadyEvent?.Invoke("shut down");
	}
}

public static class AGSAchievementsClient
{
	/// <summary>
	/// The last progress, in percent, reported for each achievement.
	/// </summary>
	public static readonly Dictionary<string, float> progress = new Dictionary<string, float>();

	public static void UpdateAchievementProgress(string achievementId, float percent)
	{
		progress[achievementId] = percent;
	}
}

public static class AGSWhispersyncClient
{
	public static AGSGameDataMap GetGameData()
	{
		return new AGSGameDataMap();
	}
}

public class AGSGameDataMap : IDisposable
{
	internal static readonly Dictionary<string, int> numbers = new Dictionary<string, int>();

	public AGSSyncableNumber GetLatestNumber(string name)
	{
		return new AGSSyncableNumber(name);
	}

	public void Dispose()
	{
	}
}

public class AGSSyncableNumber : IDisposable
{
	private readonly string name;

	internal AGSSyncableNumber(string name)
	{
		this.name = name;
	}

	public int AsInt()
	{
		AGSGameDataMap.numbers.TryGetValue(name, out int value);
		return value;
	}

	public void Set(int value)
	{
		AGSGameDataMap.numbers[name] = value;
	}

	public void Dispose()
	{
	}
}
