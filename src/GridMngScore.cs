/*
 * Keeps score, gold and best score as static totals loaded from PlayerPrefs at start. Every frame,
 * setdenemescore folds in the stone counters that other code fills, saves the results and zeroes
 * the counters so each batch counts only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridMngScore : MonoBehaviour {
	public static int firstnormal,
                    secondnormal,
                    secondstar,
                    score, normalstonenumberdeneme, starstonenumberdeneme, gold,
                    maxscore, ingamescore, firststar = 3;

    // Use this for initialization
    void Start () {
        score = PlayerPrefs.GetInt("scoreingame");
        gold = PlayerPrefs.GetInt("gold");
        maxscore = PlayerPrefs.GetInt("maxscore");
    }

    // Update is called once per frame
    void Update () {
        setdenemescore();
    }

    //faydalı
    public static void setdenemescore() {
        PlayerPrefs.SetInt("scoreingame", score);
        gold = gold + starstonenumberdeneme;
        PlayerPrefs.SetInt("gold",gold);
        // Example: 2 star and 3 normal stones add 2*(2+3)*10 = 100; with no star stones nothing is
        // added, whatever the normal count.
        score = score + starstonenumberdeneme * (starstonenumberdeneme + normalstonenumberdeneme) * 10;
        starstonenumberdeneme = 0;
        normalstonenumberdeneme = 0;
        if (score > maxscore) {
            maxscore = score;
            PlayerPrefs.SetInt("maxscore", maxscore);
        }
    }

}
