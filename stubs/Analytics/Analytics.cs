// Stand-ins for the analytics, feature-flag and GraphQL services, which are not here: the
// dispatchers log what they would send.
using OSCE.Analytics;
using UnityEngine;

namespace OSCE.Analytics
{
	public class AnalyticsManager : MonoBehaviour
	{
		public static AnalyticsManager Instance { get; private set; }

		void Awake()
		{
			Instance = this;
		}
	}
}

namespace BeatGames.Analytics
{
	public class AnalyticsEventsDispatcher
	{
		readonly string _accessToken;

		public AnalyticsEventsDispatcher(AnalyticsManager analyticsManager, string accessToken)
		{
			_accessToken = accessToken;
		}

		public void SendEvent(string eventName, int durationMS) =>
				Debug.Log($"[Analytics] Sending {eventName} ({durationMS} ms) with token {_accessToken}");
	}
}

namespace BeatSaber.FeatureFlags
{
	public interface IFeatureFlagService
	{
	}

	public class FeatureFlags
	{
	}

	public class FeatureFlagService : IFeatureFlagService
	{
	}

	public class MockFeatureFlagService : IFeatureFlagService
	{
	}
}

namespace BeatSaber.Analytics.Gameplay
{
	using BeatSaber.FeatureFlags;

	public interface IGameplayEventsDispatcher
	{
	}

	public class GameplayEventsDispatcher : IGameplayEventsDispatcher
	{
		public GameplayEventsDispatcher(IFeatureFlagService featureFlagService, AnalyticsManager analyticsManager, string graphAppId)
		{
		}
	}

	public class NoopGameplayEventsDispatcher : IGameplayEventsDispatcher
	{
	}
}

namespace BeatSaber.GraphQL
{
	public class GraphQLClientProviderInstallerSO : ScriptableObject
	{
		public void InstallBindings() => Debug.Log("[GraphQL] The GraphQL service is not here: no client provider bound");
	}
}
