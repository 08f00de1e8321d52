/*
 * Converts slide animation data into markup strings for the player. GetMotionPathPoints parses a
 * motion path string into scaled "x,y" point strings. regexForValue collects the distinct size or
 * colour attributes in a piece of markup. regexForEmphasis and regexForSetValue rewrite attributes
 * and tags in clip markup by regular expression replacement. afterEffectMML builds the markup
 * shown after an effect: it either hides the clip, or reuses the clip's cached markup from
 * clipInfo with alpha reset and its colour changed or its image greyed. All state is static and
 * shared by every caller, so clipName should be set through ClipName before afterEffectMML runs.
 */
using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using WelteVan.APException;
using System.Collections.Generic;
using System.Text;

namespace WelteVan.CM.Rebuild.Flash
{
    [CLSCompliant(true)]
    partial class animationsMML
    {
        static internal int MaskId = 0;
        //for slide size getting
        static internal double slideWidth = 0;
        static internal double slideHeight = 0;
        static internal ArrayList effectClipMML;
        static internal AuthorPointException cmExcep;

        /// <summary>
        /// Write-only. The value goes to clipName, which afterEffectMML puts in front of "Clip_"
        /// and the layer number. For example, name "s2" and layer 3 give the key and id "s2Clip_3".
        /// </summary>
        static internal string ClipName
        {
            set
            {
                clipName = value;
            }
        }

        /// <summary>
        /// Write-only setter for the static cmExcep, so a single value is shared by every caller in
        /// the process.
        /// </summary>
        static internal AuthorPointException CmExcep
        {
            set
            {
                cmExcep = value;
            }
        }

        /// <summary>
        /// Static and write-only: the last value set here is what every later call sees.
        /// </summary>
        static internal double SlideWidth
        {
            set
            {
                slideWidth = value;
            }
        }

        static internal double SlideHeight
        {
            set
            {
                slideHeight = value;
            }
        }
        /// <summary>
        /// Create the string with regular expression
        /// </summary>
        /// <param name="originalString">Original String</param>
        /// <param name="changeText">Change string</param>
        /// <param name="matchText">Matched Text</param>
        /// <returns></returns>
        static string regexForSetValue(
            string originalString,
            string changeText,
            string matchText)
        {
            string changeString = null;
            Regex pattern = null;

            // matchText is compiled as a pattern, so regex metacharacters in it are not literal.
            // In changeText, "$" sequences act as substitutions, and every match is replaced, not
            // just the first.
            pattern = new Regex(matchText);
            changeString = pattern.Replace(originalString, changeText);

            return changeString;
        }

