/*
 * Maps button numbers 1 to 4 to their press animations and cross-fades to that animation; any
 * other number does nothing.
 */
using UnityEngine;

public class menuTangentControll : MonoBehaviour {

	public void PushButton (int number) {
		if(number == 1)
		{
			animation.CrossFade("push_new_game");
		}
		if(number == 2)
		{
			animation.CrossFade("push_resume");
		}
		if(number == 3)
		{
			animation.CrossFade("push_3");
		}
		if(number == 4)
		{
			animation.CrossFade("push_exit");
		}
	}
}
