/*
 * Counts time_to_close down and then calls EndScene(1) on the SceneFadeInOut object; Restart_Level
 * makes the same call at once. Both skip the call while SceneFadeInOut.Fading or
 * Please_Rate.Rate_Status is true.
 */
using UnityEngine;

public class NewBestScore : MonoBehaviour
{
    public float time_to_close;

    void Update()
    {
        time_to_close -= Time.deltaTime;
        if (time_to_close < 0 && SceneFadeInOut.Fading == false && Please_Rate.Rate_Status == false)
        {
            GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(1);
        }
    }

    public void Restart_Level()
    {
        if (SceneFadeInOut.Fading == false && Please_Rate.Rate_Status == false)
        {
            GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(1);
        }
    }
}
