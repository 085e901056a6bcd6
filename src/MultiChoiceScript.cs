using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Final question. Only B is right, after which the end screen shows and the application quits.
/// </summary>
public class MultiChoiceScript : MonoBehaviour {
    public Sprite NoMusic;//Não musica
    public Sprite Music;//Musica
    public Button MusicButton;//Musica
    public Image RightWrongImg;
    public Sprite RightImg;
    public Sprite WrongImg;
    public Button ButtonA;
    public Button ButtonB;
    public Button ButtonC;
    public Image Background;
    public Sprite EndSprite;
    public Text TextInput;
    // Use this for initialization
    void Start () {
        Screen.SetResolution(1280, 800, true);
        MusicButton = MusicButton.GetComponent<Button>();
    }

    void Awake () {

        //Esconde imagem, aparece quando escolhe
        RightWrongImg.enabled = false;


        //Colocar imagem no lugar do som
        if (SoundManager.MusicState == true)
        {
            MusicButton.image.sprite = Music;//Musica
        }
        else
        {
            MusicButton.image.sprite = NoMusic;//Não musica
        }

    }

    /// <summary>
    /// Wrong picks leave the buttons on for another try.
    /// </summary>
    public void SelButtonA()
    {
        RightWrongImg.transform.position = ButtonA.transform.position;
        WrongAnswer();
    }

    public void SelButtonB()//SelButtonB
    {
        // Disabling all three first keeps a second click from queuing another Operacoes.
        ButtonA.interactable = false;
        ButtonB.interactable = false;
        ButtonC.interactable = false;

        RightWrongImg.transform.position = ButtonB.transform.position;
        RightWrongImg.sprite = RightImg;

        RightWrongImg.enabled = true;

        Invoke("Operacoes", 150 * Time.deltaTime);
    }

    public void SelButtonC()//SelButtonC
    {
        RightWrongImg.transform.position = ButtonC.transform.position;
        WrongAnswer();
    }

    public void WrongAnswer()
    {
        RightWrongImg.sprite = WrongImg;
        RightWrongImg.enabled = true;
    }

    void Operacoes()
    {

        Background.sprite = EndSprite;
        // Deactivating the buttons hides them on the end screen and stops further input.
        ButtonA.gameObject.SetActive(false);
        ButtonB.gameObject.SetActive(false);
        ButtonC.gameObject.SetActive(false);


        RightWrongImg.enabled = false;
        TextInput.text = "Esperamos que tenhas gostado!";       
        
        // The delay in seconds follows this frame's deltaTime, about 2.5 s at 60 fps.
        Invoke("ExitGame", 150 * Time.deltaTime);

    }


    public void ExitGame (){
        // Application.Quit is ignored in the Unity editor, so the end screen stays there.
        Application.Quit();
    }


    //Audio
    public void Mute()
    {

        //Colocar imagem no lugar do som
        if (SoundManager.MusicState == true)
        {
            MusicButton.image.sprite = NoMusic;
        }
        else
        {
            MusicButton.image.sprite = Music;
        }



        SoundManager.instance.MuteMusic();
    }
}