        /// <summary>
        /// String from MotionPath Property to generate Start,Path and End Points
        /// </summary>
        /// <param name="motionPathString">Value of MotionPath property of CMTimelineNode</param>
        /// <param name="totalFrames">Total No. of frames run for animation in current clip</param>
        /// <param name="originalPointX">X-Point from initial position when shape(Shape which shape animate) was entered</param>
        /// <param name="originalPointY">y-Point from initial position when shape(Shape which shape animate) was entered</param>
        /// <returns></returns>
        static private string[] GetMotionPathPoints(string motionPathString, int totalFrames, double originalPointX, double originalPointY)
        {
            char[] _pathSplitter = { ':' };
            try
            {
                // Each ':' part yields at most one point. Tokens within a part are split on ';'
                // and '='.
                String[] _motionPathParts = motionPathString.Split(_pathSplitter);

                char[] _pointSplitter = { ';', '=' };
                #region first count only path point count

                // The first pass counts every token longer than two characters after trimming, and
                // that count sizes the array. The second pass fills only one row per part, so any
                // extra rows stay 0 and come out as "0,0".
                Int32 _totalPoints = 0;

                for (int _iLoop1 = 0; _iLoop1 < _motionPathParts.Length; _iLoop1++)
                {
                    foreach (string _item in _motionPathParts[_iLoop1].Split(_pointSplitter))
                    {
                        if (_item.Trim().Length > 2)
                            _totalPoints++;
                    }
                }

                #endregion first count only path point count

                double[,] pathPoints = new double[_totalPoints, 2];
                _totalPoints = 0;

                double _lastY = 0.0;
                bool isFirstPointXIsZero = false;

                for (int _iLoop1 = 0; _iLoop1 < _motionPathParts.Length; _iLoop1++)
                {
                    String[] _singlePointParts = _motionPathParts[_iLoop1].Split(_pointSplitter);

                    for (int _iLoop2 = 0; _iLoop2 < _singlePointParts.Length; _iLoop2++)
                    {
                        // A token "m" (any case) marks the start point. Its x or y text, around the
                        // comma in the next token or the one after it, decides whether y values
                        // are scaled by 72 or by 720. If the needed next token does not exist, the
                        // index throws and the method returns null.
                        if (_singlePointParts[_iLoop2].Trim().ToLower() == "m")
                        {
                            String firstPointY = "";

                            if (_singlePointParts[_iLoop2 + 1].Trim().Length > 2)
                            {
                                firstPointY = _singlePointParts[_iLoop2 + 1].Trim().Substring(0, _singlePointParts[_iLoop2 + 1].Trim().IndexOf(","));

                                if (firstPointY == "0")
                                    isFirstPointXIsZero = true;

                                firstPointY = _singlePointParts[_iLoop2 + 1].Trim().Substring(_singlePointParts[_iLoop2 + 1].Trim().IndexOf(",") + 1);
                            }
                            else if (_singlePointParts[_iLoop2 + 2].Trim().Length > 2)
                                firstPointY = _singlePointParts[_iLoop2 + 2].Trim().Substring(_singlePointParts[_iLoop2 + 2].Trim().IndexOf(",") + 1);

                            // The flag is set only when the start point's x text (next token) or
                            // y text is exactly "0".
                            // It then stays set for the remaining parts.
                            if (firstPointY == "0")
                                isFirstPointXIsZero = true;
                        }

                        if (_singlePointParts[_iLoop2].Trim().Length > 2)
                        {
                            pathPoints[_totalPoints, 0] = Math.Round(System.Convert.ToDouble(_singlePointParts[_iLoop2].Trim().Substring(0, _singlePointParts[_iLoop2].Trim().IndexOf(","))) * 72, 2);

                            if (isFirstPointXIsZero)
                                pathPoints[_totalPoints, 1] = Math.Round(System.Convert.ToDouble(_singlePointParts[_iLoop2].Trim().Substring(_singlePointParts[_iLoop2].Trim().IndexOf(",") + 1)) * 72, 2);
                            else
                                if (_motionPathParts.Length > 2)
                                {
                                    if (_iLoop1 == _motionPathParts.Length - 1)
                                    {

                                        /*
                                         * For Exit direction up last value need to be change. 
                                         * Now last value is equals to start point.
                                         */
                                        pathPoints[_totalPoints, 1] = Math.Round(System.Convert.ToDouble(_singlePointParts[_iLoop2].Trim().Substring(_singlePointParts[_iLoop2].Trim().IndexOf(",") + 1)) * 72 * 10, 2);
                                        // This comparison and the assignment together always leave
                                        // the last point's y equal to _lastY. If part 0 held no
                                        // point, _lastY stays 0.0.
                                        if (_lastY != double.Parse(pathPoints[_totalPoints, 1].ToString()))
                                            pathPoints[_totalPoints, 1] = _lastY;
                                    }
                                    else
                                    {
                                        pathPoints[_totalPoints, 1] = Math.Round(System.Convert.ToDouble(_singlePointParts[_iLoop2].Trim().Substring(_singlePointParts[_iLoop2].Trim().IndexOf(",") + 1)) * 10 * 72, 2);
                                        //saving Y value of first point of direction up
                                        if (_iLoop1 == 0)
                                            _lastY = pathPoints[_totalPoints, 1];
                                    }
                                }
                                else
                                    pathPoints[_totalPoints, 1] = Math.Round(System.Convert.ToDouble(_singlePointParts[_iLoop2].Trim().Substring(_singlePointParts[_iLoop2].Trim().IndexOf(",") + 1)) * 10 * 72, 2);

                            _totalPoints++;

                            // Only the first qualifying token of each part becomes a point. The
                            // remaining tokens of that part are skipped.
                            break;
                        }
                    }
                }

                // The array holds one "x,y" string per row, in path order.
                String[] motionPathPoints = new String[pathPoints.Length / 2];

                for (int _iLoop1 = 0; _iLoop1 < pathPoints.Length / 2; _iLoop1++)
                    motionPathPoints[_iLoop1] = pathPoints[_iLoop1, 0].ToString() + "," + pathPoints[_iLoop1, 1].ToString();

                return motionPathPoints;
            }
            catch
            {
                // Any failure, whether a bad number, a missing comma or an index past the end,
                // makes the method return null instead of throwing, so callers must check for
                // null.
                return null;
            }
        }

