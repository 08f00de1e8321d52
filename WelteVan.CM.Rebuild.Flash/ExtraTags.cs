/*
 * Holds settings and flags shared by every slide of one conversion: a number format whose decimal
 * separator is a period, the running presentation length, the canvas size, several screen and
 * annotation offsets, and switches for animations, transitions, narrations, sounds and resolution.
 * One instance is passed to ExtractSlideXML for each slide. That method reads SetDecimalSep to
 * choose the timing field separator and updates HasTransition, HasAnimation and
 * TotalTimeOfPresentation, so these values build up over successive calls.
 */
using WelteVan.APException;
using System.Globalization;


namespace WelteVan.CM.Rebuild.Flash
{
    public class ExtraTags
    {
        NumberFormatInfo provider = null;

        internal NumberFormatInfo Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        /// <summary>
        /// Builds its own NumberFormatInfo rather than taking the current culture's, so anything
        /// formatted or parsed with Provider always uses '.' as the decimal point.
        /// </summary>
        public ExtraTags()
        {
            provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// After each slide this is set to the cumulative frame count plus three, so it counts
        /// frames, not seconds, and grows slide by slide.
        /// </summary>
        int totalTimeOfPresentation = 0;

        internal int TotalTimeOfPresentation
        {
            get { return totalTimeOfPresentation; }
            set { totalTimeOfPresentation = value; }
        }
        bool hasAniamtions = false;
        bool hasTransition = false;
        bool hasNarrations = false;
        bool excludeSounds = false;
        bool insertSlideEndMethod = false;
        bool setResolutionForSlide = false;
        double scrAdjX1 = 0, scrAdjY1 = 0,
         canvasWidth = 0, canvasHeight = 0,
         scrAdjX = 0, scrAdjY = 0, anotationAndPointerAdjX = 0,
         anotationAndPointerAdjY = 0;
        /// <summary>
        /// When this contains a comma, ExtractSlideXML splits timing entries on '&amp;' instead of
        /// ','; any value without a comma, including the default, selects ','.
        /// </summary>
        string setDecimalSep = "";

        #region Public Property
        internal bool ExcludeSounds
        {
            get { return excludeSounds; }
            set { excludeSounds = value; }
        }

        internal bool SetResolutionForSlide
        {
            get { return setResolutionForSlide; }
            set { setResolutionForSlide = value; }
        }

        internal bool InsertSlideEndMethod
        {
            get { return insertSlideEndMethod; }
            set { insertSlideEndMethod = value; }
        }

        internal double AnotationAndPointerAdjX
        {
            get { return anotationAndPointerAdjX; }
            set { anotationAndPointerAdjX = value; }
        }

        internal double AnotationAndPointerAdjY
        {
            get { return anotationAndPointerAdjY; }
            set { anotationAndPointerAdjY = value; }
        }

        internal double ScrAdjX1
        {
            get { return scrAdjX1; }
            set { scrAdjX1 = value; }
        }

        internal double ScrAdjY1
        {
            get { return scrAdjY1; }
            set { scrAdjY1 = value; }
        }

        internal double ScrAdjX
        {
            get { return scrAdjX; }
            set { scrAdjX = value; }
        }

        internal double ScrAdjY
        {
            get { return scrAdjY; }
            set { scrAdjY = value; }
        }

        internal double CanvasWidth
        {
            get { return canvasWidth; }
            set { canvasWidth = value; }
        }

        internal double CanvasHeight
        {
            get { return canvasHeight; }
            set { canvasHeight = value; }
        }

        internal string SetDecimalSep
        {
            get { return setDecimalSep; }
            set { setDecimalSep = value; }
        }

        /// <summary>
        /// ExtractSlideXML only ever switches this on, once a slide yields animation timings, and
        /// never resets it between slides.
        /// </summary>
        internal bool HasAnimation
        {
            get { return hasAniamtions; }
            set { hasAniamtions = value; }
        }

        /// <summary>
        /// Decided from slide 1 alone: it is true when that slide has a transition element with
        /// non-empty settings.
        /// </summary>
        internal bool HasTransition
        {
            get { return hasTransition; }
            set { hasTransition = value; }
        }

        internal bool HasNarrations
        {
            get { return hasNarrations; }
            set { hasNarrations = value; }
        }
        #endregion
    }
}
