/*
 * Holds two UI Text references for a player's name and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class LearderboardListing : MonoBehaviour
{
    public Text playerNameText;
    public Text playerScoreText;
}
