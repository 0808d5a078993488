using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Play Games services: signs in when it starts, posts the furthest stage to the ranking
/// leaderboard, and keeps the '%' save string in a saved game. A single instance persists across
/// scenes.
/// </summary>
public class GPGSManager : MonoBehaviour
{
    private const string cloudSaveName = "CloudSave";

    private static GPGSManager instance;

    public static GPGSManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Keeps a single instance across scene loads; any later copy destroys itself.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    private void Start()
    {
        PlayGamesPlatform.Instance.Authenticate((success) =>
        {
            Debug.Log("GPGS sign-in: " + success);
        });
    }

    /// <summary>
    /// The leaderboard is shown once the score has been reported.
    /// </summary>
    public void PostRankScoreToLeaderBoard()
    {
        PlayGamesPlatform.Instance.ReportScore(DataManager.Instance.furthestStage, GPGSIds.leaderboard_ranking_new, (success) =>
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_ranking_new);
        });
    }

    public void SaveCloud()
    {
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(cloudSaveName, DataSource.ReadCacheOrNetwork, (status, game) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                Debug.Log("Cloud save failed: " + status);
                return;
            }
            byte[] data = Encoding.UTF8.GetBytes(SaveAndLoad.Instance.GetSaveString());
            PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, data, (commitStatus, committed) =>
            {
                Debug.Log("Cloud save: " + commitStatus);
            });
        });
    }

    /// <summary>
    /// The chosen saved game replaces the current progress, is kept as the local save, and the game
    /// quits so the next start loads it, as RewardForBug does after it changes the save.
    /// </summary>
    public void ShowSelectUI()
    {
        PlayGamesPlatform.Instance.SavedGame.ShowSelectSavedGameUI("Cloud Load", cloudSaveName, (uiStatus, game) =>
        {
            if (uiStatus != SelectUIStatus.SavedGameSelected)
                return;
            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, (status, data) =>
            {
                if (status != SavedGameRequestStatus.Success)
                {
                    Debug.Log("Cloud load failed: " + status);
                    return;
                }
                SaveAndLoad.Instance.LoadFromString(Encoding.UTF8.GetString(data));
                SaveAndLoad.Instance.SaveData();
                Application.Quit();
            });
        });
    }
}
