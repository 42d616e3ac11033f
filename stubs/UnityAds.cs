// Stand-in for the Unity Ads service (UnityEngine.Advertisements), an ad network that cannot be had
// here: an ad is ready once the service is initialised, and showing it plays at once to `result`.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		private static bool initialized;

		// How the next ads end; a test may set another result.
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId){
			initialized = true;
		}

		public static bool isReady(){
			return initialized;
		}

		public static bool IsReady(){
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options){
			Debug.Log("Ad played: " + result);
			if(options.resultCallback != null){
				options.resultCallback(result);
			}
		}

		// Back to a service that is not initialised, whose ads play to the end.
		public static void Reset(){
			initialized = false;
			result = ShowResult.Finished;
		}
	}
}
