/*
 * Logs in to PlayFab once at Start with the device's unique id, creating the account on first use.
 * Awake publishes the component as the static PFC so other scripts can reach it, and
 * StartCloudUpdatePlayerStats sends the two score values held statically in GridMngScore. Every
 * failed call goes to the one error handler, which only logs the report.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

/// <summary>
/// Logs in to PlayFab with this device's id and sends the player's statistics.
/// </summary>
public class PlayFabController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static PlayFabController PFC;

    void Awake() {
        PFC = this;
    }

    void Start() {
        var request = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
        PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnPlayFabError);
    }

    void OnLoginSuccess(LoginResult result) {
        Debug.Log("PlayFab login success");
    }

    void OnPlayFabError(PlayFabError error) {
        Debug.Log(error.GenerateErrorReport());
    }

    //faydalı
    public void StartCloudUpdatePlayerStats() {
        // The values are read when the call is made, so a later change to GridMngScore needs
        // another call to reach the server.
        PlayFabClientAPI.UpdatePlayerStatistics(new UpdatePlayerStatisticsRequest {
            Statistics = new List<StatisticUpdate> {
                new StatisticUpdate { StatisticName = "maxscore", Value = GridMngScore.maxscore },
                new StatisticUpdate { StatisticName = "gold", Value = GridMngScore.gold },
            }
        }, result => Debug.Log("User statistics updated"), OnPlayFabError);
    }
}
