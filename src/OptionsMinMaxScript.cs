/*
 * Lets the player set the range of the random numbers drawn by the square scenes, keeping it in
 * static fields that outlive scene loads; also mirrors and toggles the music state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptionsMinMaxScript : MonoBehaviour {
    public Sprite NoMusic;//Não musica
    public Sprite Music;//Musica
    public Button MusicButton;//Musica

    public static int RandomMin;
    public static int RandomMax;
    public InputField MinValue;
    public InputField MaxValue;
   
    void Start()
    {

        ///////////Menu/////////////       
        MusicButton = MusicButton.GetComponent<Button>();
    }

    void Awake (){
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
	
    public void SaveChanges(){
        //Só guardar números inteiros
        if (!int.TryParse(MinValue.text, out int min) || !int.TryParse(MaxValue.text, out int max))
        {
            // If either field is not an integer, nothing is stored and the scene stays open.
            return;
        }

        RandomMin = min;
        RandomMax = max;

        // Reversed input is swapped, so entering 9 and 3 stores 3 and 9.
        if(RandomMin > RandomMax)
        {
            int tempValue;

            tempValue = RandomMin;
            RandomMin = RandomMax;
            RandomMax = tempValue;
        }

        // The int Random.Range excludes its maximum, so 3 and 9 become 3 and 10 and draw 3 through
        // 9; this also keeps the range from reading as the unset 0 and 0.
        RandomMax = RandomMax + 1;
        

        SceneManager.LoadScene("Options");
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
