/*
 * Picks the localization language: the language from the game settings once the player has chosen
 * one, otherwise the platform user's locale.
 */
using OculusStudios.Platform.Core;
using BGLib.Polyglot;
using Zenject;

public class LanguageFactory : IFactory<LocalizationLanguage>
{
	private readonly PlayerDataModel _playerDataModel;
	private readonly SettingsManager _settingsManager;
	private readonly IPlatform _platform;

	public LanguageFactory(PlayerDataModel playerDataModel, SettingsManager settingsManager, IPlatform platform)
	{
		_playerDataModel = playerDataModel;
		_settingsManager = settingsManager;
		_platform = platform;
	}

	public LocalizationLanguage Create()
	{
		// The didSelectLanguage flag decides; the settings language is ignored until the player
		// has made a choice.
		return _playerDataModel.playerData.didSelectLanguage
				? _settingsManager.settings.misc.language.ToLocalizationLanguage()
				: _platform.user.GetLocale().ToLocalizationLanguage();
	}
}
