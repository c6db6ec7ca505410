// Stand-in for Unity Ads: no ad network is reached; an ad shown is a console line and a count.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		/// <summary>How many ads were shown.</summary>
		public static int shown { get; private set; }

		public static void Initialize(string gameId, bool testMode) { ready = true; }

		public static bool IsReady() { return ready; }

		public static void Show()
		{
			shown++;
			Host.Output.WriteLine("ad shown");
		}

		internal static void Reset()
		{
			ready = false;
			shown = 0;
		}
	}
}
