/*
 * Counts down before an endless run, starts the chosen endless manager and fades out the countdown
 * overlay. MyReciprocal falls from 4 seconds, and at 0.7 seconds left the game starts once while
 * the overlay fades over the rest. At zero the camera focus and background music are set and the
 * component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class EndLessWaitStart : MonoBehaviour
{
    public thetype MyType = thetype.MEL01;
    public enum thetype
    {
        MEL01,
        MEL02
    }
    public int 相机模糊开始距离 = 170;
    public manageendless MyEndLess01;
    public manageendless2 MyEndLess02;

    public Text ReciprocalText;
    public Image ReciprocalImage;
    public Image backImage;


    private float MyReciprocal = 4f;
    private bool haveNotStart = true;
    private void Awake()
    {
        mainc.主C.OnAudioMusicStop();
        // The text starts at 3 because Update shows the truncated remaining time, which is 3
        // during the first second.
        ReciprocalText.text = (MyReciprocal - 1).ToString();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (MyReciprocal > 0)
        {

            MyReciprocal -= Time.deltaTime;

            string secondsText = ((int)MyReciprocal).ToString();
            // A sound plays only when the shown digit changes: 3.99 still shows "3", while 2.99
            // shows "2" and plays one, and the same happens for "1" and "0".
            if (ReciprocalText.text != secondsText)
            {
                mainc.主C.OnAudioMusicPlayOneShot("开始声音");
                ReciprocalText.text = secondsText;
            }

        }
        if (MyReciprocal <= 0.7f)
        {
            if (haveNotStart)
            {
                switch (MyType)
                {
                    case thetype.MEL01:
                        mainc.主C.On开始游戏();
                        MyEndLess01.OnReadyStart();
                        break;
                    case thetype.MEL02:
                        mainc.主C.On开始游戏();
                        MyEndLess02.OnReadyStart();
                        break;
                }
                haveNotStart = false;
            }

            if (MyReciprocal > 0)
            {

                // The fade lasts the final 0.7 seconds, so the text loses about 0.7 of its alpha
                // and both images about 1.05.
                ReciprocalText.color -= new Color(0, 0, 0, Time.deltaTime);
                ReciprocalImage.color -= new Color(0, 0, 0, Time.deltaTime * 1.5f);
                backImage.color -= new Color(0, 0, 0, Time.deltaTime * 1.5f);

            }
            else
            {
                OnWaitStart();
                backImage.gameObject.SetActive(false);
            }
        }
    }
    private void OnWaitStart()
    {
        mainc.主C.赋予DOFD.focalPoint = 相机模糊开始距离;
        mainc.主C.OnAudioMusicPlayBackMusic("backMusic");

        this.enabled = false;
    }
}
