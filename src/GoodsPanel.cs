/*
 * Lets the player drag a shop strip sideways while keeping its x position between two bounds taken
 * from its own width and the screen width. OnBeginDrag records the pointer and panel positions,
 * and each OnDrag moves the panel by the pointer's offset from that start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GoodsPanel : MonoBehaviour, IBeginDragHandler, IDragHandler
{

    private float width;
    private float minX;
    private float maxX;
    private float targetX;
    private float startEvPos;
    private float startObjPos;
    private void Start()
    {
        width = GetComponent<RectTransform>().rect.width;
        float rw = Screen.width;
        // Example: a panel 2000 wide on a screen 1000 wide gives minX 500 and maxX -500, and the
        // panel starts at x 500.
        minX = width * 0.5f - rw * 0.5f;
        maxX = rw * 0.5f - width * 0.5f;
        targetX = minX;
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(targetX, pos.y, pos.z);
    }

    public void OnBeginDrag(PointerEventData data)
    {
        startEvPos = data.position.x;
        startObjPos = transform.localPosition.x;
    }

    public void OnDrag(PointerEventData data)
    {
        // Moves the panel by the pointer's travel since the drag began, then clamps the result
        // between maxX and minX.
        float newX = data.position.x - startEvPos + startObjPos;
        if (newX > minX) { newX = minX; }
        if (newX < maxX) { newX = maxX; }
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(newX, pos.y, pos.z);
    }
}
