using UnityEngine;
using System.Collections;

/// <summary>
/// One per level scene: the egg times, checkpoints, key flag and music of that level.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance { get; private set; }

	public float goldTime;
	public float silverTime;
	public float bronzeTime;
	public bool levelHasKey;
	public Transform[] checkpoints;
	public AudioSource music;

	void Awake()
	{
		Instance = this;
	}

	public void StartLevel()
	{
		music.Play();
	}

	public void FadeMusic()
	{
		StartCoroutine(FadeMusic_Co());
	}

	// The volume falls to 0 over about a second, then the music stops.
	IEnumerator FadeMusic_Co()
	{
		while(music.volume > 0)
		{
			music.volume = Mathf.Max(music.volume - Time.deltaTime, 0);
			yield return null;
		}
		music.Stop();
	}
}
