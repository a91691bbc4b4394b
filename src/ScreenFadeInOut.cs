using UnityEngine;
using System.Collections;

/// <summary>
/// A black cover on this object's Renderer: it fades out while sceneStarting, and EndScene fades it
/// in before loading loadLevelNumber.
/// </summary>
public class ScreenFadeInOut : MonoBehaviour
{
	public static ScreenFadeInOut Instance { get; private set; }

	public int loadLevelNumber;
	public bool sceneStarting;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if(sceneStarting)
		{
			Material cover = GetComponent<Renderer>().material;
			cover.color = new Color(0, 0, 0, Mathf.Max(cover.color.a - Time.deltaTime, 0));
			if(cover.color.a == 0)
			{
				sceneStarting = false;
			}
		}
	}

	public void EndScene(int delay)
	{
		StartCoroutine(EndScene_Co(delay));
	}

	IEnumerator EndScene_Co(int delay)
	{
		yield return new WaitForSeconds(delay);
		sceneStarting = false;
		Material cover = GetComponent<Renderer>().material;
		while(cover.color.a < 1)
		{
			cover.color = new Color(0, 0, 0, Mathf.Min(cover.color.a + Time.deltaTime, 1));
			yield return null;
		}
		GameManager.Instance.LoadLevel(loadLevelNumber);
	}
}
