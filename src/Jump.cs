/*
 * Sets both jump flags on press; release clears jumping2, which Character counts as one used jump.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Jump : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		Character.jumping = true;
		Character.jumping2 = true;
	}

	public void OnPointerUp(PointerEventData pointerEventData)
	{
		Character.jumping2 = false;
	}
}
