/*
 * A page class whose nested Data holds one room's id, lock flag and name.
 */
using UnityEngine;

public class UIRoom25Page : MonoBehaviour
{
	public class Data
	{
		public int roomId;
		public bool isLock;
		public string roomName;
	}
}
