/*
 * Lets one grid cell preview where a dragged stone would land. While StoneScript.dragging is set,
 * highlighted greys either this cell alone or, for a two-cell stone, this cell and the neighbour
 * chosen by the static angle, provided both are empty. The greyed cells go into chosenblocks, and
 * nothighlighted repaints them with this cell's original colour and empties the list. The static
 * stonenumber and angle are shared by every cell, so they must be set before highlighted is
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Highlight : MonoBehaviour {
    public enum row {
        sifir, bir, iki, uc, dort, bes
    }
    public enum column {
        sifir, bir, iki, uc, dort, bes
    }
    // vertical horizontal 
    public row myrow;
    public column mycolumn;

    /// <summary>
    /// Highlight colour, set in Awake to opaque RGB 113,113,113.
    /// </summary>
    Color32 newcolour;
    /// <summary>
    /// This cell's Image colour as read in Awake; it is used to restore every cell in chosenblocks.
    /// </summary>
    Color mycolour;
    /// <summary>
    /// Cells greyed by this instance's own highlighted calls. Repeated calls can add a cell more
    /// than once, which is harmless because restoring it gives the same result each time.
    /// </summary>
    List<GameObject> chosenblocks = new List<GameObject>();
    public static int stonenumber;
    public static float angle;
    GameObject gridobject;
    /// <summary>
    /// Position of this cell in gridControl.gridTransforms, set from myrow and mycolumn in Start;
    /// both range from 0 to 5.
    /// </summary>
    int rowindex, columnindex;

    private void Awake() {
        newcolour.r = 113;
        newcolour.g = 113;
        newcolour.b = 113;
        newcolour.a = 255;
        gridobject = transform.parent.gameObject;
        mycolour = gameObject.GetComponent<Image>().color;

    }

    void Start () {
        // Maps each enum member, in declaration order, to an index from 0 to 5; for example, myrow
        // uc gives rowindex 3.
        if (myrow == row.sifir) {
            rowindex = 0;
        }
        if (myrow == row.bir) {
            rowindex = 1;
        }
        if (myrow == row.iki) {
            rowindex = 2;
        }
        if (myrow == row.uc) {
            rowindex = 3;
        }
        if (myrow == row.dort) {
            rowindex = 4;
        }
        if (myrow == row.bes) {
            rowindex = 5;
        }
        if (mycolumn == column.sifir) {
            columnindex = 0;
        }
        if (mycolumn == column.bir) {
            columnindex = 1;

        }
        if (mycolumn == column.iki) {
            columnindex = 2;

        }
        if (mycolumn == column.uc) {
            columnindex = 3;
        }
        if (mycolumn == column.dort) {
            columnindex = 4;
        }
        if (mycolumn == column.bes) {
            columnindex = 5;
        }

    }

    public void highlighted() {
        if (StoneScript.dragging) {
            // A one-cell stone greys this cell without checking whether it is empty.
            if (stonenumber == 1) {
                gameObject.GetComponent<Image>().color = newcolour;
                chosenblocks.Add(gameObject);
            }
            else if (stonenumber == 2) {
                // The angle picks the second cell: 0 or 360 gives the next column, 90 the row
                // above (index minus one), 180 the previous column and 270 the row below. The
                // float is compared exactly, so any other angle highlights nothing.
                if (angle == 0 || angle == 360) {
                    // This edge guard keeps the neighbour index inside the 6-wide grid; for
                    // example, column 5 at angle 0 would reach column 6, so nothing is greyed.
                    if (columnindex != 5) {
                        // Both cells must have no child objects, meaning nothing is already placed
                        // on either.
                        if (gridControl.gridTransforms[rowindex, columnindex].gameObject.transform.childCount == 0 && gridControl.gridTransforms[rowindex, columnindex + 1].gameObject.transform.childCount == 0) {
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex].gameObject);
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex + 1].gameObject);
                            gridControl.gridTransforms[rowindex, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                            gridControl.gridTransforms[rowindex, columnindex + 1].gameObject.GetComponent<Image>().color = newcolour;
                        }
                    }
                }
                if (angle == 90) {
                    if (rowindex != 0) {
                        if (gridControl.gridTransforms[rowindex, columnindex].gameObject.transform.childCount == 0 && gridControl.gridTransforms[rowindex - 1, columnindex].gameObject.transform.childCount == 0) {
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex].gameObject);
                            chosenblocks.Add(gridControl.gridTransforms[rowindex - 1, columnindex].gameObject);
                            gridControl.gridTransforms[rowindex, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                            gridControl.gridTransforms[rowindex - 1, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                        }
                    }
                }
                if (angle == 180) {
                    if (columnindex != 0) {
                        if (gridControl.gridTransforms[rowindex, columnindex].gameObject.transform.childCount == 0 && gridControl.gridTransforms[rowindex, columnindex - 1].gameObject.transform.childCount == 0) {
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex].gameObject);
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex - 1].gameObject);
                            gridControl.gridTransforms[rowindex, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                            gridControl.gridTransforms[rowindex, columnindex - 1].gameObject.GetComponent<Image>().color = newcolour;
                        }
                    }
                }
                if (angle == 270) {
                    if (rowindex != 5) {
                        if (gridControl.gridTransforms[rowindex, columnindex].gameObject.transform.childCount == 0 && gridControl.gridTransforms[rowindex + 1, columnindex].gameObject.transform.childCount == 0) {
                            chosenblocks.Add(gridControl.gridTransforms[rowindex, columnindex].gameObject);
                            chosenblocks.Add(gridControl.gridTransforms[rowindex + 1, columnindex].gameObject);
                            gridControl.gridTransforms[rowindex, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                            gridControl.gridTransforms[rowindex + 1, columnindex].gameObject.GetComponent<Image>().color = newcolour;
                        }
                    }
                }

            }

        }
    }


        public void nothighlighted()
	{
		// Every listed cell, neighbours included, is set to this cell's saved colour rather than
		// its own.
		foreach (var item in chosenblocks) {
			item.GetComponent<Image> ().color = mycolour;
		}
		chosenblocks.Clear ();
	}
}
