/*
 * Runs the three-square arithmetic round that starts a game. A random number is shown with + or -
 * and a step, and the player picks the result from three buttons: one step below, the number
 * itself, and one step above. Entering the scene resets the static right and wrong counters that
 * the five-square scene keeps using. A right pick plays a sound, locks the buttons and slides
 * Character toward the chosen square; after a frame-scaled delay, Operacoes scores it, recenters
 * Character and deals a new question. The step grows 1, 2, 10 before the FiveSquares scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ThreeSquareScript : MonoBehaviour {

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

    public Image Character;
    public Sprite Char1;//CharacterSprite1
    public Sprite Char2;//CharacterSprite2
    public Sprite Char3;//CharacterSprite3
    public Sprite Char4;//CharacterSprite4

    private int Random1;
    /// <summary>
    /// 0 shows "-" and 1 shows "+", as drawn by Random.Range(0, 2).
    /// </summary>
    private int RandomOperator;//(0, ) - , (1, ) +)

    private int NumInc;

    //Quadrados
    private int squarePosition = 2;
    public float speed;
    public float step;

    /// <summary>
    /// Static so the score carries into FiveSquareScript, which reads and adds to both counters;
    /// they are reset only in Awake here.
    /// </summary>
    public static int wrongSel;
    public static int rightSel;

    /// <summary>
    /// Net right minus wrong answers at the current step; reaching 3 advances NumInc.
    /// </summary>
    private int numPlays = 0;//jogadas

    // Use this for initialization
    void Start () {
        ///////////Menu/////////////       
        Screen.SetResolution(1280, 800, true);
        MusicButton = MusicButton.GetComponent<Button>();
        SoundButton = SoundButton.GetComponent<Button>();
    }

    void Awake () {

        ///////////Board/////////////////
        RightWrongImg.enabled = false;
        wrongSel = 0;
        rightSel = 0;
        NumInc = 1;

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



        // Same unset-range fallback as the five-square scene; 1 to 99 draws 1 through 98.
        if (OptionsMinMaxScript.RandomMin == 0 && OptionsMinMaxScript.RandomMax == 0)
        {
            OptionsMinMaxScript.RandomMin = 1;
            OptionsMinMaxScript.RandomMax = 99;
        }

        Random1 = Random.Range(OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax);
        RandomOperator = Random.Range(0, 2);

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

        ScoreTextFill.text = "0";

        // The first labels use step 1, e.g. 40 gives 39, 40, 41.
        Button1Text.GetComponentInChildren<Text>().text = (Random1 - 1) + "";//-1
        Button2Text.GetComponentInChildren<Text>().text = Random1 + "";//=
        Button3Text.GetComponentInChildren<Text>().text = (Random1 + 1) + "";//+1
    }
	
	// Update is called once per frame
	void Update () {

        //Quadrados
        step = speed * Time.deltaTime;

        switch (squarePosition)
        {
            case 1:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button1Text.transform.position, step);
                break;

            // Putting default with case 2 sends any unexpected position to the middle square.
            default:
            case 2:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button2Text.transform.position, step);
                break;

            case 3:
                Character.transform.position = Vector3.MoveTowards(Character.transform.position, Button3Text.transform.position, step);
                break;
        }

    }

    public void SelButton1()
    {

        RightWrongImg.transform.position = Button1Text.transform.position;

        // Button 1 holds Random1 - NumInc, which is the answer only for "-".
        if (RandomOperator == 1)
        {
            WrongAnswer();
        }
        else
        {
            RightAnswer();
        }

        RightWrongImg.enabled = true;

    }

    public void SelButton2()//==
    {

        RightWrongImg.transform.position = Button2Text.transform.position;
        // The middle button shows Random1 itself, never the result of a nonzero step, so it always
        // counts as wrong.
        WrongAnswer();

        RightWrongImg.enabled = true;
    }

    public void SelButton3()
    {
        RightWrongImg.transform.position = Button3Text.transform.position;
        // Button 3 holds Random1 + NumInc, which is the answer only for "+".
        if (RandomOperator == 0)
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
        // Locks the buttons so the delayed Operacoes, about 2.5 seconds at 60 frames per second,
        // runs once per right answer.
        InteractableOff();
        SoundManager.instance.PlayRightSound();

        MoveTo();
    

        Invoke("Operacoes", 150 * Time.deltaTime);
    }

    void WrongAnswer()
    {

        // Buttons stay usable for another try; each miss lowers numPlays, so more right answers
        // are needed before the step grows.
        numPlays--;
        wrongSel++;
        SoundManager.instance.PlayWrongSound();

        RightWrongImg.sprite = WrongImg;
        
    }

    void MoveTo()
    {
        if (RandomOperator == 0)
        {
            squarePosition = 1; 
        }
        else {
            squarePosition = 3;
        }
    }

    void InteractableOff()
    {
        Button1Text.interactable = false;
        Button2Text.interactable = false;
        Button3Text.interactable = false;
    }

    void InteractableOn()
    {
        Button1Text.interactable = true;
        Button2Text.interactable = true;
        Button3Text.interactable = true;
    }

    void Operacoes()
    {
        RightWrongImg.enabled = false;

        squarePosition = 2;

        // Snaps back rather than walking, so the next move starts from the middle.
        Character.transform.position = Button2Text.transform.position;

        numPlays++;

        rightSel++;

        ScoreTextFill.text = rightSel + "";

        InteractableOn();

        if (numPlays >= 3)
        {
            numPlays = 0;

            // Checked from the largest step down so one pass advances one stage: 1 to 2, then 2 to
            // 10, then three net right answers at 10 load FiveSquares.
            if (NumInc == 10)
            {
                SceneManager.LoadScene("FiveSquares");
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




        Random1 = Random.Range(OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax);
        RandomOperator = Random.Range(0, 2);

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

        // E.g. Random1 40 with NumInc 2 gives labels 38, 40, 42.
        Button1Text.GetComponentInChildren<Text>().text = (Random1 - NumInc) + "";//-1
        Button2Text.GetComponentInChildren<Text>().text = Random1 + "";//=
        Button3Text.GetComponentInChildren<Text>().text = (Random1 + NumInc) + "";//+1
    }

    public void returnToMenu()
    {
        SceneManager.LoadScene("Menu");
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

        // PlayRightSound and PlayWrongSound check this static flag before playing.
        SoundManager.SoundState = !(SoundManager.SoundState);
    }
}
