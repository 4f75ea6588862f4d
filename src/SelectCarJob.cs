/*
 * Runs a car shop on stored, tamper-resistant integers. Each car has an owned flag, set to 1 once
 * bought, and a price, and all cars share one currency balance. Each public carNbuy method checks
 * the balance, saves the flag and the reduced balance to ObscuredPrefs, reports a purchase
 * achievement and calls Obnovlenie. Start loads the flags, and FixedUpdate calls Obnovlenie every
 * physics step. Obnovlenie reloads the balance from storage, hides the buy button of every owned
 * car and reports the all-cars achievement once all thirteen stored flags are set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelectCarJob : MonoBehaviour
{
    /// <summary>
    /// Achievement ids passed to Social.ReportProgress, where 100.0 reports the achievement as
    /// fully complete.
    /// </summary>
    private const string AchievementCarBought = "ACHIEVEMENT_ID_CAR_BOUGHT";
    private const string AchievementAllCars = "ACHIEVEMENT_ID_ALL_CARS";

    /// <summary>
    /// Buy buttons, one per car. Obnovlenie deactivates button N once car N is owned, and nothing
    /// in this class turns it back on.
    /// </summary>
    public GameObject but1;
    public GameObject but2;
    public GameObject but3;
    public GameObject but4;
    public GameObject but5;
    public GameObject but6;
    public GameObject but7;
    public GameObject but8;
    public GameObject but9;
    public GameObject but10;
    public GameObject but11;
    public GameObject but12;
    public GameObject but13;

    public GameObject buys1;
    public GameObject buys2;
    public GameObject buys3;
    public GameObject buys4;
    public GameObject buys5;
    public GameObject buys6;
    public GameObject buys7;
    public GameObject buys8;
    public GameObject buys9;
    public GameObject buys10;
    public GameObject buys11;
    public GameObject buys12;
    public GameObject buys13;

    /// <summary>
    /// Owned flags, which are 1 once the car is bought. Start loads them from the keys car1 to
    /// car13, and each carNbuy sets its own flag.
    /// </summary>
    public ObscuredInt car1;
    public ObscuredInt car2;
    public ObscuredInt car3;
    public ObscuredInt car4;
    public ObscuredInt car5;
    public ObscuredInt car6;
    public ObscuredInt car7;
    public ObscuredInt car8;
    public ObscuredInt car9;
    public ObscuredInt car10;
    public ObscuredInt car11;
    public ObscuredInt car12;
    public ObscuredInt car13;

    /// <summary>
    /// Currency balance. Every Obnovlenie overwrites it from the stored key valuta, so a value set
    /// only on the field lasts until the next physics step.
    /// </summary>
    public ObscuredInt valuta;
    /// <summary>
    /// Prices are compared against valuta with &gt;=, so a balance equal to the price is enough and
    /// leaves zero.
    /// </summary>
    public ObscuredInt cena1;
    public ObscuredInt cena2;
    public ObscuredInt cena3;
    public ObscuredInt cena4;
    public ObscuredInt cena5;
    public ObscuredInt cena6;
    public ObscuredInt cena7;
    public ObscuredInt cena8;
    public ObscuredInt cena9;
    public ObscuredInt cena10;
    public ObscuredInt cena11;
    public ObscuredInt cena12;
    public ObscuredInt cena13;

    /// <summary>
    /// Shown when a purchase is refused for lack of currency; nothing in this class hides it again.
    /// </summary>
    public GameObject panelerror;
    public RCC_PhotonDemo rccpd;

    /// <summary>
    /// Buys car 1. With valuta 5000 and cena1 3000, it sets car1 to 1, stores it, stores the
    /// balance 2000, reports the purchase achievement and refreshes the buttons. With valuta 2000
    /// it only shows panelerror. Obnovlenie runs last so that the button hides in the same call.
    /// </summary>
    public void car1buy()
    {
        if (valuta >= cena1)
        {
            car1 = 1;
            ObscuredPrefs.SetInt("car1", car1);
            valuta = valuta - cena1;
            ObscuredPrefs.SetInt("valuta", valuta);
            // The callback ignores whether reporting succeeded, because the purchase is already
            // saved either way.
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {
      
                });
            Obnovlenie();
        }
        else
        {
            // A refused purchase only opens the error panel; the flags and balance stay as stored.
            panelerror.gameObject.active = true;
        }

    }
    /// <summary>
    /// Same steps as car1buy, using car2, cena2 and the key car2. Each of car3buy to car13buy
    /// follows this pattern with its own index.
    /// </summary>
    public void car2buy()
    {
        if (valuta >= cena2)
        {
            car2 = 1;
            ObscuredPrefs.SetInt("car2", car2);
            valuta = valuta - cena2;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car3buy()
    {
        if (valuta >= cena3)
        {
            car3 = 1;
            ObscuredPrefs.SetInt("car3", car3);
            valuta = valuta - cena3;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car4buy()
    {
        if (valuta >= cena4)
        {
            car4 = 1;
            ObscuredPrefs.SetInt("car4", car4);
            valuta = valuta - cena4;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car5buy()
    {
        if (valuta >= cena5)
        {
            car5 = 1;
            ObscuredPrefs.SetInt("car5", car5);
            valuta = valuta - cena5;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car6buy()
    {
        if (valuta >= cena6)
        {
            car6 = 1;
            ObscuredPrefs.SetInt("car6", car6);
            valuta = valuta - cena6;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car7buy()
    {
        if (valuta >= cena7)
        {
            car7 = 1;
            ObscuredPrefs.SetInt("car7", car7);
            valuta = valuta - cena7;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car8buy()
    {
        if (valuta >= cena8)
        {
            car8 = 1;
            ObscuredPrefs.SetInt("car8", car8);
            valuta = valuta - cena8;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car9buy()
    {
        if (valuta >= cena9)
        {
            car9 = 1;
            ObscuredPrefs.SetInt("car9", car9);
            valuta = valuta - cena9;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car10buy()
    {
        if (valuta >= cena10)
        {
            car10 = 1;
            ObscuredPrefs.SetInt("car10", car10);
            valuta = valuta - cena10;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car11buy()
    {
        if (valuta >= cena11)
        {
            car11 = 1;
            ObscuredPrefs.SetInt("car11", car11);
            valuta = valuta - cena11;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car12buy()
    {
        if (valuta >= cena12)
        {
            car12 = 1;
            ObscuredPrefs.SetInt("car12", car12);
            valuta = valuta - cena12;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }
    public void car13buy()
    {
        if (valuta >= cena13)
        {
            car13 = 1;
            ObscuredPrefs.SetInt("car13", car13);
            valuta = valuta - cena13;
            ObscuredPrefs.SetInt("valuta", valuta);
            Social.ReportProgress(AchievementCarBought, 100.0, (bool success) => {

            });
            Obnovlenie();
        }
        else
        {
            panelerror.gameObject.active = true;
        }
    }

    /// <summary>
    /// Loads the owned flags with 0 as the default, so a fresh install owns no car. The balance is
    /// not loaded here but by the first Obnovlenie.
    /// </summary>
    void Start()
    {
        car1 = ObscuredPrefs.GetInt("car1", 0);
        car2 = ObscuredPrefs.GetInt("car2", 0);
        car3 = ObscuredPrefs.GetInt("car3", 0);
        car4 = ObscuredPrefs.GetInt("car4", 0);
        car5 = ObscuredPrefs.GetInt("car5", 0);
        car6 = ObscuredPrefs.GetInt("car6", 0);
        car7 = ObscuredPrefs.GetInt("car7", 0);
        car8 = ObscuredPrefs.GetInt("car8", 0);
        car9 = ObscuredPrefs.GetInt("car9", 0);
        car10 = ObscuredPrefs.GetInt("car10", 0);
        car11 = ObscuredPrefs.GetInt("car11", 0);
        car12 = ObscuredPrefs.GetInt("car12", 0);
        car13 = ObscuredPrefs.GetInt("car13", 0);

    }

    /// <summary>
    /// Runs the refresh every physics step, so changes to the stored flags or balance show up
    /// without a direct call to Obnovlenie.
    /// </summary>
    void FixedUpdate()
    {
        Obnovlenie();
    }
    /// <summary>
    /// Syncs the shop with storage: it reads the balance from the key valuta, defaulting to 0, and
    /// then checks each stored flag rather than the carN fields.
    /// </summary>
    public void Obnovlenie()
    {
        valuta = ObscuredPrefs.GetInt("valuta",0);
        // Each check only hides a button; a car that is not owned leaves its button as it is.
        if (ObscuredPrefs.GetInt("car1") == 1)
        {
            but1.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car2") == 1)
        {
            but2.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car3") == 1)
        {
            but3.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car4") == 1)
        {
            but4.gameObject.active = false;
        }

        if (ObscuredPrefs.GetInt("car5") == 1)
        {
            but5.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car6") == 1)
        {
            but6.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car7") == 1)
        {
            but7.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car8") == 1)
        {
            but8.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car9") == 1)
        {
            but9.gameObject.active = false;
        }

        if (ObscuredPrefs.GetInt("car10") == 1)
        {
            but10.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car11") == 1)
        {
            but11.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car12") == 1)
        {
            but12.gameObject.active = false;
        }
        if (ObscuredPrefs.GetInt("car13") == 1)
        {
            but13.gameObject.active = false;
        }
        // Owning every car reports the all-cars achievement, and it is reported again on every
        // call while they stay owned.
        bool allCars = true;
        for (int i = 1; i <= 13; i++)
        {
            // && stops reading storage after the first car that is not owned. The keys car1 to
            // car13 built here match the keys the buy methods write.
            allCars = allCars && ObscuredPrefs.GetInt("car" + i) == 1;
        }
        if (allCars)
        {
            Social.ReportProgress(AchievementAllCars, 100.0, (bool success) => {

            });
        }
    }
}
