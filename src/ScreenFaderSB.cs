/*
 * Fades a full-screen image by changing its alpha: FadeIn raises it and FadeOut lowers it. One
 * call sets a flag, and Update keeps stepping until alpha reaches 1 or 0. Other classes reach it
 * through SF_Instance, which is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFaderSB : MonoBehaviour {


    bool IsFadeIn = false;
    bool IsFadeOut = false;
    public Image FaderImage;
    public static ScreenFaderSB SF_Instance;
    float speed = 1.0f;



	// Use this for initialization
	void Start ()
    {
       SF_Instance = this;
     
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (IsFadeIn)
        {
            FadeIn();
        }
        if (IsFadeOut)
        {
            FadeOut();
        }

      
	}


    public void FadeIn()
    {
        IsFadeIn = true;
        // Each step adds 0.01 plus speed times deltaTime. At 60 fps that is about 0.027 per frame,
        // so a fade from 0 to 1 takes roughly 38 frames.
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + 0.01f + speed *Time.deltaTime);
        if (FaderImage.color.a >= 1)
        {
            IsFadeIn = false;
        }
       
    }
    public void FadeOut()
    {
        IsFadeOut = true;
        FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - 0.01f - speed * Time.deltaTime);
        if (FaderImage.color.a <= 0)
        {
            IsFadeOut = false;

        }
    }
}
