/*
 * Handles drops onto one grid cell, placing either the two-stone piece waiting at the spawn point
 * or a single dragged stone. A pair is placed only when the neighbour cell chosen by
 * StoneScript.angle is on the board and empty. On success the stones are reparented and centred,
 * matching colours are cleared through gridControl, and a new piece spawns after a short preview
 * animation. The static lists are shared by every cell and keep the stones of the last drop in
 * movebacktemp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class drophandler : MonoBehaviour,IDropHandler
{
    /// <summary>
    /// Assigned from StoneScript.itemsDragged, so it refers to that same list and empties whenever
    /// that list is cleared.
    /// </summary>
    public static List<GameObject> itemsDraggedtemp = new List<GameObject>();
    public static List<int> DroppedIndexes = new List<int>();
    /// <summary>
    /// The pair branches replace this list with a fresh copy; the single-stone branch clears and
    /// refills the same object.
    /// </summary>
    public static List<GameObject> movebacktemp = new List<GameObject>();
    GameObject gridobject; 
    public GameObject previewpanel;
    private void Awake()
    {
        gridobject = GameObject.FindGameObjectWithTag("gridobject");
    }
    /// <summary>
    /// Returns the cell's first child, or null when it has none; OnDrop accepts a drop only when
    /// this is empty.
    /// </summary>
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }


    IEnumerator CallInstantiateStoneDelayed()
    {
        // Child 0 of the preview panel always animates and child 1 only while active; after half a
        // second the grid spawns the next piece.
        if (previewpanel.transform.GetChild(1).gameObject.activeSelf == false)
        {
            previewpanel.transform.GetChild(0).gameObject.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlay();
        }
        else
        {
            previewpanel.transform.GetChild(0).gameObject.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlay();
            previewpanel.transform.GetChild(1).gameObject.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlay();
        }
        yield return new WaitForSeconds(0.5f);
        gridobject.GetComponent<gridControl>().InstantiateStone();
    }



    public void OnDrop(PointerEventData eventData)

    {
        // These are reset on every drop, even when the cell is occupied and nothing is placed.
        StoneScript.dragging = false;
        Highlight.angle = 0f;
        if (!item)
        {

            // FindRowAndColumnIndex is called twice, once for each index of this cell.
            int firstindex = (gridobject.GetComponent<gridControl>().FindRowAndColumnIndex(transform))[0];
            int secondindex = (gridobject.GetComponent<gridControl>().FindRowAndColumnIndex(transform))[1];







            // A pair needs both dragged stones outside block-tagged cells; otherwise the
            // single-stone branch below is tried instead.
            if (StoneScript.itemsDragged.Count > 0 && StoneScript.itemsDragged[0].transform.parent.gameObject.tag != "block" && StoneScript.itemsDragged[1].transform.parent.gameObject.tag != "block")
            {

                // A pair is placed only while the spawn point's first child still holds two
                // children.
                if (gridControl.instantiatepoint.transform.GetChild(0).transform.childCount == 2)
                {


                    itemsDraggedtemp = StoneScript.itemsDragged;

                    // The angle picks the second stone's cell: 0 or 360 gives the next second
                    // index, 90 the previous first index, 180 the previous second index, and 270
                    // the next first index. The index checks keep that neighbour within 0 to 5, so
                    // angle 0 at second index 5 is refused.
                    if (StoneScript.angle == 0 && secondindex != 5 ||  StoneScript.angle == 360 && secondindex != 5  )
                    {
                        if (gridControl.gridTransforms[firstindex, secondindex + 1].childCount == 0)
                        {
                            // Counted and kept for undo only once placed, replacing the previous drop.
                            Camera.main.GetComponent<soundmanager>().dropsound();
                            GridMngScore.firstnormal += 2;
                            // Copying here, before StoneScript.itemsDragged.Clear, matters because
                            // itemsDraggedtemp is that same list and would be emptied with it.
                            movebacktemp = new List<GameObject>(itemsDraggedtemp);
                            itemsDraggedtemp[0].transform.SetParent(this.transform);
                            itemsDraggedtemp[1].transform.SetParent(gridControl.gridTransforms[firstindex, secondindex + 1]);
                            itemsDraggedtemp[0].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            itemsDraggedtemp[1].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            StoneScript.itemsDragged.Clear();
                            Destroy(gridControl.instantiatepoint.GetChild(0).gameObject);
                            // Records both cells as index pairs; a drop at (2,3) adds 2, 3, 2, 4.
                            // The list is cleared right after the coroutine starts, and no other
                            // angle fills it.
                            DroppedIndexes.Add(firstindex);
                            DroppedIndexes.Add(secondindex);
                            DroppedIndexes.Add(firstindex);
                            DroppedIndexes.Add(secondindex+1);
                            gridControl.DestroySameColour(firstindex, secondindex, firstindex, secondindex + 1);

                            // The next piece appears only after the coroutine's half-second wait,
                            // not within this drop.
                            StartCoroutine(CallInstantiateStoneDelayed());
                            DroppedIndexes.Clear();
                        }
                    }
                    else if (StoneScript.angle == 90 && firstindex != 0)
                    {
                        if (gridControl.gridTransforms[firstindex - 1, secondindex].childCount == 0)
                        {
                            Camera.main.GetComponent<soundmanager>().dropsound();
                            GridMngScore.firstnormal += 2;
                            movebacktemp = new List<GameObject>(itemsDraggedtemp);
                            itemsDraggedtemp[0].transform.SetParent(this.transform);
                            itemsDraggedtemp[1].transform.SetParent(gridControl.gridTransforms[firstindex - 1, secondindex]);
                            itemsDraggedtemp[0].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            itemsDraggedtemp[1].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            StoneScript.itemsDragged.Clear();
                            Destroy(gridControl.instantiatepoint.GetChild(0).gameObject);
                            gridControl.DestroySameColour(firstindex, secondindex, firstindex-1, secondindex);
                            StartCoroutine(CallInstantiateStoneDelayed());


                        }


                    }
                    else if (StoneScript.angle == 180 && secondindex != 0)
                    {
                        if (gridControl.gridTransforms[firstindex, secondindex - 1].childCount == 0)
                        {
                            Camera.main.GetComponent<soundmanager>().dropsound();
                            GridMngScore.firstnormal += 2;
                            movebacktemp = new List<GameObject>(itemsDraggedtemp);
                            itemsDraggedtemp[0].transform.SetParent(this.transform);
                            itemsDraggedtemp[1].transform.SetParent(gridControl.gridTransforms[firstindex, secondindex - 1]);
                            itemsDraggedtemp[0].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            itemsDraggedtemp[1].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                            StoneScript.itemsDragged.Clear();
                            Destroy(gridControl.instantiatepoint.GetChild(0).gameObject);
                            gridControl.DestroySameColour(firstindex, secondindex, firstindex, secondindex - 1);
                            StartCoroutine(CallInstantiateStoneDelayed());

                        }


                    }

                    else if (StoneScript.angle == 270 && firstindex != 5 && gridControl.gridTransforms[firstindex + 1, secondindex].childCount == 0)
                    {
                        Camera.main.GetComponent<soundmanager>().dropsound();
                        GridMngScore.firstnormal += 2;
                        movebacktemp = new List<GameObject>(itemsDraggedtemp);
                        itemsDraggedtemp[0].transform.SetParent(this.transform);
                        itemsDraggedtemp[1].transform.SetParent(gridControl.gridTransforms[firstindex + 1, secondindex]);
                        itemsDraggedtemp[0].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                        itemsDraggedtemp[1].GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                        StoneScript.itemsDragged.Clear();
                        Destroy(gridControl.instantiatepoint.GetChild(0).gameObject);
                        gridControl.DestroySameColour(firstindex, secondindex, firstindex + 1, secondindex);
                        StartCoroutine(CallInstantiateStoneDelayed());

                    }

                }
            }
            else if (StoneScript.itemBeginDragged != null)
            {

                // A single stone is accepted only if it does not have exactly two children, its
                // parent is not tagged block, and it is not tagged stonestar.
                if (StoneScript.itemBeginDragged.transform.childCount != 2 && StoneScript.itemBeginDragged.transform.parent.gameObject.tag != "block" && StoneScript.itemBeginDragged.tag != "stonestar")
                {
                    movebacktemp.Clear();
                    movebacktemp.Add(StoneScript.itemBeginDragged);

                    Debug.Log("buraya kadar geliyor");
                    Camera.main.GetComponent<soundmanager>().dropsound();
                    // firstnormal grows by one per single stone, against two per pair.
                    GridMngScore.firstnormal++;
                    StoneScript.itemBeginDragged.transform.SetParent(transform);
                    StoneScript.itemBeginDragged.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                    // Only the single-stone path disables the placed stone's StoneScript.
                    StoneScript.itemBeginDragged.GetComponent<StoneScript>().enabled = false;
                    // -1, -1 stands in for the second cell because only one stone was placed.
                    gridControl.DestroySameColour(firstindex, secondindex, -1, -1);





                    StartCoroutine(CallInstantiateStoneDelayed());



                }
            }
        }





    }





}
