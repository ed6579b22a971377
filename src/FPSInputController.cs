using UnityEngine;

// Movement input in the editor: the player moves while a movement axis is not zero.
public class FPSInputController : MonoBehaviour
{
	public static bool isPlayerMoveActive;

	void Update()
	{
		isPlayerMoveActive = Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0;
	}
}
