using UnityEngine;

/// <summary>
/// Base of the game's managers and roots. GetInstance returns the instance registered in Awake, or
/// creates one on a new GameObject named after T.
/// </summary>
public class LMMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T mInstance;

	public static T GetInstance()
	{
		if (mInstance == null)
		{
			new GameObject(typeof(T).Name).AddComponent<T>();
		}
		return mInstance;
	}

	protected virtual void Awake()
	{
		mInstance = this as T;
	}
}
