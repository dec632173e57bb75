/*
 * Concrete rater singleton that feeds session statistics from SessionInfo and the scene's
 * RaterExample window into the shared rating logic; analytics events are accepted but discarded.
 */
using UnityEngine;
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;

namespace MIVEFEN.Rater.Example
{
	public class StandardRater : StandardRaterBase<StandardRater>
	{
		public override void Init()
		{
			Init(
				() => SessionInfo.Session,
				() => SessionInfo.GameCounter,
				() => SessionInfo.GameBalance,
				() => SessionInfo.WonInARow,
				() => CanShowRaterWindow(),
				() => ShowRaterWindow());
			SetAnalyticsAction (ReportToAnalytics);
		}

		bool CanShowRaterWindow()
		{
			// Unity's bool conversion treats a missing or destroyed window object as false.
			return RaterExample.instance != null && RaterExample.instance.raterWindow;
		}


		void ShowRaterWindow()
		{
			RaterExample.instance.raterWindow.SetActive(true);
		}

		void ReportToAnalytics(string category, string action)
		{
		}
	}
}
