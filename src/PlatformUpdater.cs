/*
 * Advances the platform once per Zenject tick, passing Unity's frame delta time, and skips a null
 * platform.
 */
using OculusStudios.Platform.Core;
using UnityEngine;
using Zenject;

public class PlatformUpdater : ITickable
{
    private IPlatform platform;

    public PlatformUpdater(IPlatform platform)
    {
        this.platform = platform;
    }

    public void Tick()
    {
        platform?.Tick(Time.deltaTime);
    }
}
