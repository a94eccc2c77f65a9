/*
 * A serializable chat emoji entry that holds only the emoji's name.
 */
using System;

namespace LMGame
{
	[Serializable]
	public class ChatEmojItem
	{
		public string mEmojName;
	}
}
