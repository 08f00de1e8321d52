/*
 * Holds where an annotation goes: a Line value, the frame it appears on and the layer it sits on.
 * Each property reads and writes one internal field directly with no validation, and the fields
 * themselves are internal, so callers may use either; frame and layer default to 0. Dispose does
 * nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WelteVan.APException;
using System.Resources;

namespace WelteVan.CM.Rebuild.Flash
{
    class Annotation : IDisposable, IEnumerable
    {
        #region Properties
        internal Line AnnotationPoint
        {
            set
            {
                annotatePoint = value;
            }
            get
            {
                return annotatePoint;
            }
        }

        internal int Frame
        {
            set
            {
                frame = value;
            }
            get
            {
                return frame;
            }
        }
        internal int Layer
        {
            set
            {
                layer = value;
            }
            get
            {
                return layer;
            }
        }

        #endregion       

        #region Members

        internal Line annotatePoint;
        internal int frame;
        internal int layer;
        #endregion
        #region Methods
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Annotation()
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
            // Returns null, so a foreach over an Annotation would throw a NullReferenceException.
            return null;
        }
        #endregion
    } 
}
