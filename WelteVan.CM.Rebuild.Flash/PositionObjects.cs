/*
 * Stores a rectangle as left, top, width and height doubles, all zero by default. When the table
 * and text background parsers fill one from a background, image or cell node, left and top already
 * include the ScrAdjX and ScrAdjY offsets, while width and height are copied unchanged.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using WelteVan.CM;

	[CLSCompliant(true)]
	internal class PositionObjects:IDisposable, IEnumerable
	{
		internal double left = 0;
		internal double top = 0;
		internal double width = 0;
		internal double height = 0;
		internal double Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}
		internal double Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}
		internal double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
		internal double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Nothing to release; the rectangle keeps its values.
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
