// What a voice clip's playback callback reports.
public class AudioState
{
    public bool isPlaying;
    public bool downloadStart;
    public bool isStopped;

    public AudioState(bool isPlaying, bool downloadStart, bool isStopped = false)
    {
        this.isPlaying = isPlaying;
        this.downloadStart = downloadStart;
        this.isStopped = isStopped;
    }
}
