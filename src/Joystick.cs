using UnityEngine;

// The on-screen joystick: on devices the player moves while a touch is down on its area.
public class Joystick : MonoBehaviour
{
	public static bool isPlayerMoveActive;
	public Rect touchZone;

	void Update()
	{
		isPlayerMoveActive = false;
		for (int i = 0; i < Input.touchCount; i++)
			if (touchZone.Contains(Input.GetTouch(i).position))
				isPlayerMoveActive = true;
	}
}
