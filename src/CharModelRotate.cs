/*
 * Lets the player spin a model around its vertical axis by dragging horizontally, raising
 * rotateEventMsg every frame of the drag, and resets it to face 180 degrees whenever it is
 * enabled.
 */
using UnityEngine;
using System;

public class CharModelRotate : MonoBehaviour {
	
	private bool touch;
	private float touchX;
	private float dist;
	private float modelRotY;
	
	public static event EventHandler<EventArgs> rotateEventMsg;
	
	public event Action OnEnableAction;
	
	void Start() {

	}
	
	void OnEnable()
	{
		ResetRotate();
		if (OnEnableAction != null)
		{
			OnEnableAction();
		}
	}
	
	void Update() {
		if (touch) {
			// Yaw is the yaw at press minus the horizontal drag, so dragging 30 pixels right turns
			// the model 30 degrees back.
			dist = touchX - Input.mousePosition.x;
			gameObject.transform.localRotation = 
				Quaternion.Euler(gameObject.transform.rotation.eulerAngles.x,
				modelRotY+dist , gameObject.transform.rotation.eulerAngles.z);
			
			if (rotateEventMsg != null)
			{
				rotateEventMsg(null, new EventArgs());
			}
		}
	}
	
	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			touch = true;
			touchX = Input.mousePosition.x;
			modelRotY = gameObject.transform.rotation.eulerAngles.y;
		}
		else
		{
			touch = false;
		}
	}
	
	public void ResetRotate()
	{
		gameObject.transform.localRotation =  Quaternion.Euler(0, 180, 0);
	}
}
