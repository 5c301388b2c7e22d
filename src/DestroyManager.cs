/*
 * Counts a stone as normal or star when its removal starts, then shrinks it every frame until it
 * is small enough to destroy.
 */
using UnityEngine;

public class DestroyManager : MonoBehaviour
{
    bool destroy;
    public void DestroyThis()
    {
        // No children adds to the normal count; any child adds to the star count.
        if (gameObject.transform.childCount==0)
        {
            GridMngScore.normalstonenumberdeneme += 1;
        }
        if (gameObject.transform.childCount>0)
        {
            GridMngScore.starstonenumberdeneme += 1;
        }
        destroy = true;
    }
    private void Update()
    {
        if (destroy)
        {
            gameObject.GetComponent<RectTransform>().localScale -= new Vector3(0.05f, 0.05f, 0.05f);
        }
        // This runs whether or not the flag is set. Starting from scale 1, taking 0.05 per frame
        // gets below 0.2 after about 17 frames.
        if (gameObject.GetComponent<RectTransform>().localScale.x<0.2f)
            
            {
            if (gameObject.GetComponent<RectTransform>().localScale.y < 0.2f)

            {
                if (gameObject.GetComponent<RectTransform>().localScale.z < 0.2f)

            {
                    destroy = false;
                    Destroy(gameObject);
                }
            }
        }
        
    }
}
