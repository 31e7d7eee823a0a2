/*
 * Checks for a network connection by pinging the configured address and reports through
 * OnInternetCheckerStatus. A coroutine polls once per frame. It raises CHECKING once a second has
 * passed, AVAILABLE when the ping completes and UNAVAILABLE after the timeout, ending on the first
 * of the last two.
 */
using UnityEngine;
using System.Collections;

public class InternetChecker : MonoBehaviour
{
    public float timeOutDuration = 5.0f;
    public string address = "8.8.8.8";

    public delegate void InternetCheckerStatusHandler(object sender, InternetCheckerArgs e);
    public event InternetCheckerStatusHandler OnInternetCheckerStatus;

    private float elapsedTime = 0f;
    private bool checkingTrigger = false;

    public void checkInternetConnectivity()
    {
		// Resetting elapsedTime makes the "Connecting..." status start one second into each new
		// check.
		elapsedTime = 0f;
		// Started by name, so StopCoroutine("CheckConnection") can end it.
		StartCoroutine("CheckConnection");
    }

    private IEnumerator CheckConnection()
    {
        float startTime = Time.timeSinceLevelLoad;

        Ping ping = new Ping(address);
		while (true)
		{
            elapsedTime = elapsedTime + Time.deltaTime;
            // elapsedTime stays at one or more after the first second, so the trigger is set again
            // and CHECKING is raised every frame from then on.
            if(elapsedTime >= 1f)
            {
                checkingTrigger = true;
            }

            if (checkingTrigger)
            {
                if (OnInternetCheckerStatus != null)
                {
                    OnInternetCheckerStatus(this, new InternetCheckerArgs(INTERNET_STATUS.CHECKING, "Connecting..."));
                }
                checkingTrigger = false;
            }

			// A finished ping counts as available; its round-trip time is not checked.
			if (ping.isDone)
			{
                if (OnInternetCheckerStatus != null)
                {
                    OnInternetCheckerStatus(this, new InternetCheckerArgs(INTERNET_STATUS.INTERNET_AVAILABLE, "Network available."));
                }
				break;
			}

			// The timeout is measured separately from elapsedTime; with 5 seconds, CHECKING
			// repeats for about the last 4.
			if (Time.timeSinceLevelLoad - startTime > timeOutDuration)
			{
                if (OnInternetCheckerStatus != null)
                {
                    OnInternetCheckerStatus(this, new InternetCheckerArgs(INTERNET_STATUS.INTERNET_UNAVAILABLE, "No network."));
                }
				break;
			}

			yield return new WaitForEndOfFrame();
		}
    }
}
