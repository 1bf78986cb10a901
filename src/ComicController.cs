/*
 * Plays the opening comic once and then moves to the LoadMenu scene. On start it checks
 * StaticVariable.isComic: if set, the menu loads at once; otherwise the Spine animation is shown
 * and its event and completion callbacks are hooked. Named animation events trigger matching sound
 * clips, and completion sets the flag before switching scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ComicController : MonoBehaviour
{
    public SkeletonAnimation _comic;

	// Use this for initialization
	void Start ()
    {
        if (!StaticVariable.isComic)
        {
            _comic.gameObject.SetActive(true);
            _comic.state.Event += SoundActive;
            _comic.state.Complete += CompleteComic;
        }else
        {
            SceneManager.LoadScene("LoadMenu");
        }
	}

    void SoundActive(Spine.AnimationState state, int index, Spine.Event _event)
    {
        // Each event's string form is compared against known event names in turn; an event
        // matching none of them plays nothing.
        if(_event.ToString() == "video_baoguodiudi")
        {
            AudioController.Play("video1");
        }
        else if (_event.ToString() == "video_dakaibaoguo")
        {
            AudioController.Play("video2");
        }
        else if (_event.ToString() == "video_hejiu")
        {
            AudioController.Play("video3");
        }
        else if (_event.ToString() == "video_xiaosheng")
        {
            AudioController.Play("video4");
        }
        else if (_event.ToString() == "video_zhizhangfei")
        {
            AudioController.Play("video5");
        }
        else if (_event.ToString() == "video_zuihouyizhangtu")
        {
            AudioController.Play("video6");
        }
    }
    
    void CompleteComic(Spine.AnimationState state, int index, int loop)
    {
        // The flag is set before loading, so later visits to this scene skip the comic while it
        // stays set.
        StaticVariable.isComic = true;
        SceneManager.LoadScene("LoadMenu");
    }
    
	// Update is called once per frame
	void Update ()
    {
        
    }
}
