/*
 * Plays background music on the attached AudioSource and matches its volume to the music volume
 * setting every frame. Victory music plays once and then hands back to the current dungeon's
 * music, and defeat music cancels that pending hand-back.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {

    public AudioClip victoryMusic;
    public AudioClip defeatMusic;
    private AudioSource musicSource;

    public AudioSource MusicAudioSource
    {
        get { return musicSource; }
    }

    void Awake()
    {
        musicSource = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        musicSource.volume = GameMaster.instance.settings.musicVolume;
	}

    public void SetMusic(AudioClip clip)
    {
        musicSource.Stop();
        musicSource.clip = clip;
        musicSource.Play();
    }

    public void PlayVictoryMusic()
    {
        StartCoroutine(VictoryRoutine());
    }

    IEnumerator VictoryRoutine()
    {
        SetMusic(victoryMusic);

        // Waits for the length of the clip, so the dungeon track resumes only after the victory
        // clip has finished.
        yield return new WaitForSeconds(victoryMusic.length);

        SetMusic(GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>().dungeonMusic);
    }

    public void PlayDefeatMusic()
    {
        StopAllCoroutines();
        SetMusic(defeatMusic);
    }
}
