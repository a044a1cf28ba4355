/*
 * Runs an in-game audio player with three playlists, each stored as parallel arrays of clips,
 * sprites and titles that share one index. ChoosePlaylist starts a playlist at its first entry.
 * ControlMusic handles pause and resume, next and previous. Both refresh two sets of views:
 * thumbnail with song name, logo with title, two sliders and two play/pause icon pairs. Update
 * copies playback time into the sliders and advances when a clip ends while isPlaying is still
 * true. CurrentPlaylist and PlayingSong are shared state that ChoosePlaylist must set before
 * ControlMusic can move between tracks, and some tracks report an objective to Notes once, guarded
 * by hasListened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Musicfy : MonoBehaviour
{
    /// <summary>
    /// Entry i of each clip array pairs with entry i of its title array, and of addicted_creator
    /// for addicted; only addicted picks its sprite per track, while the other two playlists always
    /// show sprite 0.
    /// </summary>
    public AudioClip[] CouchCast;
    public AudioClip[] ZR;
    public AudioClip[] addicted;

    public Sprite[] CouchCast_img;
    public Sprite[] ZR_img;
    public Sprite[] addicted_img;

    /// <summary>
    /// For Couch-Cast, English episodes start at index 0 and every other language starts at index
    /// 5, so the non-English path needs at least six clips and six titles.
    /// </summary>
    public string[] CouchCast_Title;
    public string[] ZR_Title;
    public string[] addicted_title;
    public string[] addicted_creator;

    public Image Thumbnail;
    public TextMeshProUGUI SongName;
    public Text songLibrary;
    public Slider durationSlider;
    public Slider durationSlider2;
    public AudioSource audio;
    /// <summary>
    /// Set to "addicted", "Couch-Cast" or "Z.R" by the playlist branches; ControlMusic compares
    /// against these exact strings and skips the track change for any other value.
    /// </summary>
    public string CurrentPlaylist;
    /// <summary>
    /// Intended play state, kept apart from audio.isPlaying; pausing sets it false so that Update
    /// does not mistake a paused source for a finished clip.
    /// </summary>
    public bool isPlaying = false;
    /// <summary>
    /// Index into the current playlist's arrays. Couch-Cast bounds depend on CurrentDay: English
    /// uses 0 to CurrentDay-1 and other languages use 5 to CurrentDay+4.
    /// </summary>
    public int PlayingSong;
    public GameObject PlayImage;
    public GameObject PauseImage;
    public GameObject PlayImage_2;
    public GameObject PauseImage_2;
    public Animator Player;

    /// <summary>
    /// Set when an objective is reported, so each listening objective fires at most once for this
    /// component.
    /// </summary>
    public bool hasListened;
    public TextMeshProUGUI Title;
    public Image Logo;
    public GameObject Player2;
    public Notes objectives;
    /// <summary>
    /// Handle of the running NormalAnim coroutine, kept so that a later track change can stop the
    /// earlier timer.
    /// </summary>
    private IEnumerator normalAnim;
    private void Update()
    {
        if(isPlaying)
        {
            // Sliders follow the clip only while playing; when paused they keep their last
            // position.
            durationSlider.value = audio.time;
            durationSlider2.value = audio.time;
        }

        // A clip that has played to its end stops by itself, which auto-advances. Note that
        // CurrentPlaylist holds "Couch-Cast" while ChoosePlaylist expects "CouchCast".
        if(isPlaying == true && !audio.isPlaying)
        {
            ControlMusic("Next");
        }
    }

    /// <summary>
    /// Seeks the source to value seconds; the sliders span 0 to the clip length, so slider input
    /// stays inside the clip.
    /// </summary>
    public void UpdateValue(float value)
    {
        audio.time = value;
    }


    /// <summary>
    /// Starts the named playlist at its first track, fills both views, records CurrentPlaylist and
    /// PlayingSong, then runs the shared reset of icons, time, sliders and animation. An
    /// unrecognised name skips the track setup but still runs that tail with whatever clip the
    /// source already holds.
    /// </summary>
    public void ChoosePlaylist(string playlist)
    {
        // Reveals the second player view, which mirrors Logo and Title.
        Player2.SetActive(true);

        durationSlider.value = 0;
        durationSlider2.value = 0;
        if(playlist == "addicted")
        {
            audio.clip = addicted[0];
            Thumbnail.sprite = addicted_img[0];
            // TextMeshPro size tag: the creator appears on a second line at 60% size.
            SongName.text = addicted_title[0] + "\n<size=60%>"+ addicted_creator[0];
            Thumbnail.sprite = addicted_img[0];
            Title.text = addicted_title[0] + "\n<size=60%>"+ addicted_creator[0];
            Logo.sprite = addicted_img[0];
            songLibrary.text = "addicted";
            audio.Play();
            CurrentPlaylist = "addicted";
            PlayingSong = 0;
        }
        else if(playlist == "CouchCast")
        {
            // Any language value other than "English", including the empty string GetString
            // returns for an unset key, takes the index-5 branch.
            if(PlayerPrefs.GetString("Language") == "English")
            {
                audio.clip = CouchCast[0];
                Thumbnail.sprite = CouchCast_img[0];
                SongName.text = CouchCast_Title[0];
                Logo.sprite = CouchCast_img[0];
                Title.text = CouchCast_Title[0];
                songLibrary.text = "Couch-Cast";
                audio.Play();
                CurrentPlaylist = "Couch-Cast";
                PlayingSong = 0;
            }
            else
            {
                audio.clip = CouchCast[5];
                Thumbnail.sprite = CouchCast_img[0];
                SongName.text = CouchCast_Title[5];
                Logo.sprite = CouchCast_img[0];
                Title.text = CouchCast_Title[5];
                audio.Play();
                songLibrary.text = "Couch-Cast";
                CurrentPlaylist = "Couch-Cast";
                PlayingSong = 5;
            }
            
        }
        else if(playlist == "Z.R")
        {
            audio.clip = ZR[0];
            Thumbnail.sprite = ZR_img[0];
            SongName.text = ZR_Title[0] + "\n<size=60%>Ghalend";
            Logo.sprite = ZR_img[0];
            Title.text = ZR_Title[0] + "\n<size=60%>Ghalend";
            songLibrary.text = "Z.R";
            audio.Play();
            CurrentPlaylist = "Z.R";
            PlayingSong = 0;

            // Reports the Musicfy objective only on day 1 (CurrentDay defaults to 1), only for one
            // selected character, and only the first time.
            if(PlayerPrefs.GetInt("CurrentDay", 1) == 1 && hasListened == false && PlayerPrefs.GetString("SelectedGirl") == "Maya")
            {
                objectives.UpdateObjective("Musicfy");
                hasListened = true;
            }
        }

        // Shared tail that every branch above falls into; it marks playback as running and shows
        // the pause icons in both views.
        isPlaying = true;
        PlayImage.SetActive(false);
        PauseImage.SetActive(true);
        PlayImage_2.SetActive(false);
        PauseImage_2.SetActive(true);
        // Rewinds to the start, matching the slider values reset at the top.
        audio.time = 0;
        // Plays the track-change animation; the NormalAnim timer below returns the animator to
        // "Normal" 0.5 s later.
        Player.Play("NextSong");
        
        durationSlider.minValue = 0;
        // Range in seconds to match audio.time from Update; for example, a 180 s clip gives 0 to
        // 180.
        durationSlider.maxValue = audio.clip.length;
        durationSlider2.minValue = 0;
        durationSlider2.maxValue = audio.clip.length;

        // StartCoroutine needs an active GameObject, so the timer is only started while this
        // object is active.
        if(this.gameObject.active == true)
        {
            if(normalAnim != null) StopCoroutine(normalAnim);
            normalAnim = NormalAnim();
            StartCoroutine(normalAnim);
        }
    }

    /// <summary>
    /// "Pause" toggles playback, "Next" and "Previous" move one track with wraparound and then
    /// share a reset tail, and any other string does nothing.
    /// </summary>
    public void ControlMusic(string method)
    {
        if(method == "Pause")
        {
            // One "Pause" call both pauses and resumes, depending on isPlaying.
            if(isPlaying == true)
            {
                isPlaying = false;
                audio.Pause();
                PlayImage.SetActive(true);
                PauseImage.SetActive(false);
                PlayImage_2.SetActive(true);
                PauseImage_2.SetActive(false);
            }
            else
            {
                isPlaying = true;
                audio.Play();
                PlayImage.SetActive(false);
                PauseImage.SetActive(true);
                PlayImage_2.SetActive(false);
                PauseImage_2.SetActive(true);
            }

        }
        else if(method == "Next")
        {
            if(CurrentPlaylist == "addicted")
            {
                // At the last track, wraps by restarting the playlist through ChoosePlaylist; the
                // shared reset below still runs afterwards.
                if(PlayingSong >= (addicted.Length-1))
                {
                    PlayingSong = 0;
                    Player.Play("NextSong");
                    ChoosePlaylist("addicted");
                }
                else
                {
                    PlayingSong = PlayingSong+1;
                    Player.Play("NextSong");
                    audio.clip = addicted[PlayingSong];
                    Thumbnail.sprite = addicted_img[PlayingSong];
                    SongName.text = addicted_title[PlayingSong] + "\n<size=60%>"+ addicted_creator[PlayingSong];
                    Logo.sprite = addicted_img[PlayingSong];
                    Title.text = addicted_title[PlayingSong] + "\n<size=60%>"+ addicted_creator[PlayingSong];
                    songLibrary.text = "addicted";
                    audio.Play();
                    CurrentPlaylist = "addicted";
                }
            }
            else if(CurrentPlaylist == "Couch-Cast")
            {
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    // One English episode unlocks per day: on day 3 indices 0 to 2 are reachable,
                    // so Next from index 2 wraps to 0.
                    if(PlayingSong >= (PlayerPrefs.GetInt("CurrentDay", 1)-1))
                    {
                        PlayingSong = 0;
                        Player.Play("NextSong");
                        ChoosePlaylist("CouchCast");
                    }
                    else
                    {
                        PlayingSong = PlayingSong+1;
                        Player.Play("NextSong");
                        audio.clip = CouchCast[PlayingSong];
                        Thumbnail.sprite = CouchCast_img[0];
                        SongName.text = CouchCast_Title[PlayingSong];
                        Logo.sprite = CouchCast_img[0];
                        Title.text = CouchCast_Title[PlayingSong];
                        songLibrary.text = "Couch-Cast";
                        audio.Play();
                        CurrentPlaylist = "Couch-Cast";

                        // The day-2 listening objective, reached here by Next landing on index 1.
                        if(PlayerPrefs.GetInt("CurrentDay", 1) == 2 && hasListened == false && PlayingSong == 1 && PlayerPrefs.GetString("SelectedGirl") == "Maya")
                        {
                            objectives.UpdateObjective("Couch-Cast");
                            hasListened = true;
                        }
                    }
                }
                else
                {
                    // Non-English episodes span 5 to CurrentDay+4: on day 3 that is 5 to 7, so
                    // Next from 7 wraps back to 5 through ChoosePlaylist.
                    if(PlayingSong >= (PlayerPrefs.GetInt("CurrentDay", 1)+4))
                    {
                        PlayingSong = 5;
                        ChoosePlaylist("CouchCast");
                    }
                    else
                    {
                        PlayingSong = PlayingSong+1;
                        Player.Play("NextSong");
                        audio.clip = CouchCast[PlayingSong];
                        Thumbnail.sprite = CouchCast_img[0];
                        SongName.text = CouchCast_Title[PlayingSong];
                        Logo.sprite = CouchCast_img[0];
                        Title.text = CouchCast_Title[PlayingSong];
                        songLibrary.text = "Couch-Cast";
                        audio.Play();
                        CurrentPlaylist = "Couch-Cast";

                        if(PlayerPrefs.GetInt("CurrentDay", 1) == 2 && hasListened == false && PlayingSong == 6 && PlayerPrefs.GetString("SelectedGirl") == "Maya")
                        {
                            objectives.UpdateObjective("Couch-Cast");
                            hasListened = true;
                        }
                    }
                }
            }
            else if(CurrentPlaylist == "Z.R")
            {
                // Z.R wraps at the end of its clip array, with no dependence on the day.
                if(PlayingSong >= (ZR.Length-1))
                {
                    PlayingSong = 0;
                    Player.Play("NextSong");
                    ChoosePlaylist("Z.R");
                }
                else
                {
                    PlayingSong = PlayingSong+1;
                    Player.Play("NextSong");
                    audio.clip = ZR[PlayingSong];
                    Thumbnail.sprite = ZR_img[0];
                    SongName.text = ZR_Title[PlayingSong] + "\n<size=60%>Ghalend";
                    Logo.sprite = ZR_img[0];
                    Title.text = ZR_Title[PlayingSong] + "\n<size=60%>Ghalend";
                    songLibrary.text = "Z.R";
                    audio.Play();
                    CurrentPlaylist = "Z.R";
                }
            }
            
            // Shared tail for Next: it reads the length of whichever clip the branch above
            // assigned.
            durationSlider.value = 0;
            durationSlider2.value = 0;
            audio.time = 0;
            durationSlider.minValue = 0;
            durationSlider.maxValue = audio.clip.length;
            durationSlider2.minValue = 0;
            durationSlider2.maxValue = audio.clip.length;

            if(this.gameObject.active == true)
            {
                if(normalAnim != null) StopCoroutine(normalAnim);
                normalAnim = NormalAnim();
                StartCoroutine(normalAnim);
            }
        }
        else if(method == "Previous")
        {
            if(CurrentPlaylist == "addicted")
            {
                // Previous from the first track wraps to the last; with four tracks, index 0 goes
                // to 3.
                if(PlayingSong == 0)
                {
                    PlayingSong = addicted.Length-1;
                }
                else
                {
                    PlayingSong = PlayingSong-1;
                }
                    Player.Play("PreviousSong");
                    audio.clip = addicted[PlayingSong];
                    Thumbnail.sprite = addicted_img[PlayingSong];
                    SongName.text = addicted_title[PlayingSong] + "\n<size=60%>"+ addicted_creator[PlayingSong];
                    Logo.sprite = addicted_img[PlayingSong];
                    Title.text = addicted_title[PlayingSong] + "\n<size=60%>"+ addicted_creator[PlayingSong];
                    songLibrary.text = "addicted";
                    audio.Play();
                    CurrentPlaylist = "addicted";
                
                
            }
            else if(CurrentPlaylist == "Couch-Cast")
            {
                if(PlayerPrefs.GetString("Language") == "English")
                {
                    if(PlayingSong == 0)
                    {
                        // Wraps to the newest unlocked English episode; on day 3 index 0 goes to
                        // 2.
                        PlayingSong = (PlayerPrefs.GetInt("CurrentDay", 1)-1);
                    }
                    else
                    {
                        PlayingSong = PlayingSong-1;
                    }
                        Player.Play("PreviousSong");
                        audio.clip = CouchCast[PlayingSong];
                        Thumbnail.sprite = CouchCast_img[0];
                        SongName.text = CouchCast_Title[PlayingSong];
                        Logo.sprite = CouchCast_img[0];
                        Title.text = CouchCast_Title[PlayingSong];
                        songLibrary.text = "Couch-Cast";
                        audio.Play();
                        CurrentPlaylist = "Couch-Cast";

                        // This objective is met by reaching episode index 1, going either way, on
                        // day 2, as Maya, and only once.
                        if(PlayerPrefs.GetInt("CurrentDay", 1) == 2 && hasListened == false && PlayingSong == 1 && PlayerPrefs.GetString("SelectedGirl") == "Maya")
                        {
                            objectives.UpdateObjective("Couch-Cast");
                            hasListened = true;
                        }
                }
                else
                {
                    // Index 5 is the first non-English episode, so it wraps to CurrentDay+4; on
                    // day 2 that gives 6.
                    if(PlayingSong == 5)
                    {
                        PlayingSong = (PlayerPrefs.GetInt("CurrentDay", 1)+4);
                    }
                    else
                    {
                        PlayingSong = PlayingSong-1;
                    }

                    Player.Play("PreviousSong");
                    audio.clip = CouchCast[PlayingSong];
                    Thumbnail.sprite = CouchCast_img[0];
                    Logo.sprite = CouchCast_img[0];
                    Title.text = CouchCast_Title[PlayingSong];
                    SongName.text = CouchCast_Title[PlayingSong];
                    songLibrary.text = "Couch-Cast";
                    audio.Play();
                    CurrentPlaylist = "Couch-Cast";

                    // The same objective for the Indonesian episodes, where episode 2 is index 6.
                    if(PlayerPrefs.GetInt("CurrentDay", 1) == 2 && hasListened == false && PlayingSong == 6 && PlayerPrefs.GetString("SelectedGirl") == "Maya")
                    {
                        objectives.UpdateObjective("Couch-Cast");
                        hasListened = true;
                    }
                        
                    
                }
            }
            else if(CurrentPlaylist == "Z.R")
            {
                if(PlayingSong == 0)
                {
                    // Z.R wraps from index 0 to the last clip in the array.
                    PlayingSong = ZR.Length-1;
                }
                else
                {
                    PlayingSong = PlayingSong-1;
                }
                    Player.Play("PreviousSong");
                    audio.clip = ZR[PlayingSong];
                    Thumbnail.sprite = ZR_img[0];
                    SongName.text = ZR_Title[PlayingSong] + "\n<size=60%>Ghalend";
                    Logo.sprite = ZR_img[0];
                    Title.text = ZR_Title[PlayingSong] + "\n<size=60%>Ghalend";
                    songLibrary.text = "Z.R";
                    audio.Play();
                    CurrentPlaylist = "Z.R";
            }
            
            // The same reset tail as Next, applied to the clip chosen above.
            durationSlider.value = 0;
            durationSlider2.value = 0;
            audio.time = 0;
            durationSlider.minValue = 0;
            durationSlider.maxValue = audio.clip.length;
            durationSlider2.minValue = 0;
            durationSlider2.maxValue = audio.clip.length;

            if(this.gameObject.active == true)
            {
                // Stops the running timer, so it cannot return the animator to "Normal" during
                // this track change.
                if(normalAnim != null) StopCoroutine(normalAnim);
                normalAnim = NormalAnim();
                StartCoroutine(normalAnim);
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s, then returns the player animator to the "Normal" state after "NextSong" or
    /// "PreviousSong".
    /// </summary>
    IEnumerator NormalAnim()
    {
        yield return new WaitForSeconds(0.5f);
        Player.Play("Normal");
    }
}
