/*
 * Describes one table cell: its rectangle, diagonal border flags, border and fill colours kept as
 * raw attribute strings, and its parsed text lines. TableObject.parseTableXML creates one per col
 * node and fills it from that node's attributes.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using WelteVan.CM;

	[CLSCompliant(true)]
	internal class TableCellInfo: IDisposable, IEnumerable
	{
		internal PositionObjects cellPosition = null;
		/// <summary>
		/// Both diagonal flags come from bool.Parse, which accepts only true or false in any letter
		/// case; other text throws and ends the table parse.
		/// </summary>
		internal bool diagonalUP = false;
		internal bool diagonalDown = false;
		internal string fillColorCell = "";
		internal string borderColor="";
		/// <summary>
		/// Stays null when the cell has no line child; otherwise it holds one entry per line, in
		/// document order.
		/// </summary>
		internal TextBox[] textLine = null;
		internal PositionObjects CellPosition
		{
			get
			{
				return cellPosition;
			}
			set
			{
				cellPosition = value;
			}
		}
		internal bool DiagonalUP
		{
			get
			{
				return diagonalUP;
			}
			set
			{
				diagonalUP = value;
			}
		}
		internal bool DiagonalDown
		{
			get
			{
				return diagonalDown;
			}
			set
			{
				diagonalDown = value;
			}
		}
		internal string BorderColor
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
			}
		}
		internal string CellFillColor
		{
			get
			{
				return fillColorCell;
			}
			set
			{
				fillColorCell = value;
			}
		}
		internal TextBox[] TextInLine
		{
			get
			{
				return textLine;
			}
			set
			{
				textLine = value;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// returns the enumerator object.
		/// </summary>
		
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion
	}
}
