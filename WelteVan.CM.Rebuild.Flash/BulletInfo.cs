/*
 * Holds the formatting of one bullet: its position and actual start, numbering, font, colour,
 * size, character code, HTML text with prefix and suffix, image path and percentage size. Every
 * property reads and writes one internal field directly with no validation, and the fields
 * themselves are internal, so callers may use either. Strings default to empty, numbers to 0 and
 * the position to null. Dispose does nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WelteVan.CM.Rebuild.Flash
{
  [CLSCompliantAttribute(true)]
  class BulletInfo : IDisposable, IEnumerable
  {
    #region Fields
    /// <summary>
    /// Null until assigned, so readers of BulletPosition must handle a missing position.
    /// </summary>
    internal PositionObjects bulletPosition = null;
    internal double bulletActualStart = 0;
    internal string bulletNumber = "";
    internal string bulletFont = "";
    internal string bulletColor = "";
    internal double bulletSize = 0;
    /// <summary>
    /// Stored as an int code, not as a char.
    /// </summary>
    internal int bulletChar = 0;
    /// <summary>
    /// The text, prefix and suffix are kept as three separate strings; nothing here joins them, so
    /// the code that builds the output decides their order.
    /// </summary>
    internal string bulletHTMLText = "";
    internal string bulletHTMLPrefix = "";
    internal string bulletHTMLsufix = "";
    internal string bulletImagePath = "";
    /// <summary>
    /// Stored separately from bulletSize; neither value is derived from the other here.
    /// </summary>
    internal double bulletPercentSize = 0;
    #endregion

    #region Properties
    internal PositionObjects BulletPosition
    {
      set
      {
        bulletPosition = value;
      }
      get
      {
        return bulletPosition;
      }
    }

    internal double BulletActualStart
    {
      set
      {
        bulletActualStart = value;
      }
      get
      {
        return bulletActualStart;
      }
    }
    internal string BulletFont
    {
      set
      {
        bulletFont = value;
      }
      get
      {
        return bulletFont;
      }
    }

    internal string BulletColor
    {
      set
      {
        bulletColor = value;
      }
      get
      {
        return bulletColor;
      }
    }

    internal double BulletSize
    {
      set
      {
        bulletSize = value;
      }
      get
      {
        return bulletSize;
      }
    }

    internal int BulletChar
    {
      set
      {
        bulletChar = value;
      }
      get
      {
        return bulletChar;
      }
    }
    internal string BulletHTMLText
    {
      set
      {
        bulletHTMLText = value;
      }
      get
      {
        return bulletHTMLText;
      }
    }

    internal string BulletNumber
    {
      set
      {
        bulletNumber = value;
      }
      get
      {
        return bulletNumber;
      }
    }
    internal string BulletHTMLPrefix
    {
      set
      {
        bulletHTMLPrefix = value;
      }
      get
      {
        return bulletHTMLPrefix;
      }
    }

    internal string BulletHTMLsufix
    {
      set
      {
        bulletHTMLsufix = value;
      }
      get
      {
        return bulletHTMLsufix;
      }
    }

    internal string BulletImagePath
    {
      set
      {
        bulletImagePath = value;
      }
      get
      {
        return bulletImagePath;
      }
    }
    internal double BulletPercentageSize
    {
      set
      {
        bulletPercentSize = value;
      }
      get
      {
        return bulletPercentSize;
      }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Default Constructor.
    /// </summary>
    public BulletInfo()
    {
    }

    /// <summary>
    /// Disposes all the resources used/initiated by this class.
    /// </summary>
    public void Dispose()
    {
    }


    /// <summary>
    /// Enumerator is not used in this class.
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetEnumerator()
    {
      // Returns null, so a foreach over a BulletInfo would throw a NullReferenceException.
      return null;
    }
    #endregion
  }
}
