/*
 * Holds Character.right true while the button is pressed, so Update keeps running right.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Right : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public void OnPointerDown(PointerEventData eventData)
    {
		Character.right = true;
	}
	public void OnPointerUp(PointerEventData pointerEventData)
	{
		Character.right = false;
	}
}
