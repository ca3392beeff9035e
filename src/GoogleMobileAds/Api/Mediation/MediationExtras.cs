/*
 * Abstract base for mediation settings: subclasses name a builder class for each platform and fill
 * Extras, a string dictionary that starts empty.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
	public abstract class MediationExtras
	{
		public abstract string AndroidMediationExtraBuilderClassName { get; }
		public abstract string IOSMediationExtraBuilderClassName { get; }

		public Dictionary<string, string> Extras { get; protected set; }

		public MediationExtras()
		{
			Extras = new Dictionary<string, string>();
		}
	}
}
