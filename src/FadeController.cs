/*
 * Changes the attached Image's alpha by fadeSpeed per frame: down while isFadeIn is set and up
 * while isFadeOut is set. Once the alpha reaches 0 or 1, it loads next_scene. The color channels
 * are read once in Start, so only alpha changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeController : MonoBehaviour
{
    private float red, green, blue, alfa;
    public float fadeSpeed = 0.01f;
    public bool isFadeOut;
    public bool isFadeIn;

    private Image fadeImage;
    public string next_scene;

    // Start is called before the first frame update
    void Start()
    {
        fadeImage = GetComponent<Image>();
        red = fadeImage.color.r;
        green = fadeImage.color.g;
        blue = fadeImage.color.b;
        alfa = fadeImage.color.a;
    }

    // Update is called once per frame
    void Update()
    {
        if (isFadeIn)
        {
            StartFadeIn();
        }

        if (isFadeOut)
        {
            StartFadeOut();
        }
    }

    private void StartFadeIn()
    {
        alfa -= fadeSpeed;
        SetAlpha();
        // At 0.01 per frame, a full fade from 1 takes about 100 frames; the image is then disabled
        // so the clear panel stops drawing.
        if (alfa <= 0)
        {
            isFadeIn = false;
            fadeImage.enabled = false;
            SceneManager.LoadScene(next_scene);
        }
    }

    //透明から黒フェードに切り替える処理
    private void StartFadeOut()
    {
        alfa += fadeSpeed;
        SetAlpha();
        if (alfa >= 1)
        {
            fadeImage.enabled = true;
            isFadeOut = false;
            isFadeIn = false;
            SceneManager.LoadScene(next_scene);
        }
    }

    //パネルの透明度を適用する処理
    private void SetAlpha()
    {
        fadeImage.color = new Color(red, green, blue, alfa);
    }
}
