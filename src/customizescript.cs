/*
 * Drives one stone entry in the customization panel and keeps it in step with PlayerPrefs.
 * Ownership is stored under the stone index as a key. The chosen stone is stored under
 * "chosenspriteindex", which Update reads every frame to colour the selected entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class customizescript : MonoBehaviour
{
    public int stoneindex;
    bool isbought;
    public int price;
    public GameObject custompanel;
    public GameObject shoppanel;
    private void OnEnable()
    {
        // Only a stored value of exactly 1 counts as bought; a missing key or any other value
        // leaves the stone unbought.
        if (PlayerPrefs.HasKey(stoneindex.ToString()))
        {
            if (PlayerPrefs.GetInt(stoneindex.ToString()) == 1)
            {
                isbought = true;
            }
            else
            {
                isbought = false;
            }
        }
        else
        {
            isbought = false;
        }

        // Index 0 gets no price label and no switch between the two elements, so it keeps its
        // scene layout.
        if (stoneindex!=0)
        {
            transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = price + " Gold";
        }

        if (stoneindex != 0)
        {
            if (isbought)
            {

                // Child 1 holds the price element and child 2 the owned element; exactly one of
                // them is shown.
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
            }
            else if (isbought==false)
            {
                
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(2).gameObject.SetActive(false);
            }
           
        }


    }



    public void BuyStone()
    {
        // With 100 gold and a price of 150, needgold is -50, so the shop panel opens instead.
        int needgold = PlayerPrefs.GetInt("gold") - price;
        if (needgold < 0)
        {
            shoppanel.SetActive(true);
            custompanel.SetActive(false);
        }
        else
        {
            // Both gold values are updated, and the stone is marked bought and selected in one
            // step. The elements switch only the next time OnEnable runs.
            GridMngScore.gold = needgold;
            PlayerPrefs.SetInt("gold", needgold);
            PlayerPrefs.SetInt("chosenspriteindex", stoneindex);


            Camera.main.GetComponent<soundmanager>().buynewstonesound();
            PlayerPrefs.SetInt(stoneindex.ToString(), 1);
            custompanel.SetActive(false);
        }


    }
    public void UseStone()
    {
        PlayerPrefs.SetInt("chosenspriteindex", stoneindex);
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("chosenspriteindex")==stoneindex)
        {
            if (stoneindex == 0)
            {
                transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.green;
            }
            else
            {
                transform.GetChild(2).transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.green;
            }
        }
        else if (stoneindex == 0)
        {
            transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.white;

        }
        else
        {
            transform.GetChild(2).transform.GetChild(0).gameObject.GetComponent<Text>().color = Color.white;
        }
    }
}
