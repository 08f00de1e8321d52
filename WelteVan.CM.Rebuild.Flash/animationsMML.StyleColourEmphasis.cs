/*
 * Builds per-frame movie markup for emphasis effects and merges it into the shared annimatedFrames
 * table, whose keys are frame numbers and whose values are the markup strings for those frames.
 * Each CreateMMLFor method reads the clip's position or its stored markup, then either calls a
 * worker or writes the markup itself. When a frame already has markup, new markup is appended
 * after a line break; otherwise a new entry is added. One group of effects rewrites the clip's
 * markup from clipInfo with regexForEmphasis and swaps it in at the start frame, then swaps a
 * plain copy back in at the end frame. The other group computes an attribute string for each frame
 * and emits a Remove/Place pair on each consecutive frame. All effects read clipName, and the
 * brush line also uses the MaskId counter.
 */
#region Using Directives

using System;
using System.Collections;
using System.Text;

using WelteVan.CM.Rebuild.Flash;
#endregion
namespace WelteVan.CM.Rebuild.Flash {
    internal partial class animationsMML {
        #region Style Emphasis Effect

        /// <summary>
        /// Swaps the layer's clip for a restyled copy at startFrame and puts a plain copy back at
        /// endFrame. The clipInfo key clipName + "Clip_" + layer must exist, because the Hashtable
        /// indexer returns null for a missing key and the ToString call then throws.
        /// </summary>
        private static void CreateMMLForStyleEmphasisEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {
            AfterEffectParameters afterEffectParameters = tempAnim.GetAfterEffectParamsValue;
            String temp = "";

            // Each regexForEmphasis call takes the output of the previous one, so the colour,
            // alpha and font-tag rewrites all apply to one copy. The colour comes from AfterColor
            // as hex, alpha is forced to 100, and the font becomes bold,italic.
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color='#" + ExtraFunctions.GetHexaDecimal(afterEffectParameters.AfterColor) + "'", "color");
            temp = regexForEmphasis(temp, "alpha='" + 100 + "'", "alpha");
            temp = regexForEmphasis(temp, "<font style=\"bold,italic\"", "fontTag");

            // Merge rule used throughout: other effects or layers may already have written to this
            // frame, so the new markup is appended. Add runs only when the indexer returned null,
            // which avoids Add throwing on a key that is already present. The Remove clears
            // whatever sits at this depth so the rewritten clip can take that depth.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
            temp = "";
            // Rebuilds from the original clipInfo markup, not from the styled copy, so only alpha
            // is reset and the colour and font change are undone at endFrame.
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);

            if (temp.Length > 0)
                temp = "";
        }
        #endregion
        #region Change Font Size Effect

        /// <summary>
        /// Enlarges every font size in the clip by a factor of 1.4 for the span of the effect, then
        /// restores the original markup at endFrame.
        /// </summary>
        private static void CreateMMLForCahngeFontSizeEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {
            AfterEffectParameters afterEffectParameters = tempAnim.GetAfterEffectParamsValue;
            String temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");
            // Each entry returned for "size" is expected to hold its number between the first and
            // last single quote, for example size='20'.
            ArrayList getSizes = regexForValue(temp, "size");
            String num = "";
            foreach (String width in getSizes) {
                // Takes the text between the first and last quote. For size='20', IndexOf is 5 and
                // LastIndexOf is 8, so the length is 8 - 1 - 5 = 2 and the result is "20".
                num = width.Substring(width.IndexOf("'") + 1, width.LastIndexOf("'") - 1 - width.IndexOf("'"));
                // Passes both the scaled literal and the original literal, so 20 becomes 28 (20 ×
                // 1.4). Each match is handled in turn on the running temp string.
                temp = regexForSetValue(temp, "size='" + Convert.ToString(double.Parse(num, extraTags.Provider) * 1.4, extraTags.Provider) + "'", "size='" + num + "'");
            }
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
            temp = "";
            // endFrame gets the unscaled clip with only alpha reset.
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
        }
        #endregion
        #region Transparency Effect

