/*
 * A hangman-style guessing screen. Each letter button calls its own handler, which disables that
 * button. The letters T, I, A, G and O are the hits: each fills its text slot and is counted by
 * RightAnswer. Every other letter is counted by WrongAnswer, which steps the hang image through
 * four sprites. Five hits win and five misses lose; either end locks the button group, shows the
 * right or wrong image and schedules the load of the "FiveSquares" scene. The music button's
 * sprite follows SoundManager.MusicState in Awake and in Mute.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class insertNameScript : MonoBehaviour
{
    public static string Name = string.Empty;
    public InputField mainInputField;
    //Music
    public Sprite NoMusic;
    public Sprite Music;
    public Button MusicButton;

    //Letters
    public Text T;
    public Text I;
    public Text A;
    public Text G;
    public Text O;

    //Answers

    public Button SelA;
    public Button SelB;
    public Button SelC;
    public Button SelD;
    public Button SelE;
    public Button SelF;
    public Button SelG;
    public Button SelH;
    public Button SelI;
    public Button SelJ;
    public Button SelL;
    public Button SelM;
    public Button SelN;
    public Button SelO;
    public Button SelP;
    public Button SelQ;
    public Button SelR;
    public Button SelS;
    public Button SelT;
    public Button SelU;
    public Button SelV;
    public Button SelX;
    public Button SelZ;
    public Button SelC2;
    public GameObject Buttons;

    public Image Hang;
    /// <summary>
    /// Both counters are instance fields, so they start again at zero whenever the scene is loaded
    /// afresh.
    /// </summary>
    int numWrong=0;
    int numRight=0;

    //Hang sprites

    public Sprite Hang1;
    public Sprite Hang2;
    public Sprite Hang3;
    public Sprite Hang4;
    public Sprite Right;
    public Sprite Wrong;
    public Image RightWrong;

    void start()
    {


        MusicButton = GetComponent<Button>();

    }

    void Awake()
    {
        // Sets the sprite to match the current music state, so the button is right before the
        // player first sees it.
        if (SoundManager.MusicState)
        {
            MusicButton.image.sprite = Music;

        }

        else
            MusicButton.image.sprite = NoMusic;

        // The result image stays hidden until WrongAnswer or RightAnswer reaches its end case.
        RightWrong.enabled = false;
        

    }

    //Right or Wrong
    public void ButtonT()
    {
        // Making the button non-interactable means each correct letter can add to numRight only
        // once, so numRight can reach five only after all five letters are found.
        T.text = "T";
        SelT.interactable = false;
        RightAnswer();
    }
    public void ButtonI()
    {
        I.text = "I";
        SelI.interactable = false;
        RightAnswer();
    }
    public void ButtonA()
    {
        A.text = "A";
        SelA.interactable = false;
        RightAnswer();
    }
    public void ButtonG()
    {
        G.text = "G";
        SelG.interactable = false;
        RightAnswer();
    }
    public void ButtonO()
    {
        O.text = "O";
        SelO.interactable = false;
        RightAnswer();
    }

    //Letters Wrong
    public void ButtonB()
    {
        // Disabling the button stops the same wrong letter from being counted twice.
        SelB.interactable = false;
        WrongAnswer();
    }
    public void ButtonC()
    {
        SelC.interactable = false;
        WrongAnswer();
    }
    public void ButtonD()
    {
        SelD.interactable = false;
        WrongAnswer();
    }

    public void ButtonE()
    {
        SelE.interactable = false;
        WrongAnswer();
    }

    public void ButtonF()
    {
        SelF.interactable = false;
        WrongAnswer();
    }
    public void ButtonH()
    {
        SelH.interactable = false;
        WrongAnswer();
    }
    public void ButtonJ()
    {
        SelJ.interactable = false;
        WrongAnswer();
    }
    public void ButtonL()
    {
        SelL.interactable = false;
        WrongAnswer();
    }
    public void ButtonM()
    {
        SelM.interactable = false;
        WrongAnswer();
    }
    public void ButtonN()
    {
        SelN.interactable = false;
        WrongAnswer();
    }
    public void ButtonP()
    {
        SelP.interactable = false;
        WrongAnswer();
    }
    public void ButtonQ()
    {
        SelQ.interactable = false;
        WrongAnswer();
    }
    public void ButtonR()
    {
        SelR.interactable = false;
        WrongAnswer();
    }
    public void ButtonS()
    {
        SelS.interactable = false;
        WrongAnswer();
    }
    public void ButtonU()
    {
        SelU.interactable = false;
        WrongAnswer();
    }
    public void ButtonV()
    {
        SelV.interactable = false;
        WrongAnswer();
    }
    public void ButtonX()
    {
        SelX.interactable = false;
        WrongAnswer();
    }
    public void ButtonZ()
    {
        SelZ.interactable = false;
        WrongAnswer();
    }
    public void ButtonC2()
    {
        SelC2.interactable = false;
        WrongAnswer();
    }


    public void WrongAnswer()
    {

        numWrong++;

        // Misses one to four each show the next hang sprite. The fifth miss ends the round. Values
        // above five match no case, but the locked CanvasGroup stops further clicks from reaching
        // here.
        switch (numWrong)
        {
            case 1:
                Hang.sprite = Hang1;
                break;

            case 2:
                Hang.sprite = Hang2;
                break;
            case 3:
                Hang.sprite = Hang3;
                break;
            case 4:
                Hang.sprite = Hang4;
                break;
            case 5:
                Hang.enabled = false;
                Buttons.GetComponent<CanvasGroup>().interactable = false;
                RightWrong.sprite = Wrong;
                RightWrong.enabled = true;
                // The delay is measured in frames of the click frame. At 60 fps, deltaTime is
                // about 0.0167, so the delay is about 2.5 seconds.
                Invoke("Operacoes", 150 * Time.deltaTime);

                break;
        }

    }

    public void RightAnswer()
    {

        numRight++;


        // The check is for exactly five. The five hit handlers can each fire once, so the total
        // cannot pass five.
        if (numRight == 5)
        {
            Buttons.GetComponent<CanvasGroup>().interactable = false;
            RightWrong.sprite = Right;
            RightWrong.enabled = true;
            Invoke("Operacoes", 150 * Time.deltaTime);

        }


    }

    /// <summary>
    /// Called by name through Invoke from both end cases, so renaming it would silently break the
    /// scene change.
    /// </summary>
    void Operacoes()
    {
        SceneManager.LoadScene("FiveSquares");
    }

    public void Mute()
    {
        // MusicState is read before MuteMusic is called, so the sprite shown is the opposite of
        // the state at the moment of the click.
        if (SoundManager.MusicState)
        {
            MusicButton.image.sprite = NoMusic;


        }
        else
            MusicButton.image.sprite = Music;

        SoundManager.instance.MuteMusic();

    }


}