        /// <summary>
        /// Regular Expression for color and font size
        /// </summary>
        /// <param name="originalString">Original String</param>
        /// <param name="type">String by item Type(Font size and Color)</param>
        /// <returns>change string</returns>
        static internal ArrayList regexForValue(
            string originalString,
            string type)
        {
            Regex pattern = null;
            ArrayList checkedValue = new ArrayList();

            // "size" matches whole size='…' attributes. "sizevalue" matches runs of digits.
            // "color" matches color='#…' with letters and digits. Any other type leaves pattern
            // null, and the Matches call below then throws NullReferenceException.
            switch (type.ToLower().Trim())
            {
                case "size":
                    pattern = new Regex("(size=')(([0-9])*)(')");
                    break;
                case "sizevalue":
                    // The pattern can also match an empty string between characters, so the list
                    // can hold one empty entry next to the digit runs.
                    pattern = new Regex("(([0-9])*)");
                    break;
                case "color":
                    pattern = new Regex("(color='#)(([0-9]||[a-z]||[A-Z])*)(')");
                    break;
            }

            // Contains keeps each distinct match text once, in the order it first appears. For
            // example, two size='12' attributes and one size='18' give two entries.
            foreach (Match item in pattern.Matches(originalString))
                if (!checkedValue.Contains(item.Value.ToString()))
                    checkedValue.Add(item.Value.ToString());

            return checkedValue;
        }

        /// <summary>
        /// Regular Expression for Emphasis 
        /// </summary>
        /// <param name="originalString">Original String</param>
        /// <param name="changeText">Changing text</param>
        /// <param name="type">type of item</param>  		      
        /// <returns>changestring</returns>
        internal static string regexForEmphasis(
            string originalString,
            string changeText,
            string type)
        {
            string changeString = null;
            Regex pattern = null;

            // face, size and color match single-quoted attributes, while alpha and mcid match
            // double-quoted ones. An unknown type leaves pattern null, and Replace then throws
            // NullReferenceException.
            switch (type.ToLower().Trim())
            {
                case "font": //Text
                    pattern = new Regex("(face=')(([A-Z]||[a-z]||[ ])*)(')");
                    break;
                case "size":
                    pattern = new Regex("(size=')(([0-9])*)(')");
                    break;
                case "color":
                    pattern = new Regex("(color='#)(([0-9]||[a-z]||[A-Z])*)(')");
                    break;
                // "fonttag" and "fontbold" use the same pattern. Only the caller's changeText
                // makes them differ.
                case "fonttag":
                    pattern = new Regex("<font");
                    break;
                case "fontbold":
                    pattern = new Regex("<font");
                    break;
                case "alpha":
                    // In afterEffectMML the replacement is alpha='100', so alpha="40" becomes
                    // alpha='100' with single quotes. Running this type again would then no longer
                    // match, because the pattern needs double quotes.
                    pattern = new Regex("(alpha=\")(([0-9])*)(\")");
                    break;
                case "mc":
                    pattern = new Regex("</MovieClip>");
                    break;
                case "mcid":
                    pattern = new Regex("(id=\"[A-Za-z]*Clip_)([0-9]*)(\")");
                    break;
                case "text":
                    pattern = new Regex("<Text");
                    break;
                case "image":
                    pattern = new Regex("<Image");
                    break;
            }

            // Every match in the string is replaced.
            changeString = pattern.Replace(originalString, changeText);
            return changeString;
        }

