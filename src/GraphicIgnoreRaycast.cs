/*
 * A graphic that always rejects canvas raycasts, so UI clicks pass through it.
 */
using UnityEngine;





public class GraphicIgnoreRaycast : MonoBehaviour,ICanvasRaycastFilter
{

	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		return false;
	}
}//Class
