/*
 * Holds Character.left true while the button is pressed, so Update keeps running left.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Left : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	
	public void OnPointerDown(PointerEventData eventData)
	{
		Character.left = true;
	}
	public void OnPointerUp(PointerEventData pointerEventData)
    {
		Character.left = false;	
    }
}
