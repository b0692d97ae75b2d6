/*
 * Switches the tutorial audio to a siren and blinks a filter object on and off every period in
 * real seconds; turnOff restores the music and hides the filter.
 */
using System.Collections;
using UnityEngine;

public class Siren : MonoBehaviour {
    public GameObject filter;

    public TutorialAudio audio;

    public float period = 0.5F;

    public void turnOn() {
        audio.PlaySiren(0.3F);
        // Started by name so that StopCoroutine with the same name can end it.
        StartCoroutine("light");
    }

    private IEnumerator light() {
        while(true) {
            filter.SetActive(true);
            yield return new WaitForSecondsRealtime(period);
            filter.SetActive(false);
            yield return new WaitForSecondsRealtime(period);
        }
    }

    public void turnOff() {
        audio.PlayMusic(0.3F);
        StopCoroutine("light");
        filter.SetActive(false);
    }
}
