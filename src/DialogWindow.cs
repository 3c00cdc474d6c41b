/*
 * Shows a message dialog that pauses the game by setting Time.timeScale to 0 and resumes it by
 * setting 1. It plays a sound when created if sound effects are on.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogWindow : MonoBehaviour
{
    [SerializeField]
    public Text text_message = default;

    public AudioClip up_se;
    private bool flag = false;
    public GeneralData Gd;


    void Start()
    {
        if (Gd.gd_se_flag == 1)
        {
            AudioSource.PlayClipAtPoint(up_se, new Vector3(0, 0, -10));
        }

    }


    /**
     * メッセージの設定
     */
    public void DialogText(string message)
    {
        text_message.text = message;
    }


    /**
     * ダイアログを表示
     */
    public void DialogOn()
    {
        Time.timeScale = 0.0f;
        flag = true;
    }

    public bool DialogFlag()
    {
        return flag;
    }

    /**
     * ダイアログを非表示
     */
    public void DialogOff()
    {
        Time.timeScale = 1.0f;
        flag = false;
    }

    /**
     * ダイアログを閉じる
     */
    public void DialogClose()
    {
        // Destroying the dialog does not restore timeScale, so DialogOff must run first or the
        // game stays paused.
        Destroy(gameObject);
    }
}
