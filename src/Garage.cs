/*
 * Six button handlers store colour numbers 0 to 5 under the PlayerPrefs key colorS, keep the
 * number in Color and report a completed achievement.
 */
using UnityEngine.UI;
using UnityEngine;

public class Garage : MonoBehaviour
{
    /// <summary>
    /// Set per instance, so separate Garage objects can save to separate keys.
    /// </summary>
    public string colorS;
    public int Color;
    
    public void Setcolor0()
    {
        // PlayerPrefs keeps the value in memory until PlayerPrefs.Save or a clean quit writes it
        // out.
        Color = 0;
        PlayerPrefs.SetInt (colorS, Color);
        // Progress 100 marks the achievement complete; the empty callback ignores the result.
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
    
    public void Setcolor1()
    {
        Color = 1;
        PlayerPrefs.SetInt (colorS, Color);
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
    
    public void Setcolor2()
    {
        Color = 2;
        PlayerPrefs.SetInt (colorS, Color);
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
	
    public void Setcolor3()
    {
        Color = 3;
        PlayerPrefs.SetInt (colorS, Color);
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
	
    public void Setcolor4()
    {
        Color = 4;
        PlayerPrefs.SetInt (colorS, Color);
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
	
    public void Setcolor5()
    {
        Color = 5;
        PlayerPrefs.SetInt (colorS, Color);
        UnityEngine.Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool success) => {});
    }
}
