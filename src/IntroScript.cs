/*
 * Shows the app name, reveals both logos after a delay, and after a second delay loads the
 * insertName scene; each delay is 150 times the current Time.deltaTime, about 2.5 seconds at 60
 * frames per second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour {

    public Text AppNameText;
    public Image LogoTORNETOR;
    public Image LogoRALNEVAN;
    // Use this for initialization
    void Awake () {
        LogoTORNETOR.enabled = false;
        LogoRALNEVAN.enabled = false;
        IntroNameApp();
    }

    void IntroNameApp()
    {
        Invoke("IntroLogos", 150 * Time.deltaTime);
    }

    void IntroLogos()
    {
        LogoTORNETOR.enabled = true;
        LogoRALNEVAN.enabled = true;
        Invoke("IntroLogosEnd", 150 * Time.deltaTime);
    }

    void IntroLogosEnd()
    {
        SceneManager.LoadScene("insertName");
    }
}
