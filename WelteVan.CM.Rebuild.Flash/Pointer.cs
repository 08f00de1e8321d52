/*
 * Holds one pointer's image path, its X and Y position and its start and end values as plain
 * fields behind matching properties. Every number starts at zero and the path starts empty until a
 * caller assigns them.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using WelteVan.CM;

	[CLSCompliant(true)]
	internal class  Pointer:IDisposable, IEnumerable
	{
		
		//Pointer
		internal string pointerPath = "";
		internal double pointerX = 0;
		internal double pointerY = 0;
		internal double pointerStart = 0;
		internal double pointerEnd = 0;
		internal string PointerPath
		{
			get
			{
				return pointerPath;
			}
			set
			{
				pointerPath = value;
			}
		}
		internal double PointerX
		{
			get
			{
				return pointerX;
			}
			set
			{
				pointerX = value;
			}
		}
		internal double PointerY
		{
			get
			{
				return pointerY;
			}
			set
			{
				pointerY = value;
			}
		}
		internal double PointerStart
		{
			get
			{
				return pointerStart;
			}
			set
			{
				pointerStart = value;
			}
		}
		internal double PointerEnd
		{
			get
			{
				return pointerEnd;
			}
			set
			{
				pointerEnd = value;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Holds no resources, so disposing leaves every field as it was.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion
	}
}
