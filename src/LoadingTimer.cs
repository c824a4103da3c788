/*
 * Ends a loading screen: EndAnimation shows an interstitial ad, hides the parent, plays SoundObj's
 * audio and increments the static iterator. Start on a later instance reads that count, clearing
 * Selection at 0 and repeating the hide-and-play at 1, skipping the ad when Selection is 1.
 */
using UnityEngine;

public class LoadingTimer : MonoBehaviour
{
    public GameObject SoundObj;


    public AudioClip Sound;
    /// <summary>
    /// Assigned only in Sound1, so Sound2, SlowVolume and Stop need Sound1 to run first.
    /// </summary>
    AudioSource Audio;

    public static int iterator = 0;

    // Use this for initialization
    void Start()
    {
        if(iterator == 0)
        {
            PlayerPrefs.SetInt("Selection", 0);
        }
        if (iterator == 1)
        {
            if (PlayerPrefs.GetInt("Selection") != 1)
            {
                print("Menu Ads iter");
                ConsoliAds.Instance.ShowInterstitial(0);
            }
            gameObject.transform.parent.gameObject.SetActive(false);
            SoundObj.SetActive(true);
            SoundObj.GetComponent<AudioSource>().Play();
        }
    }

    public void CallADs()
    {
        print("7  ads");
        ConsoliAds.Instance.ShowInterstitial(7);
    }
    public void Sound1()
    {
        Audio = gameObject.GetComponent<AudioSource>();
        Audio.Play();
    }
    public void Sound2()
    {
        Audio.clip = Sound;
        Audio.Play();
    }

    public void SlowVolume()
    {
        Audio.volume = 0.3f;
    }

    public void Stop()
    {
        Audio.Stop();
    }

    public void EndAnimation()
    {

        print("end animation Ads iter");
        ConsoliAds.Instance.ShowInterstitial(0);
        gameObject.transform.parent.gameObject.SetActive(false);
        SoundObj.SetActive(true);
        SoundObj.GetComponent<AudioSource>().Play();
        // Being static, the count outlives this instance; Start only acts on values 0 and 1.
        iterator++;
        print("MenuCall1");
    }
}
