/*
 * Sizes this object's sprite and box collider from the music's loudness. Every updateStep seconds
 * it reads sampleDataLength samples from the clip at the current playback position and averages
 * their absolute value × 50 × volume. The height is that average, so an average sample of 0.02 at
 * volume 1 gives a height of 1.
 */
using UnityEngine;

public class LoudLess : MonoBehaviour
{
    public AudioSource audioSource;
    public float updateStep = 0.1f;
    public int sampleDataLength = 1024;

    private float currentUpdateTime = 0;

    public float clipLoudness;
    private float[] clipSampleData;
    void Awake()
    {
        audioSource = GameObject.Find("MusicManager").GetComponent<AudioSource>();
        clipSampleData = new float[sampleDataLength];
    }

    // Update is called once per frame
    void Update()
    {
        currentUpdateTime += Time.deltaTime;
        if (currentUpdateTime >= updateStep)
        {
            currentUpdateTime = 0f;
            audioSource.clip.GetData(clipSampleData, audioSource.timeSamples);
            clipLoudness = 0f;
            foreach (var sample in clipSampleData)
            {
                clipLoudness += Mathf.Abs(sample) * 50 * audioSource.volume;
            }
            clipLoudness /= sampleDataLength;
        }
        // Runs every frame, reusing the last measured value between updates.
        GetComponent<SpriteRenderer>().size = new Vector2(1, (clipLoudness));
        GetComponent<BoxCollider2D>().size = new Vector2(1, (clipLoudness));
    }
}
