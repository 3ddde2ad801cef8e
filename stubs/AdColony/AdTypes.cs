// Stand-in for the AdColony plugin: the option, zone and ad types that IAds takes and returns.
namespace AdColony
{
	public class AppOptions
	{
	}

	public class AdOptions
	{
	}

	public class Zone
	{
	}

	public class InterstitialAd
	{
		internal InterstitialAd (string id, string zoneId)
		{
			Id = id;
			ZoneId = zoneId;
		}

		/// <summary>
		/// The id that DestroyAd takes.
		/// </summary>
		public string Id { get; private set; }

		public string ZoneId { get; private set; }
	}
}
