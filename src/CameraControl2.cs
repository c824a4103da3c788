/*
 * Flies the menu camera in straight legs between waypoint transforms. Update places it by elapsed
 * time, so each transition only resets startMarker, endMarker, startTime and journeyLength. The
 * button handlers pick a new leg, toggle the About panels and Tbale, and play the button audio
 * through StartClip. StartGame runs Loading, which flies waypoint 1 to 3, waits seven seconds,
 * then flies 3 to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraControl2 : MonoBehaviour {
    public Transform startMarker;
    public Transform endMarker;
    public Transform[] waypoints;
    public float speed = 1.0F;
    public float startTime;

    public GameObject[] AboutPanel;
    public Transform[] Positions;
    public AudioClip buttonSound;
    public GameObject BtnClip;
    public float rotateSpeed;
    private int currentStartPoint;
    private bool About;
    public float temp;

    public float fracJourney;
    public float distCovered;
    public float journeyLength;
    
    public int movingpoints;
    public GameObject LoadImage;
    public GameObject Tbale;

    void Start()
    {
        // Time.time and WaitForSeconds both stall at a time scale of 0.
        Time.timeScale = 1;
        currentStartPoint = 0;
        SetPoints();
    }

    void SetPoints()
    {
        startMarker = waypoints[currentStartPoint];
        // With Selection set to 1, the first leg ends at waypoint 2 and so needs three waypoints.
        // Otherwise it ends at waypoint 1.
        if (PlayerPrefs.GetInt("Selection") != 1)
        {
            endMarker = waypoints[currentStartPoint + 1];
        }
        else
        {
            endMarker = waypoints[2];
        }
        startTime = Time.time;

        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    void Steering()
    {

        Quaternion _lookRotation = Quaternion.LookRotation((endMarker.position) - transform.position);

        // Turns at most deltaTime × rotateSpeed degrees per call, then zeroes the roll.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, _lookRotation, Time.deltaTime * rotateSpeed);
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
    }

    void Update()
    {
        float distCovered = (Time.time - startTime) * speed;
        // With speed 1 and a 10-unit leg, 4 s gives 0.4. A zero-length leg yields 1, so there is
        // no division by zero. Vector3.Lerp clamps, so the camera rests at endMarker once the
        // fraction passes 1.
        float fracJourney = journeyLength > 0 ? distCovered / journeyLength : 1;

        transform.position = Vector3.Lerp(startMarker.position,endMarker.position, fracJourney);
    }

    IEnumerator Loading()
    {
        transform.GetChild(0).gameObject.SetActive(false);

        for (int i = 0; i < AboutPanel.Length; i++)
        {
            AboutPanel[i].SetActive(false);
        }
        Tbale.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(1);
        StartCoroutine("StartClip");
        startMarker = waypoints[1];
        endMarker = waypoints[3];
        startTime = Time.time;
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
        // Tbale stays shown and the first leg runs for these seven seconds before the return leg
        // starts.
        yield return new WaitForSeconds(7f);
        Tbale.SetActive(false);
        startMarker = waypoints[3];
        endMarker = waypoints[2];
        startTime = Time.time;
        for (int i = 0; i < AboutPanel.Length; i++)
        {
            AboutPanel[i].SetActive(false);
        }

        transform.GetChild(0).gameObject.SetActive(true);
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    public void Loading2()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        Tbale.SetActive(true);
        for (int i = 0; i < AboutPanel.Length; i++)
        {
            AboutPanel[i].SetActive(false);
        }
        StartCoroutine("StartClip");
        // The new leg starts from the previous target. If the last leg was unfinished, the camera
        // jumps to that target first.
        startMarker = endMarker;
        endMarker = waypoints[3];
        startTime = Time.time;
        
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    IEnumerator StartClip()
    {
        AudioSource audio = BtnClip.GetComponent<AudioSource>();
        movingpoints = waypoints.Length;
        audio.Play();
        // The first play uses whatever clip the AudioSource already holds. Only after it ends is
        // buttonSound swapped in for later plays.
        yield return new WaitForSeconds(audio.clip.length);
        audio.clip = buttonSound;

    }
       public void AboutClicked()
    {
        ConsoliAds.Instance.HideBanner();
        Tbale.SetActive(false);
        for (int i = 0; i < AboutPanel.Length; i++)
        {
            AboutPanel[i].SetActive(true);
        }
        StartCoroutine("StartClip");
        startMarker = waypoints[1];
        endMarker = waypoints[3];
        startTime = Time.time;
        
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
    }

    public void Back()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
        StartCoroutine("StartClip");
        // Reverses from the current target back to waypoint 1.
        startMarker = endMarker;
        endMarker = waypoints[1];
        startTime = Time.time;
        
        journeyLength = Vector3.Distance(startMarker.position, endMarker.position);

    }



    public void StartGame()
    {
        StartCoroutine("Loading");
    }

   
}
