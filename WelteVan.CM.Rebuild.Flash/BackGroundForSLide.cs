/*
 * Carries a slide's background as two strings, a colour and an image path, both empty by default.
 * Nothing here checks or converts them, so their format is whatever the caller writes. The
 * constructor is internal, so instances are created only inside this assembly. Dispose does
 * nothing, and GetEnumerator returns null, so the object must not be enumerated.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace WelteVan.CM.Rebuild.Flash
{
    [CLSCompliantAttribute(true)]
    class BackGroundForSLide : IDisposable, IEnumerable
    {
        #region Fields
        internal string colorBackGround = "";
        internal string imageBackGround = "";
        #endregion

        #region Properties
        internal string ColorBackGround
        {
            set
            {
                colorBackGround = value;
            }
            get
            {
                return colorBackGround;
            }
        }

        internal string ImageBackGround
        {
            set
            {
                imageBackGround = value;
            }
            get
            {
                return imageBackGround;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal BackGroundForSLide()
        {
            }
        #endregion
        #region Disposal of Objects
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
            return null;
        }
        #endregion
    }
}
