/*
 * On start, if the saved noads value is 1 (an absent key counts as 0), labels the third child
 * "Purchased" and clears this object's EventTrigger entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class noadscontrol : MonoBehaviour
{
    int noads;


    void Start()
    {
        if (PlayerPrefs.HasKey("noads"))
        {
            noads = PlayerPrefs.GetInt("noads");
        }

        if (noads == 1)
        {
            gameObject.transform.GetChild(2).gameObject.GetComponent<Text>().text = "Purchased";
            gameObject.transform.GetComponent<EventTrigger>().triggers.Clear();
        }
    }
    void Update()
    {

    }
}
