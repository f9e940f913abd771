/*
 * Runs the pre-race intro: Start reads the camera target from the GameManager singleton after a
 * short delay and starts a countdown coroutine that shows a prompt, steps the count3, count2,
 * count1 and go objects one second apart, then calls GameManager's StartGame. StartCamAnimation is
 * a separate camera intro that cuts through three pose pairs with iTween and then hands the view
 * to BikeCamera before starting the game. Both coroutines depend on GameManager._instance and
 * AudioManager._instance already existing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameStartCamera : MonoBehaviour
{
    public GameObject count3;
    public GameObject count2;
    public GameObject count1;
    public GameObject go;
    public Transform target;

    public Transform pose1a;
    public Transform pose1b;

    public Transform pose2a;
    public Transform pose2b;

    public Transform pose3a;
    public Transform pose3b;

    // Start is called before the first frame update
    void Start()
    {
        // target stays unassigned for the first tenth of a second, until SetTarget copies it from
        // GameManager.
        Invoke("SetTarget", 0.1f);
        StartCoroutine("StartCountDown");
    }

    void SetTarget()
    {
        target = GameManager._instance.target;
    }

    IEnumerator StartCountDown()
    {
        // A zero-second wait still suspends the coroutine, so the prompt appears on a later frame
        // rather than inside Start.
        yield return new WaitForSeconds(0.0f);
        // Level 1 gets the help screen; every other level gets the watch-video prompt.
        if(GameData.GetSelectedLevel() == 1)
            GameManager._instance.ShowHelp();
        else
            GameManager._instance.ShowWatchVideo();

        yield return new WaitForSeconds(0.100f);
        // Each step sets all four objects, so exactly one count image is visible at a time
        // whatever state they started in.
        count3.SetActive(true);
        count2.SetActive(false);
        count1.SetActive(false);
        go.SetActive(false);
        // Sound index 0 plays only on "3", not on later steps.
        AudioManager._instance.PlaySound(0);
        print("3");
        yield return new WaitForSeconds(1f);
        count3.SetActive(false);
        count2.SetActive(true);
        count1.SetActive(false);
        go.SetActive(false);
        print("2");
        yield return new WaitForSeconds(1f);
        print("1");
        count3.SetActive(false);
        count2.SetActive(false);
        count1.SetActive(true);
        go.SetActive(false);
        yield return new WaitForSeconds(1f);
        print("go");
        count3.SetActive(false);
        count2.SetActive(false);
        count1.SetActive(false);
        go.SetActive(true);
        // Timing: 0.1 + 1 + 1 + 1 + 0.5 gives 3.6 s from the prompt to StartGame.
        yield return new WaitForSeconds(0.5f);
        count3.SetActive(false);
        count2.SetActive(false);
        count1.SetActive(false);
        go.SetActive(false);
        GameManager._instance.StartGame();
    }

    /// <summary>
    /// Each of the three shots snaps the camera to pose a, then tweens position and rotation
    /// linearly toward pose b.
    /// </summary>
    IEnumerator StartCamAnimation()
    {
        yield return new WaitForSeconds(0.0f);

        transform.gameObject.transform.position = pose1a.transform.position;
        transform.gameObject.transform.rotation = pose1a.transform.rotation;

        iTween.MoveTo(gameObject, iTween.Hash("x", pose1b.transform.position.x, "y", pose1b.transform.position.y, "z", pose1b.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("x", pose1b.transform.eulerAngles.x, "y", pose1b.transform.eulerAngles.y, "z", pose1b.transform.eulerAngles.z, "time", 2f, "easetype", iTween.EaseType.linear));

        // The next cut comes at 1.5 s, before the 2 s tween has finished.
        yield return new WaitForSeconds(1.5f);

        transform.gameObject.transform.position = pose2a.transform.position;
        transform.gameObject.transform.rotation = pose2a.transform.rotation;

        iTween.MoveTo(gameObject, iTween.Hash("x", pose2b.transform.position.x, "y", pose2b.transform.position.y, "z", pose2b.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("x", pose2b.transform.eulerAngles.x, "y", pose2b.transform.eulerAngles.y, "z", pose2b.transform.eulerAngles.z, "time", 2f, "easetype", iTween.EaseType.linear));
        // The fadeOut trigger fires on the second and third cuts, not the first.
        GameManager._instance.fadePanel.GetComponent<Animator>().SetTrigger("fadeOut");

        yield return new WaitForSeconds(1.5f);

        transform.gameObject.transform.position = pose3a.transform.position;
        transform.gameObject.transform.rotation = pose3a.transform.rotation;

        iTween.MoveTo(gameObject, iTween.Hash("x", pose3b.transform.position.x, "y", pose3b.transform.position.y, "z", pose3b.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("x", pose3b.transform.eulerAngles.x, "y", pose3b.transform.eulerAngles.y, "z", pose3b.transform.eulerAngles.z, "time", 2f, "easetype", iTween.EaseType.linear));
        GameManager._instance.fadePanel.GetComponent<Animator>().SetTrigger("fadeOut");

        yield return new WaitForSeconds(1.5f);
        // Disabling this component does not stop the running coroutine, so StartGame is still
        // reached one second later.
        GetComponent<BikeCamera>().enabled = true;
        GetComponent<GameStartCamera>().enabled = false;

        yield return new WaitForSeconds(1f);
        GameManager._instance.StartGame();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
