/*
 * Serves as the base class for the game tests. Each constructor resets the factory singleton and
 * boots the host, and the helpers wrap host commands, scene lookups and the native-call log. The
 * assembly attribute stops parallel runs, because every test shares the static host, factory and
 * call log.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh: a new GameFactory, scene 0, then the main scene.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		// Clearing the private static instance field makes GetInstance build a new factory, so no
		// state carries over from the previous test.
		typeof(GameFactory).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Host.Boot();
		// 12 s covers loading into the main scene, which the loading test shows is done after 1 +
		// 0.6 + 4.4 + 6 = 12 s.
		Host.Wait(12);
	}

	protected static GameFactory Game { get { return GameFactory.GetInstance(); } }
	/// <summary>
	/// Native-layer calls are recorded here as strings; tests clear the list and assert on its
	/// entries.
	/// </summary>
	protected static List<string> Calls { get { return AndroidJavaObject.calls; } }

	protected static string Run(params string[] lines)
	{
		string output = "";
		foreach (string line in lines)
			output += Host.Run(line);
		return output;
	}

	protected static GameObject Obj(string path) { return Host.Find(path); }
	/// <summary>
	/// activeInHierarchy, so an object under an inactive parent counts as hidden.
	/// </summary>
	protected static bool Active(string path) { return Obj(path).activeInHierarchy; }
	protected static string Label(string path) { return Obj(path).GetComponent<UILabel>().text; }

	/// <summary>Logged in with a profile, configuration and coins, as the native layer answers at start.</summary>
	protected static void Login(string coins = "{\"gold\":\"100\",\"silver\":\"50\",\"integral\":\"500\",\"balance\":\"3\"}")
	{
		Run("send SmartFoxCallBack smartCallbackLogin true",
			"send SmartFoxCallBack smartCallbackUserAttribute {\"uid\":\"7\",\"userCode\":\"1007\",\"playerName\":\"Me\",\"playerSex\":\"1\",\"playerPhoto\":\"\",\"loginSp\":\"0\",\"if_vip\":\"0\"}",
			"send SmartFoxCallBack smartCallbackConfigValue {\"roundTime\":\"30\",\"1\":{\"competition_hb_award_min\":\"1\",\"competition_hb_award_max\":\"5\",\"competition_hb_expend_integral\":\"200\",\"competition_integral_expend_gold\":\"20\",\"competition_integral_award_gold\":\"30\",\"award_integral_free\":\"10\",\"award_integral_free_vip\":\"15\",\"expend_silver_pk\":\"1\",\"expendSilver\":\"40\"}}",
			"send SmartFoxCallBack smartCallbackCoinValue " + coins);
		// Cleared so calls made during login never reach a test's assertions.
		Calls.Clear();
	}
}
