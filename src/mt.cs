using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI page helper: a layer is a scene object whose children are its pages; open pages stack up per
/// layer.
/// </summary>
internal static class mt
{
	internal class Layer
	{
		internal readonly string rootName;

		internal readonly Stack<GameObject> pages = new Stack<GameObject>();

		internal Layer(string rootName)
		{
			this.rootName = rootName;
		}
	}

	internal static readonly Layer wo = new Layer("PopupLayer");

	internal static GameObject bau(Layer layer, string name)
	{
		GameObject root = GameObject.Find(layer.rootName);
		Transform page = (root != null) ? root.transform.Find(name) : null;
		if (page == null)
		{
			return null;
		}
		page.gameObject.SetActive(true);
		layer.pages.Push(page.gameObject);
		return page.gameObject;
	}

	internal static void baq(Layer layer)
	{
		if (layer.pages.Count > 0)
		{
			layer.pages.Pop().SetActive(false);
		}
	}

	internal static Sprite bax(int headIcon)
	{
		return Resources.Load<Sprite>("head_" + headIcon);
	}
}

internal static class mx
{
	internal enum a
	{
		Gaple,
	}
}

internal static class oi
{
	// The server sends times in milliseconds.
	internal static float heo(int time)
	{
		return time / 1000f;
	}
}

public enum jp
{
	enTPBetState_WAIT,
}
