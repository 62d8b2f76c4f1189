using UnityEngine;

/// <summary>
/// What the mock content model starts with in test runs.
/// </summary>
public class MockPlatformAdditionalContentModelInitialDataSO : ScriptableObject
{
}