        /// <summary>
        /// Shows the clip at a reduced alpha between startFrame and endFrame. amount is scaled to a
        /// percentage, so an amount of 0.5 writes alpha='50'.
        /// </summary>
        private static void CreateMMLForTransparencyEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {

            AfterEffectParameters afterEffectParameters = tempAnim.GetAfterEffectParamsValue;
            String temp = "";
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + (afterEffectParameters.amount * 100) + "'", "alpha");

            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
            temp = "";
            // At endFrame the clip returns at full alpha.
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
        }
        #endregion
        #region Bold, Bold Italic Effect

        /// <summary>
        /// Same swap pattern as the style effect, but only the font tag becomes bold and the colour
        /// is left untouched.
        /// </summary>
        private static void CreateMMLForBoldFlashEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {
            String temp = "";
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "<font style=\"bold\"", "fontTag");
            temp = regexForEmphasis(temp, "alpha='" + 100 + "'", "alpha");

            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
            temp = "";
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
        }
        #endregion
        #region Brush On Line Effect

        /// <summary>
        /// Draws a line along the clip's bottom edge that grows from left to right. It starts 5
        /// units in from Left at Top + height and ends at Left + Width, and the clip's rotation is
        /// passed on as the shape angle.
        /// </summary>
        private static void CreateMMLForBrushOnLineEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, ExtraTags extraTags) {

            PositionObjects positionForClip = tempAnim.PositionForClip;
            double startX = positionForClip.Left + 5;
            double startY = positionForClip.Top + positionForClip.height;
            double endX = positionForClip.Left + positionForClip.Width;
            double endY = positionForClip.Top + positionForClip.height;
            double angle = tempAnim.rotation;
            brushOnLineMML(layer, startFrame, endFrame, startX, startY, endX, endY, angle, ref annimatedFrames, extraTags);
        }

        /// <summary>
        /// Emits one Shape per frame from startFrame through endFrame inclusive, so difFrames + 1
        /// frames are written. Each shape is a 2-unit black line from the fixed start point to an
        /// end that moves right by stepLenghtX each frame.
        /// </summary>
        private static void brushOnLineMML(int layer, int startFrame, int endFrame,
            double startX, double startY, double endX, double endY, double angle,
            ref Hashtable annimatedFrames, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();
            int difFrames = endFrame - startFrame;

            // The step is fixed from the end point that was passed in, before the loop reuses
            // endX. For example, startX 105, endX 305 and 20 frames give a step of 10: the line
            // has length 0 on the first frame and reaches 305 on the last.
            double stepLenghtX = Math.Round((endX - startX) / (difFrames == 0 ? 1 : difFrames), 4);
            // MaskId is advanced once per call, so every brush line gets its own depth, layer +
            // MaskId + 10000. The Remove and the Shape compute the same depth, so each frame's
            // line replaces the one from the previous frame.
            ++MaskId;
            for (int i = 0; i <= difFrames; i++) {
                // The first frame has nothing at this depth yet, so only later frames remove the
                // previous line first.
                if (i != 0)
                    MML.Append("<Remove depth=\"" + (layer + MaskId + 10000) + "\"/>");

                MML.Append("<Shape depth=\"" + (layer + MaskId + 10000) + "\" alpha=\"" + 100 + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" >");
                MML.Append("<LineStyle width=\"" + 2 + "\" color=\"000000\" />");
                MML.Append("<MoveTo pos=\"" + Convert.ToString(startX, extraTags.Provider) + ", " + Convert.ToString(startY, extraTags.Provider)
                    + "\" />");
                // endX is reused as the current tip of the line; a zero-frame span draws the
                // whole line at once. endY never changes, so the line stays horizontal apart from
                // the shape's angle.
                endX = startX + (stepLenghtX * (difFrames == 0 ? 1 : i));
                MML.Append("<LineTo pos=\"" + Convert.ToString(endX, extraTags.Provider) + ", "
                    + Convert.ToString(endY, extraTags.Provider) + "\" />");
                MML.Append("</Shape>");
                // Unlike the other effects, this appends to an existing frame entry with no line
                // break in between.
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + MML.ToString();
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                // startFrame is a by-value parameter used as the cursor for the next frame; the
                // caller's value is not changed.
                startFrame++;
                MML.Remove(0, MML.Length);
            }
        }
        #endregion
        #region FlashBulb Effect

        /// <summary>
        /// Places the clip by its centre, the middle of its left/top/width/height box, so the
        /// scaling in flashBulbMML grows around that point.
        /// </summary>
        private static void CreateMMLForFlashBulbEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, ExtraTags extraTags) {

            PositionObjects positionForClip = tempAnim.PositionForClip;
            double startX = positionForClip.left + positionForClip.width / 2;
            double startY = positionForClip.top + positionForClip.height / 2;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            flashBulbMML(layer, startFrame, endFrame, startX, startY, placePoint, angle, ref annimatedFrames, extraTags);
        }


        /// <summary>
        /// Works in two passes: first it builds one attribute string per frame in insertMML, then
        /// it writes Remove plus Place for each string on consecutive frames starting at
        /// startFrame. In the first half of the frames the horizontal scale grows and alpha falls;
        /// after that each frame undoes one step.
        /// </summary>
        private static void flashBulbMML(int layer, int startFrame, int endFrame,
            double startX, double startY, string placePoint, double angle, ref Hashtable annimatedFrames, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();
            ArrayList insertMML = new ArrayList();
            int stepFrame = endFrame - startFrame;
            // The ternaries stop a zero-frame span from dividing by zero. For 10 frames, stepScale
            // is 0.04 and stepAlpha is 16.
            double stepScale = Math.Round(.4 / (stepFrame == 0 ? 1 : stepFrame), 4);
            double stepAlpha = Math.Round(160d / (stepFrame == 0 ? 1 : stepFrame), 4);
            double alpha = 0;
            double scale = 0;
            int i;
            for (i = 0; i <= stepFrame; i++) {
                // stepFrame / 2 is integer division, so 10 frames peak at i = 5 and 7 frames hold
                // their peak at i = 3 and 4, so alpha never drops below 20. With 10 frames: i = 4
                // gives scale 1.16 and alpha 36, i = 5 gives 1.20 and 20, and i = 8 gives 1.08
                // and 68.
                if (i <= stepFrame / 2) {
                    scale = 1 + stepScale * i;
                    alpha = 100 - stepAlpha * i;
                }
                else {
                    // In the second half, scale and alpha mirror the first half, counted
                    // back from the last frame.
                    scale = 1 + stepScale * (stepFrame - i);
                    alpha = 100 - stepAlpha * (stepFrame - i);
                }
                MML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                Convert.ToString(startY, extraTags.Provider) + "\" ");
                MML.Append("alpha=\"" + Convert.ToString(alpha, extraTags.Provider) + "\" ");
                // The clamp keeps scale from dropping below 1.
                if (scale < 1)
                    scale = 1;
                // The y scale is always 1, so the clip only stretches horizontally.
                MML.Append("scale=\"" + Convert.ToString(scale, extraTags.Provider) + "," + 1 + "\" ");
                MML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                insertMML.Add(MML.ToString());
                MML.Remove(0, MML.Length);
            }
            // Each stored string starts and ends with a space, which keeps the concatenated
            // placepoint, attributes and depth apart in the Place tag.
            for (i = 0; i < insertMML.Count; i++) {
                MML.Append("<Remove depth=\"" + layer + "\" />"
                    + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + insertMML[i].ToString()
                    + "depth=\"" + layer + "\" />");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            insertMML = null;
            MML = null;
        }
        #endregion
        #region Lightening Effect

        /// <summary>
        /// Lighten uses the same centre placement as flash bulb and leaves the per-frame work to
        /// lightenMML.
        /// </summary>
        private static void CreateMMLForLightenEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags) {
            PositionObjects positionForClip = tempAnim.PositionForClip;
            double startX = positionForClip.left + positionForClip.width / 2;
            double startY = positionForClip.top + positionForClip.height / 2;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            lightenMML(layer, startFrame, endFrame, startX, startY, placePoint, angle, ref annimatedFrames, extraTags);
        }

        /// <summary>
        /// Over the frames, brightness rises from 0 to 60 and alpha falls from 100 to 80. With 10
        /// frames the steps are 6 and 2, so frame 5 has brightness 30 and alpha 90.
        /// </summary>
        private static void lightenMML(int layer, int startFrame, int endFrame,
            double startX, double startY, string placePoint, double angle, ref Hashtable annimatedFrames, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();
            ArrayList insertMML = new ArrayList();
            int stepFrame = endFrame - startFrame;

            double stepBrightness = Math.Round(60d / (stepFrame == 0 ? 1 : stepFrame), 4);
            double stepAlpha = Math.Round(20d / (stepFrame == 0 ? 1 : stepFrame), 4);
            for (int i = 0; i <= stepFrame; i++) {
                MML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                Convert.ToString(startY, extraTags.Provider) + "\" ");
                MML.Append("alpha=\"" + Convert.ToString((100 - stepAlpha * i), extraTags.Provider) + "\" ");
                MML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                MML.Append("brightness=\"" + Convert.ToString(stepBrightness * i, extraTags.Provider) + "\" ");
                insertMML.Add(MML.ToString());
                MML.Remove(0, MML.Length);
            }
            // Writes one Remove/Place pair per computed frame. Together with the inclusive loop
            // above, this covers endFrame - startFrame + 1 frames.
            for (int i = 0; i < insertMML.Count; i++) {
                MML.Append("<Remove depth=\"" + layer + "\" />"
                    + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + insertMML[i].ToString()
                    + "depth=\"" + layer + "\" />");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            insertMML = null;
            MML = null;
        }
        #endregion
        #region Darken Effect

        /// <summary>
        /// Darken places the clip by its centre and leaves the frame-by-frame values to darkenMML.
        /// </summary>
        private static void CreateMMLForDarkenEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags) {

            PositionObjects positionForClip = tempAnim.PositionForClip;
            double startX = positionForClip.left + positionForClip.width / 2;
            double startY = positionForClip.top + positionForClip.height / 2;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            darkenMML(layer, startFrame, endFrame, startX, startY, placePoint, angle, ref annimatedFrames, extraTags);
        }

        /// <summary>
        /// Alpha stays at 100 while tint rises from 0 to 50 and brightness falls from 0 to -50,
        /// both in equal steps. The value named stepAlpha is the one that drives the negative
        /// brightness.
        /// </summary>
        private static void darkenMML(int layer, int startFrame, int endFrame,
            double startX, double startY, string placePoint, double angle, ref Hashtable annimatedFrames, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();
            ArrayList insertMML = new ArrayList();
            int stepFrame = endFrame - startFrame;

            // With 10 frames both steps are 5, so frame 4 writes tint 20 and brightness -20.
            double stepBrightness = Math.Round(50d / (stepFrame == 0 ? 1 : stepFrame), 4);
            double stepAlpha = Math.Round(50d / (stepFrame == 0 ? 1 : stepFrame), 4);
            for (int i = 0; i <= stepFrame; i++) {
                MML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                Convert.ToString(startY, extraTags.Provider) + "\" ");
                MML.Append("alpha=\"" + 100 + "\" ");
                MML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                MML.Append("tint=\"" + Convert.ToString(stepBrightness * i, extraTags.Provider) + "\" ");
                MML.Append("brightness=\"" + (-(stepAlpha * i)) + "\" ");
                insertMML.Add(MML.ToString());
                MML.Remove(0, MML.Length);
            }
            for (int i = 0; i < insertMML.Count; i++) {
                MML.Append("<Remove depth=\"" + layer + "\" />"
                    + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + insertMML[i].ToString()
                    + "depth=\"" + layer + "\" />");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            insertMML = null;
            MML = null;
        }
        #endregion
        #region Complementary Effect

        /// <summary>
        /// animationOnObject chooses the path in complementaryMML: "Text" recolours the clip's
        /// markup, and any other value is tinted through Place attributes.
        /// </summary>
        private static void CreateMMLForComplementaryEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {
            PositionObjects positionForClip = tempAnim.PositionForClip;
            double startX = positionForClip.left + positionForClip.width / 2;
            double startY = positionForClip.top + positionForClip.height / 2;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            string typeObject = tempAnim.animationOnObject;
            complementaryMML(layer, startFrame, endFrame, startX, startY, placePoint, angle, typeObject, ref annimatedFrames, clipInfo, extraTags);
        }

        /// <summary>
        /// On the text path, frames are written inside the first loop and insertMML stays empty. On
        /// the other path, the first loop only collects attribute strings and the second loop emits
        /// them.
        /// </summary>
        private static void complementaryMML(int layer, int startFrame, int endFrame,
            double startX, double startY, string placePoint, double angle, string typeObject, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();
            ArrayList insertMML = new ArrayList();
            int stepFrame = endFrame - startFrame;
            // flashframesDiff is half the span, rounded down, and decides which offsets get a new
            // colour on the text path.
            int flashframesDiff = stepFrame / 2;
            double stepTint = Math.Round(60d / (stepFrame == 0 ? 1 : stepFrame), 4);
            double tint = 0;
            String temp = "";
            for (int i = 0; i <= stepFrame; i++) {
                if (typeObject == "Text") {
                    if (i == 0) {
                        // Frame 0 always gets the clip with its colour attribute replaced by the
                        // literal placeholder {Random.NewColor}.
                        temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color=\"{Random.NewColor}\"", "color");
                        MML.Append("<Remove depth=\"" + layer + "\" />" + temp);
                        if (annimatedFrames[startFrame] != null)
                            annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                        else
                            annimatedFrames.Add(startFrame, MML.ToString());
                        MML.Remove(0, MML.Length);
                    }
                        else if (flashframesDiff % i == 0) {
                            if (temp.Length > 0) {
                            temp = "";
                                temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color=\"{Random.NewColor}\"", "color");
                            }
                            else
                            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color=\"{Random.NewColor}\"", "color");
                        MML.Append("<Remove depth=\"" + layer + "\" />" + temp);
                        if (annimatedFrames[startFrame] != null)
                            annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                        else
                            annimatedFrames.Add(startFrame, MML.ToString());
                        MML.Remove(0, MML.Length);
                        }
                    // The text path advances startFrame on every iteration, including skipped
                    // ones, so each write lands at startFrame + i.
                    startFrame++;
                }
                else {
                    // On the other path, tint grows from 0 to 60. The background and the tint
                    // colour use the same literal placeholder.
                    tint = stepTint * i;
                    MML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" ");
                    MML.Append("alpha=\"" + 100 + "\" ");
                    MML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                    MML.Append("background=\"{Random.NewColor}\" ");
                    MML.Append("tint=\"#{Random.NewColor}:" + Convert.ToString(tint, extraTags.Provider) + "\" ");
                    insertMML.Add(MML.ToString());
                    MML.Remove(0, MML.Length);
                }
            }
            // Only the non-text path filled insertMML. The text path already advanced startFrame
            // past endFrame, so it must not run this loop.
            if (typeObject != "Text") {
                for (int i = 0; i < insertMML.Count; i++) {
                    MML.Append("<Remove depth=\"" + layer + "\" />"
                        + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + insertMML[i].ToString()
                        + "depth=\"" + layer + "\" />");
                    if (annimatedFrames[startFrame] != null)
                        annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                    else
                        annimatedFrames.Add(startFrame, MML.ToString());
                    startFrame++;
                    MML.Remove(0, MML.Length);
                }
            }
            insertMML = null;
            MML = null;
        }
        #endregion
        #region Color Blend Effect

        /// <summary>
        /// Converts afterColor to hex for colorBlendMML. Text clips are recoloured directly; other
        /// clips get a coloured rectangle laid over them using the clip's width and height.
        /// </summary>
        private static void CreateMMLForColorBlendEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags) {
            PositionObjects positionForClip = tempAnim.PositionForClip;
            bool isTextAnim = false;
            double startX = positionForClip.left + positionForClip.width / 2;
            double startY = positionForClip.top + positionForClip.height / 2;
            double width = positionForClip.width;
            double height = positionForClip.height;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            AfterEffectParameters afterEffectParameters = tempAnim.GetAfterEffectParamsValue;
            if (tempAnim.animationOnObject == "Text")
                isTextAnim = true;
            colorBlendMML(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle, ExtraFunctions.GetHexaDecimal(afterEffectParameters.afterColor), ref annimatedFrames, clipInfo, isTextAnim, extraTags);
        }

        /// <summary>
        /// difFrames is a double, so stepAlpha is a fractional division. Four frames give a step of
        /// 25.
        /// </summary>
        private static void colorBlendMML(int layer, int startFrame, int endFrame,
            double startX, double startY, double width, double height, string placePoint, double angle, string color, ref Hashtable annimatedFrames, Hashtable clipInfo, bool isTextAnim, ExtraTags extraTags) {

            StringBuilder MML = new StringBuilder();

            double difFrames = endFrame - startFrame;
            double stepAlpha = 100d / (difFrames == 0 ? 1 : difFrames);
            String temp = "";
            // For text, the recoloured clip is written once at startFrame with its id rewritten to
            // ClipCB_layer, so the Place tags in the loop refer to that definition and come after
            // it in the same frame entry.
            if (isTextAnim) {
                temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color=\"#" + color + "\"", "color");
                temp = regexForEmphasis(temp, "id=\"ClipCB_" + layer + "\"", "mcID");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + temp;
                else
                    annimatedFrames.Add(startFrame, temp);
                temp = "";
            }

            for (int i = 0; i <= difFrames; i++) {
                if (isTextAnim) {
                    // Each text frame places ClipCB_layer with brightness -(100 - stepAlpha × i).
                    // Over four frames that gives -100, -75, -50, -25 and 0, ending at the full
                    // recoloured look.
                    MML.Append("<Remove depth=\"" + layer + "\" />"
                        + "<Place id=\"ClipCB_" + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" "
                        + "alpha=\"" + 100 + "\" " + "placePoint=\"" + placePoint + "\" " + "brightness=\"" + Convert.ToString(-(100 - (stepAlpha * i)), extraTags.Provider) + "\" " + "depth=\"" + layer + "\" />\r\n");
                    if (annimatedFrames[startFrame] != null)
                        annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                    else
                        annimatedFrames.Add(startFrame, MML.ToString());
                }
                else {
                    // For non-text clips, each frame builds a rectangle filled with the blend
                    // colour at the clip's size. Its alpha is stepAlpha × i, so four frames give
                    // 0, 25, 50, 75 and 100. The string ends with a closing MovieClip tag and is
                    // handed to regexForEmphasis under the "MC" key.
                    MML.Append("\r\n\t<Shape alpha=\"" + Convert.ToString(stepAlpha * i, extraTags.Provider) + "\">");

                    MML.Append("\r\n\t\t<FillColor color=\"#" + color + "\" />");
                    MML.Append("\r\n\t\t<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
                    MML.Append("\r\n\t</Shape>");
                    MML.Append("\r\n</MovieClip>");

                    // Every frame starts again from the original clipInfo markup, so only one
                    // rectangle is ever in the clip and the overlays don't stack.
                    temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "MC");

                    if (annimatedFrames[startFrame] != null)
                        annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
                    else
                        annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" />" + temp);

                }
                // Both paths advance startFrame and clear the builder, so every iteration writes
                // to the next frame with fresh markup.
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            if (MML != null)
                MML = null;
        }
        #endregion
    }
}
