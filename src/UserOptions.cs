using UnityEngine;

using UnityEngine.UI; 

public class UserOptions : MonoBehaviour
{
    //Audio sources to be used to set sound options
    public AudioSource aSource;
    public AudioSource aSource2;
    public bool slidermoving = false;
    
    public bool sliderHasMovedOnce = false;
    public bool ToggleClckdOnce = false;
    public int volume;  
    public bool vibration;
    public bool btnOnScreen;
    public bool firstTime;
    void Start()
    {

        // The saved choice is used when one was saved; otherwise the toggle starts on.
        if (PlayerPrefs.GetInt("OnScreenButtons") == 1 && PlayerPrefs.HasKey("OnScreenButtons"))
        {
            this.OnScreenBtns.isOn = true;
        }
        else if (PlayerPrefs.GetInt("OnScreenButtons") == 0 && PlayerPrefs.HasKey("OnScreenButtons"))
        {
            this.OnScreenBtns.isOn = false;
        }
        else
        {
            this.OnScreenBtns.isOn = true;
        }

        //set the VolumeVal to the last volume state else if not interacted with anywhere else in the game and haven't ben adjusted
        //set the default value to max, 100f
        if (PlayerPrefs.HasKey("Volume"))
        {
            this.VolumeVal.value = PlayerPrefs.GetInt("Volume");
        }
        else
            this.VolumeVal.value = 100;
    }
   
    void Update()
    {
        // Cleared just before the test, so saving depends only on sliderHasMovedOnce and runs
        // every frame after the first move.
        slidermoving = false;
        if (!slidermoving && sliderHasMovedOnce == true)
        {

            volume = (int)this.VolumeVal.value;
            PlayerPrefs.SetInt("Volume", volume);
            // A slider value of 75 gives both sources volume 0.75.
            aSource.volume = volume / 100f;
            aSource2.volume = volume / 100f;
            
        }

        if (this.OnScreenBtns.isOn)
        {

            // The toggle state is written every frame as 1 (on) or 0 (off).
            PlayerPrefs.SetInt("OnScreenButtons", 1);
        }
        else
        {
            PlayerPrefs.SetInt("OnScreenButtons", 0);
        }


    }

    public Slider VolumeVal;
    public Toggle VibrationToggle;
    public Toggle OnScreenBtns;

    public void SliderMoving()
    {
        slidermoving = true;
        sliderHasMovedOnce = true;
         
    }

    public void ToggleClickedAtLeastOnce()
    {
        ToggleClckdOnce = true;
    }
}
