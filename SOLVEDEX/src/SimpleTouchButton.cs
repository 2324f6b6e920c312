/*
 * On-screen button that counts as pressed while at least one pointer is down on it or dragged over
 * it, and it is interactable. Pointer ids are kept in a list. Each id is removed before it is
 * added, so the list never holds duplicates. Any pointer event recomputes the pressed state, and
 * the color and sprite change only when that state flips. ForcePress and ForceRelease set the
 * pressed state directly without touching the list, so the next pointer event can overwrite them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class SimpleTouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	[Header("Graphic sprite/color settings")]
	[SerializeField]
	private bool interactable = true;
	[SerializeField]
	private Color normalColor = Color.white;
	[SerializeField]
	private Color pressedColor = Color.gray;
    [SerializeField]
    private Sprite _normalSprite;
    [SerializeField]
    private Sprite _pressedSprite;
    [SerializeField]
	private Graphic graphic;

	private bool pressed;
	private List<int> pointers = new List<int>(5);

	public bool Interactable {
		get { return interactable; }
		// The setter does not call UpdateState, so a change shows only at the next pointer event.
		set { interactable = value; }
	}

    public Sprite NormalSprite { get { return _normalSprite; } set { _normalSprite = value; } }
    public Sprite PressedSprite { get { return _pressedSprite; } set { _pressedSprite = value; } }

    public bool IsPressed() {
		return pressed;
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		// Ids below -1 are the right and middle mouse buttons; only the left mouse button (-1) and
		// touches are counted.
		if (eventData.pointerId < -1) return;
		
		pointers.Remove(eventData.pointerId);
		pointers.Add(eventData.pointerId);
		
		UpdateState();
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		pointers.Remove(eventData.pointerId);
		
		UpdateState();
	}
	
	public void OnPointerEnter(PointerEventData eventData) {
		int id = eventData.pointerId;
		if (id < 0) {
			// The mouse counts on enter only while the left button is held, so dragging onto the
			// button presses it but hovering does not.
			if (id < -1) return;
			
			if (!Input.GetMouseButton(0)) return;
		}
		
		pointers.Remove(eventData.pointerId);
		pointers.Add(id);
		
		UpdateState();
	}
	
	public void OnPointerExit(PointerEventData eventData) {
		pointers.Remove(eventData.pointerId);
		
		UpdateState();
	}
	
	private void OnEnable() {
		// Drops pointers that may have gone stale while the button was disabled, and shows the
		// normal look.
		pointers.Clear();
		pressed = false;
		UpdateGraphic();
	}
	
	private void Update() {
		// Releasing the left mouse button away from the button may not reach it as an up event, so
		// the mouse id is removed here once the button is no longer held.
		if (!Input.GetMouseButton(0) && pointers.Remove(-1)) {
			UpdateState();
		}
	}
	
	private void UpdateState() {
		bool newValue = interactable && pointers.Count > 0;
		
		if (pressed != newValue) {
			pressed = newValue;
			UpdateGraphic();
		}
	}
	public void UpdateGraphic() {
		if (graphic != null) {
			graphic.color = pressed ? pressedColor : normalColor;
            Image img = graphic as Image; 
            if (img != null) {
                img.sprite = pressed ? _pressedSprite : _normalSprite;
            }
		}
	}
	
	public void ForcePress() {
		pressed = true;
		UpdateGraphic();
	}
	
	public void ForceRelease() {
		pressed = false;
		UpdateGraphic();
	}
}
