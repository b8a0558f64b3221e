// Stand-in for the Easy Movie Texture plug-in (MediaPlayerCtrl): a video with no picture that loads in a frame and ends a short while after it starts playing, on the loop's clock.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

    public delegate void VideoEnd();

    // How long a placeholder video plays, in seconds.
    const float PlaceholderSeconds = 1f;

    public VideoEnd OnEnd;

    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    bool loading = true;
    float position;
    float volume = 1f;

    // The video set on the component loads during its first frame.
    void Update()
    {
        if (loading)
        {
            loading = false;
            state = MEDIAPLAYER_STATE.READY;
            return;
        }
        if (state != MEDIAPLAYER_STATE.PLAYING) return;
        position += Time.deltaTime;
        if (position < PlaceholderSeconds) return;
        state = MEDIAPLAYER_STATE.END;
        if (OnEnd != null) OnEnd();
    }

    public MEDIAPLAYER_STATE GetCurrentState() { return state; }

    public void Play()
    {
        if (state == MEDIAPLAYER_STATE.NOT_READY || state == MEDIAPLAYER_STATE.ERROR) return;
        if (state == MEDIAPLAYER_STATE.END) position = 0f;
        state = MEDIAPLAYER_STATE.PLAYING;
    }

    public void Stop()
    {
        if (state == MEDIAPLAYER_STATE.PLAYING || state == MEDIAPLAYER_STATE.PAUSED) state = MEDIAPLAYER_STATE.STOPPED;
        position = 0f;
    }

    public void SeekTo(int iSeek) { position = Mathf.Clamp(iSeek / 1000f, 0f, PlaceholderSeconds); }

    public void SetVolume(float fVolume) { volume = Mathf.Clamp01(fVolume); }

    public void UnLoad()
    {
        loading = false;
        state = MEDIAPLAYER_STATE.NOT_READY;
        position = 0f;
    }
}
