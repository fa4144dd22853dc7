using UnityEngine;

/// <summary>
/// This is only a example
/// replace this by your script
/// </summary>
public class bl_CreateItemExample : MonoBehaviour
{
    bl_MMExampleManager exampler;
    bl_MiniMap MiniMap;

    void Start()
    {
        exampler = GetComponent<bl_MMExampleManager>();
        // The minimap is fetched only once, so if there isn't one here, Update does nothing for
        // the rest of this object's life.
        MiniMap = exampler.GetActiveMiniMap;
    }

    void Update()
    {
        if (MiniMap == null)
            return;

        if(Input.GetButtonDown("Fire1"))
        {
            CreateItem();
        }
        if(Input.GetKeyDown(KeyCode.H))
        {
            MiniMap.DoHitEffect();
        }
    }

    /// <summary>
    /// This was only for testing minimap position with world position are working correctly
    /// </summary>
    void CreateItem()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // An item is created only when the ray hits a collider.
        if (Physics.Raycast(ray, out hit))
        {
            Debug.DrawLine(ray.origin, hit.point, Color.red);
            bl_MMItemInfo newItem = new bl_MMItemInfo(hit.point);
            MiniMap.CreateNewItem(newItem);
           
        }

    }
}
