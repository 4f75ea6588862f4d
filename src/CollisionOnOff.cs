/*
 * Buttons store a collision setting in PlayerPrefs key "green": 1 turns it off, 0 turns it on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisionOnOff : MonoBehaviour
{
    public void CollOff()
    {
        PlayerPrefs.SetInt ("green", 1);
    }
    public void CollOn()
    {
        PlayerPrefs.SetInt ("green", 0);
    }
}