        /// <summary>
        /// Unchecked Style text string(item dim color )
        /// </summary>
        /// <param name="animationInfo">CMEffect of CMTimelineNode in AuthorPoint</param>
        /// <param name="clipInfo">changing text for hashtable</param>
        /// <param name="layer">Layer no</param>
        /// <param name="isChangeColor">Change Color or Not</param>
        /// <param name="isHide">Hide Hide after effect or keep</param>
        /// <returns>string builder after effect</returns>
        internal static StringBuilder afterEffectMML(AnimationProperties animationInfo, Hashtable clipInfo, int layer, bool isChangeColor, bool isHide)
        {
            StringBuilder aftereffectClipMML = new StringBuilder();

            // Hiding removes whatever sits at the layer depth, then places the clip there with
            // alpha 0. Example: layer 4 and clipName "a" give <Remove depth="4" /><Place
            // id="aClip_4" alpha="0" depth="4" />.
            if (isHide)
                aftereffectClipMML.Append("<Remove depth=\"" + layer.ToString() + "\" />" +
                    "<Place id=\"" + clipName + "Clip_" + layer.ToString() +
                    "\" alpha=\"0\" depth=\"" + layer.ToString() + "\" />");
            else
            {
                String changeString = "";
                AfterEffectParameters _after = animationInfo.GetAfterEffectParamsValue;

                /*
                 * After Effect need to get from PositionObjects struct coz initial point is changed
                 */
                PositionObjects _initialInfo = animationInfo.PositionForClip;

                // If clipInfo has no cached markup under this key, nothing is appended, and an
                // empty builder is returned.
                if (clipInfo[clipName + "Clip_" + layer.ToString()] != null)
                {
                    aftereffectClipMML.Append(clipInfo[clipName + "Clip_" + layer.ToString()].ToString());

                    // IndexOf > 0 means a tag at the very start of the cached text is not counted
                    // as present. The branch taken depends on whether image tags, text tags or
                    // both appear.
                    if (aftereffectClipMML.ToString().IndexOf("<Image") > 0 &&
                        aftereffectClipMML.ToString().IndexOf("<Text") > 0)
                    {
                        // This key is "Clip_" plus the layer, without the clipName prefix used for
                        // the lookup above. Removing it first keeps the Add below from throwing on
                        // an existing key.
                        clipInfo.Remove("Clip_" + layer.ToString());

                        changeString = regexForEmphasis(aftereffectClipMML.ToString(), "alpha='100'", "alpha");
                        aftereffectClipMML.Remove(0, aftereffectClipMML.Length);
                        aftereffectClipMML.Append(changeString);

                        changeString = "";

                        // A non-empty dim colour takes priority over the after colour. Each is
                        // turned into hex by ExtraFunctions.GetHexaDecimal and written into every
                        // color='#…' attribute.
                        if (_after.dimcolor.Length > 0)
                            changeString = regexForEmphasis(aftereffectClipMML.ToString(), "color='#" + ExtraFunctions.GetHexaDecimal(_after.dimcolor) + "'", "color");
                        else
                            changeString = regexForEmphasis(aftereffectClipMML.ToString(), "color='#" + ExtraFunctions.GetHexaDecimal(_after.afterColor) + "'", "color");

                        aftereffectClipMML.Remove(0, aftereffectClipMML.Length);
                        aftereffectClipMML.Append("<Remove depth=\"" + layer.ToString() + "\" />");
                        aftereffectClipMML.Append(changeString);
                        // Only this mixed image-and-text branch writes the rebuilt markup back
                        // into clipInfo. The other two branches just return it.
                        clipInfo.Add("Clip_" + layer.ToString(), aftereffectClipMML.ToString());

                    }
                    else if (aftereffectClipMML.ToString().IndexOf("<Image") > 0)
                    {

                        // The offset 6 skips ".png" plus two more characters, so fx="grayscale"
                        // lands right after the image file name's closing quote and space.
                        // Example: in src="a.png" alpha, it goes before alpha.
                        aftereffectClipMML.Insert(aftereffectClipMML.ToString().IndexOf(".png") + 6,
                        "fx=\"grayscale\" ");

                        changeString = regexForEmphasis(aftereffectClipMML.ToString(), "alpha='100'", "alpha");
                        aftereffectClipMML.Remove(0, aftereffectClipMML.Length);
                        aftereffectClipMML.Append("<Remove depth=\"" + layer.ToString() + "\" />");
                        aftereffectClipMML.Append(changeString);
                    }
                    else
                    {
                        changeString = regexForEmphasis(aftereffectClipMML.ToString(), "alpha='100'", "alpha");
                        aftereffectClipMML.Remove(0, aftereffectClipMML.Length);
                        aftereffectClipMML.Append(changeString);

                        changeString = "";
                        // Text-only clips take the after colour, or the fixed literal colour when
                        // none is given. Every color attribute is rewritten, and a Remove for the
                        // layer depth is put in front.
                        if (_after.afterColor.Length > 0)
                            changeString = regexForEmphasis(aftereffectClipMML.ToString(), "color='#" + ExtraFunctions.GetHexaDecimal(_after.AfterColor) + "'", "color");
                        else
                            changeString = regexForEmphasis(aftereffectClipMML.ToString(), "color='#0000FF'", "color");

                        aftereffectClipMML.Remove(0, aftereffectClipMML.Length);
                        aftereffectClipMML.Append("<Remove depth=\"" + layer.ToString() + "\" />");
                        aftereffectClipMML.Append(changeString);
                    }
                }
            }
            return aftereffectClipMML;
        }
    }
}
