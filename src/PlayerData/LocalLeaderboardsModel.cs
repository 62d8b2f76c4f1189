/*
 * Loads local leaderboards from LocalLeaderboards.json through the injected storage, either
 * blocking or async. Each load replaces the whole list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public class LocalLeaderboardsModel
{
	public const string kFileName = "LocalLeaderboards.json";

	public class ScoreData
	{
		public string playerName;
		public int score;
	}

	public class LeaderboardData
	{
		public string leaderboardId;
		public List<ScoreData> scores = new List<ScoreData>();
	}

	private readonly IFileStorage _fileStorage;

	public LocalLeaderboardsModel(IFileStorage fileStorage)
	{
		_fileStorage = fileStorage;
	}

	/// <summary>
	/// Empty until a load runs; a missing file also gives an empty list, since FromJson builds a
	/// new one.
	/// </summary>
	public List<LeaderboardData> leaderboards { get; private set; } = new List<LeaderboardData>();

	public void Load() => SetLeaderboards(_fileStorage.LoadText(kFileName));

	public async Task LoadAsync() => SetLeaderboards(await _fileStorage.LoadTextAsync(kFileName));

	private void SetLeaderboards(string json)
	{
		leaderboards = IFileStorage.FromJson<List<LeaderboardData>>(json);
		Debug.Log($"[LocalLeaderboardsModel] Loaded {leaderboards.Count} leaderboards");
	}
}
