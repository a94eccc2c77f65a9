using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UISpriteAnimation : MonoBehaviour
{
	private const float FRAME_TIME = 0.05f;

	[SerializeField]
	private Sprite[] mFrames;

	private Coroutine mPlayCor;

	// Cycles the frames on this object's Image, once or until the object is hidden.
	public void Play(bool loop)
	{
		if (mPlayCor != null)
		{
			StopCoroutine(mPlayCor);
		}
		mPlayCor = StartCoroutine(PlayFrames(loop));
	}

	private IEnumerator PlayFrames(bool loop)
	{
		Image image = GetComponent<Image>();
		if (mFrames.Length == 0)
		{
			yield break;
		}
		do
		{
			for (int i = 0; i < mFrames.Length; i++)
			{
				image.sprite = mFrames[i];
				yield return new WaitForSeconds(FRAME_TIME);
			}
		}
		while (loop);
	}
}
