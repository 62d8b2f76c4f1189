/*
 * Binds the Inspector-assigned leaderboard settings and one shared LocalLeaderboardsModel, which
 * LocalLeaderboardsAsyncLoader resolves and loads.
 */
using Zenject;
using UnityEngine;

public class LocalLeaderboardsInstaller : MonoInstaller
{
	[SerializeField] LocalLeaderboardsSettingsSO _localLeaderboardsSettings;

	public override void InstallBindings()
	{
		Container.Bind<LocalLeaderboardsSettingsSO>().FromInstance(_localLeaderboardsSettings).AsSingle();
		Container.Bind<LocalLeaderboardsModel>().AsSingle();
	}
}
