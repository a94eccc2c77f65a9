using System;
using System.Globalization;
using DG.Tweening;
using UnityEngine.UI;

public static class UIUtils
{
	public static void SetText(Text text, string content, int fontSize)
	{
		text.text = content;
		text.fontSize = fontSize;
	}

	public static void SetNumber(Text text, long number, bool thousands, int fontSize)
	{
		SetText(text, thousands ? number.ToString("N0", CultureInfo.InvariantCulture) : number.ToString(CultureInfo.InvariantCulture), fontSize);
	}

	// Rolls the shown number from one value to the other in half a second, keeping the font size.
	public static Tweener JumpNumber(Text text, long from, long to, bool thousands)
	{
		float value = from;
		return DOTween.To(() => value, delegate (float v)
		{
			value = v;
			SetNumber(text, (long)Math.Round(v), thousands, text.fontSize);
		}, to, 0.5f);
	}
}
