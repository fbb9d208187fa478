// Plain stand-ins of the vehicle physics (EVP), the camera follow (SmoothFollow) and the minimap
// (bl_MiniMapItem) that the game's objects carry: only the members src/ calls.
using UnityEngine;

namespace EVP
{
	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}
}

public class SmoothFollow : MonoBehaviour
{
}

public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>
	/// Removes the item from the minimap.
	/// </summary>
	public void DestroyItem (bool inmediate)
	{
		Destroy (this);
	}
}
