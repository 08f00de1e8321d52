/*
 * RandomClipName gives each slide's clips an id prefix of random letters, so clips of different
 * slides never share an id. TransitionName keeps the transition name-to-index table once built.
 */
using System;
using System.Collections;
using System.Text;

namespace WelteVan.CM.Rebuild.Flash
{
	class RandomClipName
	{
		private static Random random = new Random();

		internal static string Generate(int length)
		{
			StringBuilder name = new StringBuilder();
			for (int i = 0; i < length; i++)
				name.Append((char)('a' + random.Next(26)));
			return name.ToString();
		}
	}

	class TransitionName
	{
		internal static Hashtable Hindex = null;
	}
}
