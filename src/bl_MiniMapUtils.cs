/*
 * Converts a 0-to-1 viewport point into a position centred on the minimap rect.
 */
using UnityEngine;

public static class bl_MiniMapUtils
{
    public static Vector3 CalculateMiniMapPosition(Vector3 viewPoint, RectTransform maxAnchor)
    {
        // Example: with a 200x100 rect, the point (0.75, 0.5) gives (50, 0); z is dropped.
        viewPoint = new Vector2(viewPoint.x * maxAnchor.sizeDelta.x - maxAnchor.sizeDelta.x * 0.5f,
            viewPoint.y * maxAnchor.sizeDelta.y - maxAnchor.sizeDelta.y * 0.5f);
        return viewPoint;
    }
}
