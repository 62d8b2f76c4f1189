// Stand-in for the storefront platform SDK: its interfaces, a mocked platform and a local platform
// in place of the Steam client, which is not here. The Steam stand-in refuses app id 0, takes the
// locale from the machine and hands out a token made on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace OculusStudios.Platform.Core
{
	public interface IPlatformLogger
	{
		void LogError(string message);
		void LogInfo(string message);
		void LogVerbose(string message);
		void LogSensitive(string message);
		void LogWarning(string message);
	}

	public interface IPlatformUser
	{
		string GetLocale();
		Task<string> GetXPlatformAccessTokenAsync(bool forceRefresh);
	}

	public interface IPlatform
	{
		IPlatformUser user { get; }
		void Tick(float deltaTime);
	}

	public class PlatformInitParams
	{
		public long appId;
		public IPlatformLogger logger;
		public string graphApiUrl;
		public string graphAppId;
		public HashSet<string> achievementIdDefinitions;
	}

	public class LocalPlatform : IPlatform, IPlatformUser
	{
		readonly PlatformInitParams _initParams;

		public LocalPlatform(PlatformInitParams initParams)
		{
			_initParams = initParams;
			initParams.logger.LogInfo($"Initialized app {initParams.appId} with {initParams.achievementIdDefinitions.Count} achievements, graph {initParams.graphApiUrl} ({initParams.graphAppId})");
		}

		public IPlatformUser user => this;

		public int tickCount { get; private set; }

		public void Tick(float deltaTime)
		{
			if (tickCount++ % 500 == 0)
			{
				_initParams.logger.LogInfo($"Tick {tickCount} ({deltaTime * 1000:0} ms)");
			}
		}

		public string GetLocale() => CultureInfo.CurrentUICulture.Name;

		public async Task<string> GetXPlatformAccessTokenAsync(bool forceRefresh)
		{
			await Task.Yield();
			return $"local-{_initParams.appId}-{Guid.NewGuid():N}";
		}
	}

	public static class MockedPlatformFactory
	{
		public static Task<IPlatform> CreateAsync(PlatformInitParams initParams) =>
				Task.FromResult<IPlatform>(new LocalPlatform(initParams));
	}
}

namespace OculusStudios.Platform.Steam
{
	using OculusStudios.Platform.Core;

	public static class SteamPlatformFactory
	{
		public static async Task<IPlatform> CreateAsync(PlatformInitParams initParams)
		{
			await Task.Yield();
			if (initParams.appId == 0)
			{
				throw new InvalidOperationException("The Steam client refused app id 0");
			}
			return new LocalPlatform(initParams);
		}
	}
}
