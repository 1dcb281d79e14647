/*
 * Binds a settings slider to an AudioSource held by SoundsManager, so each slider change writes
 * its 0 to 1 value straight into that source's volume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

//操作UI中设置里的音量变化
public class VolumeSet : MonoBehaviour
{
    private Slider slider;
    private AudioSource audiosource;
    // Use this for initialization
    void Start()
    {
        slider = GetComponent<Slider>();
        slider.onValueChanged.AddListener(ChangeVolume);
        Invoke("SetsAudiosource", 0.5f);
    }
    public int game1BG0;
    void ChangeVolume(float value)
    {
        if (audiosource == null)
            SetsAudiosource();
        audiosource.volume = value;
    }

    void SetsAudiosource()
    {
        // A game1BG0 of 0 takes SoundsManager's audiosource field; any other value takes the
        // AudioSource component on SoundsManager's object.
        if (game1BG0 == 0)
        {
            audiosource = SoundsManager.instance.audiosource;
        }
        else
        {
            audiosource = SoundsManager.instance.GetComponent<AudioSource>();
        }
    }
}
