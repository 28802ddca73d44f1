/*
 * Fills the end-of-run score panel from ScoreManager when it starts. It colors the score against
 * the stored best, reports score achievements, shows the score and best, then saves. After that it
 * fades the panel's texts in and raises its background alpha.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour
{
    Color[] colors = new Color[2] { new Color(1f, 0.36f, 0.36f), new Color(0.27f, 0.58f, 0.28f) };
    void Start()
    {
        GUIText score = transform.GetChild(1).gameObject.GetComponent<GUIText>();
        GUIText best = transform.GetChild(3).gameObject.GetComponent<GUIText>();
        // Green above the best and red below it. A tie keeps the text's current color.
        if (ScoreManager.ScoreNum > ScoreManager.BestScore)
        {
            score.color = colors[1];
        }
        else if (ScoreManager.ScoreNum < ScoreManager.BestScore)
        {
            score.color = colors[0];
        }
        int num = ScoreManager.ScoreNum;

        // The thresholds add up, so a score of 30 reports the 5, 15 and 30 achievements.
        if (num >= 5)
        {
            PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_5");
        }

        if (num >= 15)
        {
            PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_15");
        }

        if (num >= 30)
        {
            PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_30");
        }

        if (num >= 50)
        {
            PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_50");
        }

        if(num >= 100)
        {
            PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID_100");
        }

        score.text = ScoreManager.Score;
        // Best is read before SaveScore, so a new record shows beside the old best.
        best.text = ScoreManager.BestScore.ToString();
        ScoreManager.SaveScore();
    }

    void Update()
    {
        // Child 0's alpha gates the fade, alphas rise by about one per second, and child 4 stops
        // after passing 0.35.
        if (transform.GetChild(0).guiText.color.a < 1)
        {
            transform.GetChild(0).guiText.color += new Color(0, 0, 0, Time.deltaTime);
            transform.GetChild(1).guiText.color += new Color(0, 0, 0, Time.deltaTime);
            transform.GetChild(2).guiText.color += new Color(0, 0, 0, Time.deltaTime);
            transform.GetChild(3).guiText.color += new Color(0, 0, 0, Time.deltaTime);
            if (transform.GetChild(4).guiTexture.color.a < 0.35f)
            {
                transform.GetChild(4).guiTexture.color += new Color(0, 0, 0, Time.deltaTime);
            }
        }
    }
}
