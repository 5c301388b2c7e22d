// Stand-in for the PlayFab client SDK and the game's server: accounts and each player's
// statistics are kept in memory and printed. A call before login fails through the error
// callback, as the service refuses it.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab.ClientModels
{
    public class LoginWithCustomIDRequest
    {
        public string CustomId;
        public bool? CreateAccount;
    }

    public class LoginResult
    {
        public string PlayFabId;
        public bool NewlyCreated;
    }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class UpdatePlayerStatisticsResult { }
}

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;

        public string GenerateErrorReport() => "PlayFab error: " + ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        static readonly Dictionary<string, Dictionary<string, int>> statistics = new Dictionary<string, Dictionary<string, int>>();
        static string player;

        /// <summary>
        /// The callbacks run before this method returns here, unlike the PlayFab SDK, where the
        /// result arrives later, once the web request completes.
        /// </summary>
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            bool created = !accounts.ContainsKey(request.CustomId);
            if (created && request.CreateAccount != true)
            {
                errorCallback(new PlayFabError { ErrorMessage = "no account for custom id " + request.CustomId });
                return;
            }
            if (created)
                accounts[request.CustomId] = (accounts.Count + 1).ToString("X8");
            player = accounts[request.CustomId];
            resultCallback(new LoginResult { PlayFabId = player, NewlyCreated = created });
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (player == null)
            {
                errorCallback(new PlayFabError { ErrorMessage = "not logged in" });
                return;
            }
            if (!statistics.TryGetValue(player, out Dictionary<string, int> stats))
                statistics[player] = stats = new Dictionary<string, int>();
            foreach (StatisticUpdate update in request.Statistics)
                stats[update.StatisticName] = update.Value;
            Console.WriteLine("playfab: player " + player + " statistics " + string.Join(", ", stats.Select(s => s.Key + "=" + s.Value)));
            resultCallback(new UpdatePlayerStatisticsResult());
        }
    }
}
