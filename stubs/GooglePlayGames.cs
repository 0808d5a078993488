// Stand-in for the Google Play Games plug-in: the empty shells that src/GooglePlayGames needs to
// compile, and a plain stand-in of the sign-in, leaderboard and saved-game service with only the
// members GPGSManager calls. Sign-in succeeds as a local player; scores are kept in memory (best
// per board); saved games are kept in a plain file beside the prefs file ("<prefs file>.saves"),
// one "name<TAB>data" line each. What happens is printed through Host.Print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        readonly SavedGameClient savedGame;
        bool signedIn;

        PlayGamesPlatform()
        {
            savedGame = new SavedGameClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get { return instance; }
        }

        public SavedGameClient SavedGame
        {
            get { return savedGame; }
        }

        internal bool SignedIn
        {
            get { return signedIn; }
        }

        /// <summary>
        /// The callback runs at once, inside this call, and always gets true; the plug-in answers
        /// later and can report false when sign-in fails.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            if (!signedIn)
                Host.Print("[play games] signed in as local player");
            signedIn = true;
            if (callback != null)
                callback(true);
        }

        // Keeps the best score per board; refused before sign-in.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!signedIn)
            {
                Host.Print("[play games] score not posted: not signed in");
                if (callback != null)
                    callback(false);
                return;
            }
            long best;
            // Here a higher score always counts as better, while a real leaderboard can also be
            // set to rank lower scores first.
            if (!bestScores.TryGetValue(board, out best) || score > best)
                bestScores[board] = score;
            Host.Print("[play games] score " + score + " posted to " + board + " (best " + bestScores[board] + ")");
            if (callback != null)
                callback(true);
        }

        /// <summary>
        /// Prints the stored best score as a one-line board instead of opening the Play Games
        /// leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string board)
        {
            long best;
            if (!signedIn)
                Host.Print("[play games] leaderboard not shown: not signed in");
            else if (bestScores.TryGetValue(board, out best))
                Host.Print("[play games] leaderboard " + board + ": 1. local player " + best);
            else
                Host.Print("[play games] leaderboard " + board + ": no scores");
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError,
        BadInputError
    }

    public enum SelectUIStatus
    {
        SavedGameSelected,
        UserClosedUI
    }

    public class SavedGameMetadata
    {
        readonly string filename;

        internal SavedGameMetadata(string filename)
        {
            this.filename = filename;
        }

        public string Filename
        {
            get { return filename; }
        }
    }

    public class SavedGameClient
    {
        readonly PlayGamesPlatform platform;

        internal SavedGameClient(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        static string FilePath
        {
            get { return ObscuredPrefs.FilePath + ".saves"; }
        }

        // Opens the saved game with this name, a new empty one if there is none yet.
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            if (!platform.SignedIn)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            // Success comes at once with fresh metadata, and no device and cloud copies can
            // disagree here, so there is never a conflict to resolve.
            callback(SavedGameRequestStatus.Success, new SavedGameMetadata(filename));
        }

        public void CommitUpdate(SavedGameMetadata game, byte[] data, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            if (!platform.SignedIn)
            {
                callback(SavedGameRequestStatus.AuthenticationError, game);
                return;
            }
            Dictionary<string, string> games = ReadAll();
            games[game.Filename] = Encoding.UTF8.GetString(data);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> e in games)
                sb.Append(ObscuredPrefs.Escape(e.Key)).Append('\t').Append(ObscuredPrefs.Escape(e.Value)).Append('\n');
            // Rewrites the whole local file with every stored game, where the plug-in sends only
            // this game to the Play Games service.
            File.WriteAllText(FilePath, sb.ToString());
            Host.Print("[play games] saved game '" + game.Filename + "' written (" + data.Length + " bytes)");
            callback(SavedGameRequestStatus.Success, game);
        }

        /// <summary>
        /// Stands in for the player's choice in the saved-game list: the saved game named
        /// savedGameName is chosen if there is one, else the list is closed (a cancel).
        /// </summary>
        public void ShowSelectSavedGameUI(string uiTitle, string savedGameName, Action<SelectUIStatus, SavedGameMetadata> callback)
        {
            if (platform.SignedIn && ReadAll().ContainsKey(savedGameName))
            {
                Host.Print("[play games] " + uiTitle + ": saved game '" + savedGameName + "' chosen");
                callback(SelectUIStatus.SavedGameSelected, new SavedGameMetadata(savedGameName));
            }
            else
            {
                Host.Print("[play games] " + uiTitle + ": no saved game chosen");
                callback(SelectUIStatus.UserClosedUI, null);
            }
        }

        public void ReadBinaryData(SavedGameMetadata game, Action<SavedGameRequestStatus, byte[]> callback)
        {
            string data;
            if (!platform.SignedIn)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            if (game == null || !ReadAll().TryGetValue(game.Filename, out data))
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            Host.Print("[play games] saved game '" + game.Filename + "' read (" + bytes.Length + " bytes)");
            callback(SavedGameRequestStatus.Success, bytes);
        }

        static Dictionary<string, string> ReadAll()
        {
            Dictionary<string, string> games = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab >= 0)
                        games[ObscuredPrefs.Unescape(line.Substring(0, tab))] = ObscuredPrefs.Unescape(line.Substring(tab + 1));
                }
            }
            return games;
        }
    }
}
