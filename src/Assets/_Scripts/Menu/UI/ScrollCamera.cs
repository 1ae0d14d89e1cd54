using UnityEngine;

public class ScrollCamera : MonoBehaviour
{
	/// Draws the list only inside the drag area: the camera looks from the given point, into the part of the screen the collider covers.
	public void SetDrawCollider (BoxCollider2D drawCollider, Vector3 position)
	{
		// Keeps its own z, so only x and y follow the given point.
		transform.position = new Vector3 (position.x, position.y, transform.position.z);
		Vector3 min = Camera.main.WorldToViewportPoint (drawCollider.bounds.min);
		Vector3 max = Camera.main.WorldToViewportPoint (drawCollider.bounds.max);
		// Example: a 3 by 5 collider at the origin, seen by the main camera at the origin, gives
		// rect (0.25, 0.25, 0.5, 0.5).
		GetComponent<Camera> ().rect = new Rect (min.x, min.y, max.x - min.x, max.y - min.y);
	}
}
