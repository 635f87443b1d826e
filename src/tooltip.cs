using UnityEngine;

/// <summary>
/// Holds no behaviour yet; both callbacks are empty.
/// </summary>
public class tooltip : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
