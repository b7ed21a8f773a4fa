/*
 * Pressing this button sets the flag Character.Update consumes to shoot.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Fire : MonoBehaviour, IPointerDownHandler {

    public void OnPointerDown(PointerEventData eventData)
    {
		Character.fire = true;
	}
 }
