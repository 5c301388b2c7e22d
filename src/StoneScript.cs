using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On each spawned piece: the single stone, or the holder of a pair. drophandler reads the statics
/// below when the piece is dropped on a cell.
/// </summary>
public class StoneScript : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    public static bool dragging;
    // 0 and 360 both mean the start orientation; at 90 the second stone is above the first.
    public static float angle;
    public static List<GameObject> itemsDragged = new List<GameObject>();
    public static GameObject itemBeginDragged;

    //faydalı
    public void OnBeginDrag(PointerEventData eventData) {
        dragging = true;
        Highlight.angle = angle;
        itemsDragged.Clear();
        // A pair is dropped through itemsDragged and a single stone through itemBeginDragged.
        if (transform.childCount == 2) {
            itemsDragged.Add(transform.GetChild(0).gameObject);
            itemsDragged.Add(transform.GetChild(1).gameObject);
            itemBeginDragged = null;
        }
        else {
            itemBeginDragged = gameObject;
        }
    }

    //faydalı
    public void OnDrag(PointerEventData eventData) {
        transform.position = eventData.position;
    }

    //faydalı
    public void OnEndDrag(PointerEventData eventData) {
        dragging = false;
        // A piece that was not placed goes back to where gridControl puts it.
        if (transform.parent == gridControl.instantiatepoint) {
            if (transform.childCount == 2) {
                GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -50);
            }
            else {
                GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
            }
        }
    }

    //faydalı
    public void OnPointerClick(PointerEventData eventData) {
        // Only a pair turns: a quarter turn counter-clockwise, coming round after a full turn.
        if (transform.childCount == 2) {
            transform.Rotate(0f, 0f, 90f);
            angle = angle + 90;
            if (angle > 360) {
                angle = angle - 360;
            }
            Highlight.angle = angle;
        }
    }
}
