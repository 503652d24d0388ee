// Stand-ins for outside plugins that can't be had here: the car-physics plugin (RCC), the Android
// native utility's package check, and the Unity Ads service. Plain stand-ins with the members the
// scripts use; the ad service is ready once initialized and every Show reports Finished.
using System;
using UnityEngine;

/// <summary>The car-physics plugin's camera: it follows playerCar.</summary>
public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}

/// <summary>The car-physics plugin's vehicle controller; driving is not simulated.</summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
}

public class AN_PackageCheckResult
{
	public bool IsSucceeded;
}

public static class AndroidNativeUtility
{
	public static event Action<AN_PackageCheckResult> OnPackageCheckResult;
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId) { initialized = true; Debug.Log("Advertisement.Initialize " + gameId); }
		public static bool IsReady(string placementId = null) { return initialized; }
		public static void Show(string placementId, ShowOptions options = null)
		{
			Debug.Log("Advertisement.Show " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
