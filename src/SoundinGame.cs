/*
 * Plays two audio cues from SoundLevels on otherAudioSource1 and mutes otherAudioSource for each
 * cue's length, checking GlobalScripts each frame. Clip 0 plays when LevelTargetCount reaches a
 * level-specific value, and clip 1 plays when it reaches 0 on any level. waitSound brings the
 * muted source back once the clip's length has passed.
 */
using UnityEngine;
using System.Collections;

public class SoundinGame : MonoBehaviour {

    /// <summary>
    /// Needs at least two clips: index 0 is the count cue and index 1 the cue for a count of 0.
    /// </summary>
    public AudioClip[] SoundLevels;
    public AudioSource otherAudioSource;
    public AudioSource otherAudioSource1;
    private bool countCuePlayed;
    private bool allKilledCuePlayed;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        // countCuePlayed is shared by every level check, so the first cue plays at most once per
        // instance.
        // Triggers: count 1 on level 0, 3 on level 2, 2 on levels 3 and 6, 5 on levels 8 and 9.
        if (GlobalScripts.LevelTargetCount == 1 && countCuePlayed == false &&GlobalScripts.CurrLevelIndex==0)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            // WaitForSeconds is scaled while the clip plays in real time. With timeScale below 1
            // the unmute comes after the clip ends, for example twice as late at 0.5.
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        if (GlobalScripts.LevelTargetCount == 3 && countCuePlayed == false && GlobalScripts.CurrLevelIndex == 2)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        if (GlobalScripts.LevelTargetCount == 2 && countCuePlayed == false && GlobalScripts.CurrLevelIndex == 6)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        if (GlobalScripts.LevelTargetCount == 5 && countCuePlayed == false && GlobalScripts.CurrLevelIndex == 8)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        if (GlobalScripts.LevelTargetCount == 5 && countCuePlayed == false && GlobalScripts.CurrLevelIndex==9)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        if (GlobalScripts.LevelTargetCount == 2 && countCuePlayed == false && GlobalScripts.CurrLevelIndex == 3)
        {
            countCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[0].length));
            otherAudioSource1.PlayOneShot(SoundLevels[0]);
        }
        // This check has no level condition and its own flag, so it can still play once after the
        // count cue.
        if (GlobalScripts.LevelTargetCount == 0 && allKilledCuePlayed == false )
        {
            allKilledCuePlayed = true;
            otherAudioSource.volume = 0;
            StartCoroutine(waitSound(SoundLevels[1].length));
            
            otherAudioSource1.PlayOneShot(SoundLevels[1]);
        }
	}
    /// <summary>
    /// The restore always writes volume 1, whatever the volume was before the mute.
    /// </summary>
    IEnumerator waitSound(float t)
    {
        yield return new WaitForSeconds(t);
        otherAudioSource.volume = 1;
    }
}
