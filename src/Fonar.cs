/*
 * Keeps fonar active exactly while this component is enabled.
 */
using UnityEngine;

public class Fonar : MonoBehaviour {
    
    
    public GameObject fonar;
    
    void OnEnable()
    {
        fonar.gameObject.active = true;
    }
    
    void OnDisable()
    {
        fonar.gameObject.active = false;
    }
}
