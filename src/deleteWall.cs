/*
 * Lets other scripts destroy this wall object by calling DeleteMe.
 */
using UnityEngine;

public class deleteWall : MonoBehaviour
{
	
	public void DeleteMe ()
	{
	Destroy(gameObject);
	}
}
