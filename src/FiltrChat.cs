/*
 * Each frame, rewrites the input field from texto's text with listed words masked as "****", then
 * forces its case: uppercase for the name filter, lowercase for the chat filter. Each Replace
 * works on the previous one's output, left to right.
 */
using UnityEngine.UI;
using UnityEngine;

public class FiltrChat : MonoBehaviour
{
    /// <summary>
    /// Output field; its text is replaced every frame while either flag is set.
    /// </summary>
    public InputField message;
    private int size;
    
    public Text texto;
    
    /// <summary>
    /// With both flags set, FILTRNAME runs second and its output overwrites the chat filter's.
    /// </summary>
    public bool filtrChat;
    public bool filtrName;

    // Update is called once per frame
    void Update () 
    {
        if (filtrChat) 
        {
            FILTRCHAT ();
        }
        if (filtrName) 
        {
            FILTRNAME ();
        }
    }
    /// <summary>
    /// Name filter: masks exact uppercase matches, then uppercases the whole result.
    /// </summary>
    public void FILTRNAME()
    {
        message.text = texto.text.Replace("ПЕТРОВ","****").Replace ("ИВАНПЕТРОВ","****").Replace("DEVNICK","****").Replace("РАЗРАБОТЧИК","****").Replace("ДПС","****").Replace("ГАИ","****").Replace("ПОЛИЦИЯ","****").Replace("МИЛИЦИЯ","****").Replace("АДМИН","****").Replace("АДМИНИСТРАЦИЯ","****").Replace("COLOR","****");
        message.text = message.text.ToUpper ();
    }
    
    /// <summary>
    /// Chat filter: masks exact lowercase matches, then lowercases the whole result.
    /// </summary>
    public void FILTRCHAT()
    {
        message.text = texto.text.Replace("бля","****").Replace("сука","****").Replace("сучка","****").Replace("хуй","****").Replace("хуесос","****").Replace("мамку","****").Replace("пизда","****").Replace("лох","****").Replace("нахуй","****").Replace("лошара","****").Replace("ебал","****").Replace("уебу","****").Replace("бомбит","****").Replace("петров","****").Replace("пидорас","****").Replace("пидор","****").Replace("пидора","****").Replace("пидар","****").Replace("дрочить","****").Replace("дрочи","****").Replace("мудак","****").Replace("гондон","****").Replace("пиздабол","****").Replace("пиздит","****").Replace("пиздишь","****").Replace("пиздеть","****").Replace("отпизжу","****").Replace("пиздить","****").Replace("пиздеть","****").Replace("дпс","****").Replace("гаи","****").Replace("протокол","****").Replace("штраф","****").Replace("милиция","****").Replace("полиция","****").Replace("color","****");
        message.text = message.text.ToLower ();
    }
}
