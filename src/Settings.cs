/*
 * Applies and stores player options: draw distance, overall quality, shadows, traffic, the voice
 * chat button and the car control mode. Each option is kept as a small integer code in
 * PlayerPrefs. The public methods apply one option at once and save its code, while volumeF
 * applies the slider value without saving it. Start reads the codes back and reapplies them.
 * Update sets, every frame, the indicator object of each option that matches its current code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    /// <summary>
    /// For voicechat, 0 shows buttv and 1 hides it. For settings, the codes 2, 0 and 1 select the
    /// quality levels Fantastic, Good and Fast.
    /// </summary>
    public int voicechat;
    public int settings;
	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
    public GameObject c11;
    public GameObject c22;
    public GameObject c33;
    public GameObject c5;
    public GameObject c6;
    public GameObject c7;
    public GameObject c1t;
    public GameObject c2t;
    public GameObject v1;
    public GameObject v2;
    public GameObject buttv;
    public GameObject c111;
    public GameObject c222;
    public GameObject c333;
    public GameObject c444;

    /// <summary>
    /// The control code 0, 1 or 2 is passed to ChangeController unchanged. For traff, 0 means
    /// traffic is active. For teni, 0 turns shadows on and 1 turns them off.
    /// </summary>
    public int control;
    public bool selectsettings;
    public int teni;
    public float volume;
    public Slider MySlider;
    public int traff;
    public GameObject traffic;
    public Camera camera;
    /// <summary>
    /// Draw distance code: 0 sets camera.far to 800, 1 to 400, 2 to 600 and 3 to 1000. The methods
    /// m600, m800, m1000 and m1500 write the codes 1, 2, 0 and 3.
    /// </summary>
    public int far;
    public RCC_MobileButtons buttonCar;


    public GameObject teni_hight;
    public GameObject teni_medium;
    



    /// <summary>
    /// Each draw-distance method changes the far plane at once and saves its code. Start reads the
    /// stored code, not the distance.
    /// </summary>
    public void m600()
    {
        camera.far = 400;
        far = 1;
        PlayerPrefs.SetInt("far", far);
    }
    public void m800()
    {
        camera.far = 600;
        far = 2;
        PlayerPrefs.SetInt("far", far);
    }
    public void m1000()
    {
        camera.far = 800;
        far = 0;
        PlayerPrefs.SetInt("far", far);
    }
    public void m1500()
    {
        camera.far = 1000;
        far = 3;
        PlayerPrefs.SetInt("far", far);
    }
    /// <summary>
    /// The volume is applied only to AudioListener and is not written to PlayerPrefs, so Start does
    /// not restore it.
    /// </summary>
    public void volumeF()
    {
		volume = MySlider.value;
		AudioListener.volume = volume;
    }
    public void TeniOff()
    {
		QualitySettings.shadows = ShadowQuality.Disable;
        teni = 1;
		PlayerPrefs.SetInt("teni", teni);
	}

	public void TeniHight()
	{
		QualitySettings.shadows = ShadowQuality.All;
        teni = 0;
        PlayerPrefs.SetInt("teni", teni);
    }
    public void traffOff()
	{
		traffic.gameObject.active = false;
        traff = 1;
        PlayerPrefs.SetInt("traff", traff);
    }
    public void traffOn()
    {
        traffic.gameObject.active = true;
        traff = 0;
        PlayerPrefs.SetInt("traff", traff);

    }
    public void voiceOff()
    {
        buttv.gameObject.active = false;
        voicechat = 1;
        PlayerPrefs.SetInt("voicechat", voicechat);
    }
    public void voiceOn()
    {
        buttv.gameObject.active = true;
        voicechat = 0;
        PlayerPrefs.SetInt("voicechat", voicechat);
    }

    /// <summary>
    /// Control modes are applied through buttonCar at once and stored as the same number that is
    /// passed to ChangeController.
    /// </summary>
    public void strelki()
    {
        buttonCar.ChangeController(0);
        control = 0;
        PlayerPrefs.SetInt("control", control);
    }
    public void accseleration()
    {
        buttonCar.ChangeController(1);
        control = 1;
        PlayerPrefs.SetInt("control", control);
    }
    public void steeringwheel()
    {
        buttonCar.ChangeController(2);
        control = 2;
        PlayerPrefs.SetInt("control", control);
    }

    public void High()
	{
		QualitySettings.currentLevel = QualityLevel.Fantastic;
        settings = 2;
        PlayerPrefs.SetInt("settings", settings);
    }

	public void Medium()
	{
		QualitySettings.currentLevel = QualityLevel.Good;
        settings = 0;
        PlayerPrefs.SetInt("settings", settings);
    }
	public void Low()
	{
		QualitySettings.currentLevel = QualityLevel.Fast;
        settings = 1;
        PlayerPrefs.SetInt("settings", settings);
    }

	// Use this for initialization
	void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key. A first run therefore gets Good quality,
        // control 0, a far plane of 800, shadows on, traffic on and the voice button as placed in
        // the scene.
        voicechat = PlayerPrefs.GetInt("voicechat");
        traff = PlayerPrefs.GetInt("traff");
        teni = PlayerPrefs.GetInt("teni");
        far = PlayerPrefs.GetInt("far");
        settings = PlayerPrefs.GetInt("settings");
        control = PlayerPrefs.GetInt("control");




        // Each check matches exact values only, so a code outside its known values leaves that
        // setting as the engine or scene already has it.
        if (settings == 2)
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}
		if (settings == 0)
		{
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		if (settings == 1)
		{
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
        if (control == 0)
        {
            buttonCar.ChangeController(0);
        }
        if (control == 1)
        {
            buttonCar.ChangeController(1);
        }
        if (control == 2)
        {
            buttonCar.ChangeController(2);
        }
        if (far == 0)
        {
            camera.far = 800;
        }
        else if (far == 1)
        {
            camera.far = 400;
        }
        else if (far == 2)
        {
            camera.far = 600;
        }
        else if (far == 3)
        {
            camera.far = 1000;
        }

        if (teni == 0)
		{ 
			QualitySettings.shadows = ShadowQuality.All;
		}

		if (teni == 1)
		{
			QualitySettings.shadows = ShadowQuality.Disable;
        }
		if (traff == 0)
		{
			traffic.gameObject.active = true;
		}
		if (traff == 1)
		{
			traffic.gameObject.active = false;
        }
        // Start only ever hides the button here; voicechat 0 leaves buttv in whatever state the
        // scene set.
        if (voicechat == 1)
        {
            buttv.gameObject.active = false;
        }
    }

    /// <summary>
    /// Each frame sets every indicator from the current codes. c111, c222, c333 and c444 follow far
    /// 1, 2, 0 and 3; c1, c2 and c3 follow settings 2, 0 and 1; c11, c22 and c33 follow control 0,
    /// 1 and 2. c5 and c6 mark shadows off and on, c1t and c2t mark traffic on and off, and v1 and
    /// v2 mark voice on and off. One object per group is active when its code is in range, and none
    /// when it is not.
    /// </summary>
    void Update()
    {
        if (far == 1)
        {
            c111.gameObject.active = true;
        }
        else
        {
            c111.gameObject.active = false;
        }
        if (far == 2)
        {
            c222.gameObject.active = true;
        }
        else
        {
            c222.gameObject.active = false;
        }
        if (far == 0)
        {
            c333.gameObject.active = true;
        }
        else
        {
            c333.gameObject.active = false;
        }
        if (far == 3)
        {
            c444.gameObject.active = true;
        }
        else
        {
            c444.gameObject.active = false;
        }
        if (settings == 2)
        {
            c1.gameObject.active = true;
        }
        else
        {
            c1.gameObject.active = false;
        }
        if (settings == 0)
        {
            c2.gameObject.active = true;
        }
        else
        {
            c2.gameObject.active = false;
        }
        if (settings == 1)
        {
            c3.gameObject.active = true;
        }
        else
        {
            c3.gameObject.active = false;
        }
        if (control == 0)
        {
            c11.gameObject.active = true;
        }
        else
        {
            c11.gameObject.active = false;
        }
        if (control == 1)
        {
            c22.gameObject.active = true;
        }
        else
        {
            c22.gameObject.active = false;
        }
        if (control == 2)
        {
            c33.gameObject.active = true;
        }
        else
        {
            c33.gameObject.active = false;
        }
        if (teni == 1)
        {
            c5.gameObject.active = true;
        } 
        else
        {
            c5.gameObject.active = false;
        }
        if (teni == 0)
        {
            c6.gameObject.active = true;
        }
        else
        {
            c6.gameObject.active = false;
        }
        if (traff == 0)
        {
            c1t.gameObject.active = true;
        }
        else
        {
            c1t.gameObject.active = false;
        }
        if (traff == 1)
        {
            c2t.gameObject.active = true;
        }
        else
        {
            c2t.gameObject.active = false;
        }
        if (voicechat == 0)
        {
            v1.gameObject.active = true;
        }
        else
        {
            v1.gameObject.active = false;
        }
        if (voicechat == 1)
        {
            v2.gameObject.active = true;
        }
        else
        {
            v2.gameObject.active = false;
        }
    }
}
