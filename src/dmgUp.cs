/*
 * Each damageUp call shows the mesh, and dmgDown hides it again 0.1 seconds later.
 */
using UnityEngine;

public class dmgUp : MonoBehaviour {
    public void damageUp()
    {
        GetComponent<MeshRenderer>().enabled = true;
		Invoke("dmgDown", 0.1f);
    }
    public void dmgDown()
    {
        GetComponent<MeshRenderer>().enabled = false;
    }
}
