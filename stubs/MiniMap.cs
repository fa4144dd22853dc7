// Stand-in for the parts of the minimap kit that src/ calls: the map keeps what it follows, its items and its hit flashes; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class bl_MiniMap : MonoBehaviour {
	public GameObject m_Target;
	public readonly List<Vector3> items = new List<Vector3>();
	public int hitEffects;

	public void CreateNewItem(bl_MMItemInfo info) => items.Add(info.Position);
	public void DoHitEffect() => hitEffects++;
}

public class bl_MiniMapItem : MonoBehaviour {
	public bool iconHidden;

	public void HideItem() => iconHidden = true;
}

public class bl_MMItemInfo {
	public Vector3 Position;

	public bl_MMItemInfo(Vector3 position) { Position = position; }
}

public class bl_MMExampleManager : MonoBehaviour {
	// The scene's map stands on the same object as this manager.
	public bl_MiniMap GetActiveMiniMap => GetComponent<bl_MiniMap>();
}
