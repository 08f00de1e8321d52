/*
 * What an effect leaves behind (AfterEffect: none, dim, hide, hide on next click, and the sound
 * it plays) and the values the effect builders read (AfterEffectParameters: direction, colours
 * as "RRRGGGBBB" decimal, amount, font and motion path). Strings are never null.
 */
using System;

namespace WelteVan.CM.Rebuild.Flash
{
	class AfterEffect
	{
		/// <summary>
		/// msoAnimAfterEffectNone, msoAnimAfterEffectDim, msoAnimAfterEffectHide or
		/// msoAnimAfterEffectHideOnNextClick.
		/// </summary>
		internal string AfterEffectInfo = "msoAnimAfterEffectNone";
		internal string soundEffectName = "";
	}

	class AfterEffectParameters
	{
		/// <summary>
		/// An msoAnimDirection name, such as msoAnimDirectionLeft.
		/// </summary>
		internal string direction = "";
		internal string afterColor = "";
		internal string dimcolor = "";
		internal double amount = 0;
		internal string changedFont = "";
		/// <summary>
		/// "x,y" points, in inches, one to a ':' part; GetMotionPathPoints reads them.
		/// </summary>
		internal string motionPathPoints = "";

		internal string Direction { get { return direction; } }
		internal string AfterColor { get { return afterColor; } }
		internal double Amount { get { return amount; } }
	}
}
