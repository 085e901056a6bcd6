/*
 * Runs a five-square arithmetic round. A random number is shown with + or - and a step, and the
 * player picks the result from five buttons labelled one and two steps below and above that
 * number. A right pick locks the buttons and slides Character toward the chosen square in Update.
 * After a frame-scaled delay, Operacoes scores the answer, snaps Character back to the middle and
 * deals a new question. The score lives in ThreeSquareScript's static counters, so it carries on
 * from the three-square scene, and the step grows 1, 2, 10 before the Labyrinth scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FiveSquareScript : MonoBehaviour {

    public Sprite NoMusic;//Não musica
    public Sprite Music;//Musica
    public Button MusicButton;//Musica
    public Sprite NoSound;//Não som
    public Sprite Sound;//Som
    public Button SoundButton;//Som
    public Text ScoreTextFill;
    public Image RightWrongImg;
    public Sprite RightImg;
    public Sprite WrongImg;

    public Text num1Text;
    public Text PlusMinusText;
    public Text num2Text;
    public Button Button1Text;
    public Button Button2Text;
    public Button Button3Text;
    public Button Button4Text;
    public Button Button5Text;

    public Image Character;
    public Sprite Char1;//CharacterSprite1
    public Sprite Char2;//CharacterSprite2
    public Sprite Char3;//CharacterSprite3
    public Sprite Char4;//CharacterSprite4

    private int Random1;
    /// <summary>
    /// 0 shows "-" and 1 shows "+", as drawn by Random.Range(0, 2).
    /// </summary>
    private int RandomOperator;//(0-- - 2msg, //(1-- + 2msg) 

    private int NumInc;
    /// <summary>
    /// Distance in buttons from the middle to the answer; when it is 2, each button steps by half
    /// of NumInc.
    /// </summary>
    private int RandomIncrement;//(1 - 1msg,//(2-- 2msg)
    /// <summary>
    /// Per-button offset used for the labels: NumInc, or NumInc / 2 when RandomIncrement is 2.
    /// </summary>
    private int NumInc2;

    //Quadrados
    private int squarePosition = 3;
    public float speed;
    public float step;

    /// <summary>
    /// Net count of right minus wrong answers at the current step; it can go negative, and reaching
    /// 3 advances NumInc.
    /// </summary>
    private int numPlays = 0;//jogadas


    // Use this for initialization
    void start()
    {
        ///////////Menu/////////////       
        Screen.SetResolution(1280, 800, true);
        MusicButton = GetComponent<Button>();
    }

    void Awake() {

        ///////////Board/////////////////
        RightWrongImg.enabled = false;
        NumInc = 1;
        // Both bounds are 0 only until OptionsMinMaxScript.SaveChanges succeeds, since it always
        // leaves RandomMax above RandomMin; the fallback 1 to 99 draws 1 through 98 because the
        // int Random.Range excludes its maximum.
        if (OptionsMinMaxScript.RandomMin == 0 && OptionsMinMaxScript.RandomMax == 0)
        {
            OptionsMinMaxScript.RandomMin = 1;
            OptionsMinMaxScript.RandomMax = 99;
        }
        

        //Colocar imagem no lugar do som
        if (SoundManager.MusicState == true)
        {
            MusicButton.image.sprite = Music;//Musica
        }
        else
        {
            MusicButton.image.sprite = NoMusic;//Não musica
        }

        //Colocar imagem no lugar do som
        if (SoundManager.SoundState == true)
        {
            SoundButton.image.sprite = Sound;//Som
        }
        else
        {
            SoundButton.image.sprite = NoSound;//Não som
        }

        // Shows the score carried in ThreeSquareScript.rightSel; it is not reset on entering this
        // scene.
        ScoreTextFill.text = ThreeSquareScript.rightSel + "";

        
        Random1 = Random.Range(OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax);
        RandomOperator = Random.Range(0, 2);
        // The first question always puts the answer one button from the middle, matching the
        // step-1 labels below.
        RandomIncrement = 1;

        if (RandomOperator == 0)
        {
            PlusMinusText.text = "-";
        }
        else
        {
            PlusMinusText.text = "+";
        }

        num1Text.text = Random1 + "";
        num2Text.text = NumInc + "";

        // With NumInc 1 the labels run Random1 - 2 to Random1 + 2; e.g. 50 gives 48, 49, 50, 51,
        // 52, and "50 - 1" is answered by the second button.
        Button1Text.GetComponentInChildren<Text>().text = (Random1 - 2) + "";//-2
        Button2Text.GetComponentInChildren<Text>().text = (Random1 - 1) + "";//-1
        Button3Text.GetComponentInChildren<Text>().text = Random1 + "";//=
        Button4Text.GetComponentInChildren<Text>().text = (Random1 + 1) + "";//+1
        Button5Text.GetComponentInChildren<Text>().text = (Random1 + 2) + "";//+2
    }


    /// <summary>
    /// Character moves speed * Time.deltaTime per frame toward the button picked by squarePosition,
    /// so its speed is in units per second at any frame rate.
    /// </summary>
    void Update()
    {
        //Quadrados
        step = speed * Time.deltaTime;

        switch (squarePosition)
        {
            case 1:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button1Text.transform.position, step);
                break;

            case 2:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button2Text.transform.position, step);
                break;

            case 3:
            // Any unexpected value falls back to the middle square.
            default:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button3Text.transform.position, step);
                break;

            case 4:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button4Text.transform.position, step);
                break;

            case 5:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button5Text.transform.position, step);
                break;
        }

        
    }

    public void SelButton1()
    {

        RightWrongImg.transform.position = Button1Text.transform.position;

        // Button 1 holds Random1 - 2 * NumInc2, which is the answer only for "-" with
        // RandomIncrement 2.
        if (RandomOperator == 1)
        {
            WrongAnswer();
        }
        else if (RandomOperator == 0 && RandomIncrement == 1)
        {
            WrongAnswer();
        }
        else
        {
            RightAnswer();
        
        }

        RightWrongImg.enabled = true;

    }

    public void SelButton2()
    {
        RightWrongImg.transform.position = Button2Text.transform.position;
        // Button 2 holds Random1 - NumInc2, which is the answer only for "-" with RandomIncrement
        // 1.
        if (RandomOperator == 1)
        {
            WrongAnswer();
        }
        else if (RandomOperator == 0 && RandomIncrement == 2)
        {
            WrongAnswer();
        }
        else
        {
            RightAnswer();
        }

        RightWrongImg.enabled = true;
    }

    public void SelButton3()
    {
        RightWrongImg.transform.position = Button3Text.transform.position;
        // The middle button shows Random1 unchanged, which never answers a question with a nonzero
        // step, so it always counts as wrong.
        WrongAnswer();
        RightWrongImg.enabled = true;
    }

    public void SelButton4()
    {
        RightWrongImg.transform.position = Button4Text.transform.position;
        // Button 4 holds Random1 + NumInc2, which is the answer only for "+" with RandomIncrement
        // 1.
        if (RandomOperator == 0)
        {
            WrongAnswer();
        }
        else if (RandomOperator == 1 && RandomIncrement == 2)
        {
            WrongAnswer();
        }
        else
        {
            RightAnswer();
        }

        RightWrongImg.enabled = true;
    }

    public void SelButton5()
    {
        RightWrongImg.transform.position = Button5Text.transform.position;
        // Button 5 holds Random1 + 2 * NumInc2, which is the answer only for "+" with
        // RandomIncrement 2.
        if (RandomOperator == 0)
        {
            WrongAnswer();
        }
        else if (RandomOperator == 1 && RandomIncrement == 1)
        {
            WrongAnswer();
        }
        else
        {
            RightAnswer();
        }

        RightWrongImg.enabled = true;
    }

    void RightAnswer()
    {
        RightWrongImg.sprite = RightImg;

        // Locks all five buttons so one right answer schedules Operacoes only once; Operacoes
        // unlocks them.
        InteractableOff();

        MoveTo();


        

        InvokeTemp();
        
    }

    void WrongAnswer()
    {

        // Buttons stay usable for another try; each miss lowers numPlays, so more right answers
        // are needed before the step grows.
        numPlays--;

        RightWrongImg.sprite = WrongImg;
        ThreeSquareScript.wrongSel++;
    }

    void InteractableOff()
    {
        Button1Text.interactable = false;
        Button2Text.interactable = false;
        Button3Text.interactable = false;
        Button4Text.interactable = false;
        Button5Text.interactable = false;
    }

    void InteractableOn()
    {
        Button1Text.interactable = true;
        Button2Text.interactable = true;
        Button3Text.interactable = true;
        Button4Text.interactable = true;
        Button5Text.interactable = true;
    }

    public void InvokeTemp()
    {
        // The delay is 150 or 250 frames' worth of the current Time.deltaTime, about 2.5 or 4.2
        // seconds at 60 frames per second; the longer one goes with RandomIncrement 2, when
        // Character walks to an outer square.
        if (RandomIncrement == 1)
        {
            Invoke("Operacoes", 150 * Time.deltaTime);
        }
        else
        {
            Invoke("Operacoes", 250 * Time.deltaTime);
        }
    }

    //Movimento do Character
    void MoveTo()
    {
        // Maps the question to the square holding its answer: "-" gives square 1 or 2 and "+"
        // gives 4 or 5, for RandomIncrement 2 or 1.
        if (RandomOperator == 0 && RandomIncrement == 2)
        {
            squarePosition = 1;
        }

        if (RandomOperator == 0 && RandomIncrement == 1)
        {
            squarePosition = 2;
        }

        if (RandomOperator == 1 && RandomIncrement == 1)
        {
            squarePosition = 4;
        }

        if (RandomOperator == 1 && RandomIncrement == 2)
        {
            squarePosition = 5;
        }
        

    }

    void Operacoes()
    {
        RightWrongImg.enabled = false;

        squarePosition = 3;

        // Snaps back at once rather than walking, so the next move starts from the middle.
        Character.transform.position = Button3Text.transform.position;

        ThreeSquareScript.rightSel++;

        numPlays++;

        ScoreTextFill.text = ThreeSquareScript.rightSel + "";

        InteractableOn();

        if (numPlays >= 3)
        {
            numPlays = 0;

            // The checks run from the largest step down so that one pass advances only one stage;
            // testing 1 first would chain 1 to 2 to 10 at once.
            if (NumInc == 10)
            {
                SceneManager.LoadScene("Labyrinth");
            }

            if (NumInc == 2)
            {
                NumInc = 10;
            }


            if (NumInc == 1)
            {
                NumInc = 2;
            }

        }

        NumInc2 = NumInc;

        Random1 = Random.Range(OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax);
        RandomOperator = Random.Range(0, 2);
        // Random.Range(1, 3) yields 1 or 2.
        RandomIncrement = Random.Range(1, 3);

        if (RandomOperator == 0)
        {
            PlusMinusText.text = "-";
        }
        else
        {
            PlusMinusText.text = "+";
        }

        num1Text.text = Random1 + "";
        num2Text.text = NumInc + "";

        // With step 1, a half step would be 1 / 2 = 0 in integer division and every button would
        // show Random1, so the answer stays one button away.
        if (NumInc == 1)
        {
            RandomIncrement = 1;
        }
        


        // Halving lets two buttons span the whole step. With Random1 40, NumInc 10 and "-", the
        // labels are 30, 35, 40, 45, 50 and the answer 30 is on button 1. With RandomIncrement 1
        // they would be 20, 30, 40, 50, 60, with 30 on button 2.
        if (RandomIncrement == 2)
        {
             NumInc2 = NumInc / 2;
        }

        Button1Text.GetComponentInChildren<Text>().text = (Random1 - (NumInc2 * 2)) + "";//-2
        Button2Text.GetComponentInChildren<Text>().text = (Random1 - NumInc2) + "";//-1
        Button3Text.GetComponentInChildren<Text>().text = Random1 + "";//=
        Button4Text.GetComponentInChildren<Text>().text = (Random1 + (NumInc2)) + "";//+1
        Button5Text.GetComponentInChildren<Text>().text = (Random1 + (NumInc2 * 2)) + "";//+2
        
    }

    //Audio

    public void Mute()
    {

        //Colocar imagem no lugar do som
        if (SoundManager.MusicState == true)
        {
            // The sprite follows the state before MuteMusic flips it, so playing music (true)
            // switches to the NoMusic sprite.
            MusicButton.image.sprite = NoMusic;
        }
        else
        {
            MusicButton.image.sprite = Music;
        }

        SoundManager.instance.MuteMusic();
    }

    public void MuteSound()
    {

        //Colocar imagem no lugar do som
        if (SoundManager.SoundState == true)
        {
            SoundButton.image.sprite = NoSound;
        }
        else
        {
            SoundButton.image.sprite = Sound;
        }

        // Sound effects are toggled only through this static flag, which SoundManager checks
        // before playing each answer sound.
        SoundManager.SoundState = !(SoundManager.SoundState);
    }

    public void returnToMenu()
    {
        SceneManager.LoadScene("Menu"); 
    }
}
