/*
 * Publishes itself as a static instance in Start, shows or hides the move-back button, and asks
 * PlayFabController to push player stats whenever the app pauses or resumes.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager gamemanager;
    public GameObject movebackbutton;
    void Start()
    {
        gamemanager = this;
    }
    public void MoveBackButtonEnable()
    {
        movebackbutton.SetActive(true);
    }
    public void MoveBackButtonDisable()
    {
        movebackbutton.SetActive(false);
    }
    private void OnApplicationPause(bool pause)
    {
        PlayFabController.PFC.StartCloudUpdatePlayerStats();
    }



}
