using UnityEngine;

/// <summary>
/// 声音管理类: plays SoundPath.bg looped as background music and each effect once, by key.
/// </summary>
public class SoundManager : SingletonMono<SoundManager>
{
    private AudioSource bgSource;
    private AudioSource effectSource;

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public float VolumBg
    {
        get { return bgSource.volume; }
        set { bgSource.volume = value; }
    }

    public override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);//过场景的时候不会摧毁
    }

    void Start()
    {
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.clip = Resources.Load<AudioClip>(SoundPath.bg);
        bgSource.loop = true;
        bgSource.Play();
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// 播放音效: the clip of that key from Resources, once.
    /// </summary>
    public void playEffect(string key)
    {
        effectSource.PlayOneShot(Resources.Load<AudioClip>(key));
    }
}
