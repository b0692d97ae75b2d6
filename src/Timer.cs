/*
 * Counts down from given hours, minutes and seconds in a Text, once per second, showing each value
 * zero-padded and joined by the chosen separator, and clears the text when all reach zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class Timer : MonoBehaviour {
    public string separator = ":";

    private int hours;
    private int minutes;
    private int seconds;

    private Text textArea;

    // Use this for initialization
    void Awake () {
        textArea = GetComponent<Text>();
        hours = minutes = seconds = 0;
	}

    public void startCountDown() {
        StartCoroutine("TimerCoroutine");
    }

    public void startCountDown(int startingHours, int startingMinutes, int startingSeconds) {
        hours = startingHours;
        minutes = startingMinutes;
        seconds = startingSeconds;

        startCountDown();
    }

    public IEnumerator TimerCoroutine() {
        // Each value is shown before it is lowered, so 00:00:01 stays on screen one second and the
        // text is then cleared; borrowing from minutes or hours sets the lower fields to 59.
        while(hours > 0 || minutes > 0 || seconds > 0) {
            show();

            if(seconds != 0) {
                seconds--;
            }else if(minutes != 0) {
                minutes--;
                seconds = 59;
            }else if(hours != 0) {
                hours--;
                minutes = 59;
                seconds = 59;
            }

            // WaitForSeconds uses scaled time, so the countdown halts while the time scale is 0.
            yield return new WaitForSeconds(1);
        }
        textArea.text = string.Empty;
        StopCoroutine("TimerCoroutine");
    }

    public void show() {
        string hourString = hours < 10 ? "0" + hours : hours.ToString();
        string minutesString = minutes < 10 ? "0" + minutes : minutes.ToString();
        string secondsString = seconds < 10 ? "0" + seconds : seconds.ToString();

        textArea.text = hourString + separator + minutesString + separator + secondsString;
    }
}
