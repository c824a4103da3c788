// Stand-in for the minimap asset's item: nothing is drawn; DestroyItem takes the item off the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public bool destroyed;

    public void DestroyItem(bool immediate) { destroyed = true; }
}
