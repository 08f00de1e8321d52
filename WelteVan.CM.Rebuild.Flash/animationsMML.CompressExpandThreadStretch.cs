/*
 * Each CreateMMLFor... method reads the animation's sound name, clip bounds and rotation, works
 * out an anchor point and a place point, and passes them to a generator for that effect; swivel
 * and centerRevolve are called the same way. The compress, expand, thread and stretch generators
 * each run in two passes. The first pass computes one attribute string per frame, for steps 0 to
 * endFrame - startFrame inclusive. The second pass wraps those strings in a MovieClip at depth
 * layer, starting the sound on its first frame and stopping playback on its last. The finished
 * clip is stored in annimatedFrames under startFrame, and a single placement with the final
 * frame's attributes is stored under the end frame, so the clip rests in its final state; existing
 * entries at either key are extended, not replaced.
 */
#region NameSpaces

using System;
using System.IO;
using System.Text;
using System.Collections;

#endregion

namespace WelteVan.CM.Rebuild.Flash
{
    internal partial class animationsMML
    {
        /// <summary>
        /// Prepares a faded swivel. The anchor is the centre of positionForModifiedClip and the
        /// place point is "center". An endFrame of 0 is replaced by 20, and the Direction from the
        /// after-effect parameters is passed on to swivel.
        /// </summary>
        private static void CreateMMLForFadedSwivelEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            // soundPath stays empty unless the after effect names a sound. The generators emit
            // Audio elements only when File.Exists finds the path, so a name that points to no
            // file produces a silent effect.
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            // The clip is anchored at its centre: Left 100, Width 200, Top 50 and Height 80 give
            // the anchor (200, 90).
            double startX = positions.Left + (positions.Width / 2);
            double startY = positions.Top + (positions.Height / 2);
            double width = positions.Width;
            double height = positions.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            // An endFrame of 0 falls back to 20, so a start at frame 0 runs 20 steps; any other
            // value is passed through unchanged.
            if (endFrame == 0)
                endFrame = 20;

            // Unlike the compress and expand wrappers, this one also hands the Direction parameter
            // to swivel.
            AfterEffectParameters afterEffectParams = tempAnim.GetAfterEffectParamsValue;
            swivel(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle,
                afterEffectParams.Direction, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        /// <summary>
        /// Sets up a compress effect with the same centre anchor, sound lookup and default end
        /// frame as the swivel wrapper, but passes no direction.
        /// </summary>
        private static void CreateMMLForCompressEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            double startX = positions.Left +(positions.Width /2);
            double startY = positions.Top + (positions.Height/2);
            double width = positions.Width;
            double height = positions.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            if (endFrame == 0)
                endFrame = 20;

            compress(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle,
                tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        /// <summary>
        /// Builds a horizontal squeeze. The first scale component moves between 1.5 and 1 while the
        /// second stays 1, and position and angle stay fixed; exits fade out and entrances fade in.
        /// </summary>
        private static void compress(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint,
            double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            // effectClipMML holds one attribute string per frame from the first pass.
            // repeatedClipMML is a single builder, reused for each attribute string and then for
            // the wrapped markup.
            ArrayList effectClipMML = new ArrayList();
            StringBuilder repeatedClipMML = new StringBuilder();
            // loopCount is the number of steps, and the loop below yields loopCount + 1 frames
            // because both ends are included. If endFrame is below startFrame, no frames are built
            // and reading the last entry later throws.
            int loopCount = (endFrame - startFrame);
            double scale = 0;
            // Both steps are guarded against a zero loopCount and rounded to four places. With
            // startFrame 0 and endFrame 20, scale is 0.025 and the alpha step is 5.
            scale = Math.Round(0.5 / (loopCount == 0 ? 1 : loopCount), 4);
            double repeatedClipAlphaStep = Math.Round(100.0 / (loopCount == 0 ? 1 : loopCount), 4);

            double repeatedClipAlpha = 0;
            double repeatedClipScaleX = 0;

            for (int i = 0; i <= loopCount; i++)
            {
                if (isExit)
                {
                    // Exit: the horizontal scale grows from 1 to 1.5 (1, 1.025, ... 1.5 for 20
                    // steps) while alpha falls 100, 95, ... 5 and is forced to 0 on the last
                    // frame. With a single frame (loopCount 0), that frame is also the last, so
                    // alpha is 0.
                    repeatedClipScaleX = 1 + (scale * i);
                    // An exiting clip is held at alpha 0 whenever startX + width is below 0 or
                    // startX is beyond slideWidth, and likewise vertically with height and
                    // slideHeight. These checks do not depend on i, so such a clip is transparent
                    // in every frame.
                    if (startX + width < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY + height < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else if (i == loopCount)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 100 - (repeatedClipAlphaStep * i);
                }
                else
                {
                    // Entrance: the horizontal scale falls from 1.5 to 1 (1.5 - 0.025 × 20 = 1.0)
                    // and alpha rises 0, 5, ... 100. Here the bounds check uses the anchor alone,
                    // so an anchor left of 0 or above 0 makes the whole entrance transparent.
                    repeatedClipScaleX = 1.5 - (scale * i);
                    if (startX < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 0 + (repeatedClipAlphaStep * i);
                }


                // Each frame's attributes form one string that begins and ends with a space. It is
                // spliced between the placepoint attribute and depth in the Place element.
                repeatedClipMML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");
                repeatedClipMML.Append((" alpha=\"" + Convert.ToString(repeatedClipAlpha, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\""));
                // Only the horizontal scale varies; the vertical component is written as the
                // literal 1.
                repeatedClipMML.Append((" scale=\"" + Convert.ToString(repeatedClipScaleX, extraTags.Provider) + "," + 1 + "\" "));
                effectClipMML.Add(repeatedClipMML.ToString());
                // The builder is cleared so that the next frame starts empty, and later so that
                // the wrapping pass starts empty.
                repeatedClipMML.Remove(0, repeatedClipMML.Length);
            }
            // Second pass: each attribute string becomes one frame element inside a single
            // MovieClip.
            for (int i = 0; i < effectClipMML.Count; i++)
            {
                if (i == 0)
                {
                    // The MovieClip is opened only once. It is preceded by a Remove at the same
                    // depth, which clears whatever sits on that layer.
                    repeatedClipMML.Append("<Remove depth=\"" + layer + "\" />\r\n"
                                    + "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                repeatedClipMML.Append("<frame>\r\n");
                // The sound starts as a stream in the first frame only.
                if (i == 0 && File.Exists(soundPath))
                    repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                // Frames after the first begin with a bare Remove. Every frame then removes depth
                // layer and places the clip with that frame's attributes.
                if (i != 0)
                    repeatedClipMML.Append("<Remove />\r\n");
                // The placed id is clipName followed by "Clip_" and the layer number, and the same
                // layer is used as depth.
                repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                    "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");

                // The last frame stops playback with a script and closes both the frame and the
                // MovieClip, so the sequence plays once.
                if (i == effectClipMML.Count - 1)
                    repeatedClipMML.Append("<script>this.stop();</script>\r\n"
                            + "</frame>\r\n"
                            + "</MovieClip>\r\n");
                else
                    repeatedClipMML.Append("</frame>\r\n");
            }
            // annimatedFrames maps a frame number to markup. An existing entry is extended with a
            // line break and the new clip rather than replaced. The Hashtable indexer returns null
            // for an absent key, which selects Add.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(startFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            // The end-frame entry stops the sound if the file exists. It then places the clip with
            // the final frame's attributes, so the last scale and alpha are fixed at endFrame.
            if (File.Exists(soundPath))
                repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");    
            // The place point here is the literal "center", which is also what
            // CreateMMLForCompressEffect passes as placePoint.
            repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                "\" placepoint=\"center\"" + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");

            // When startFrame equals endFrame, both entries fall on the same key, so the resting
            // placement is appended after the one-frame clip.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(endFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (effectClipMML != null) effectClipMML = null;
            if (repeatedClipMML != null) repeatedClipMML = null;
        }

        /// <summary>
        /// Sets up the expand effect the same way as compress: centred anchor, "center" place
        /// point, rotation as angle, and an endFrame of 0 replaced by 20.
        /// </summary>
        private static void CreateMMLForExpandEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            double startX = positions.Left + (positions.Width / 2);
            double startY = positions.Top + (positions.Height / 2);
            double width = positions.Width;
            double height = positions.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            if (endFrame == 0)
                endFrame = 20;

            expand(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle,
                tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }
        /// <summary>
        /// Builds a horizontal scale between 0.4 and 1 with a fade, keeping position and angle
        /// fixed. Frame wrapping and storage in annimatedFrames follow the same pattern as
        /// compress.
        /// </summary>
        private static void expand(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint,
            double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            ArrayList effectClipMML = new ArrayList();
            StringBuilder repeatedClipMML = new StringBuilder();
            int loopCount = (endFrame - startFrame);
            // The step spreads a 0.6 change of scale over loopCount steps. From startFrame 0 to
            // endFrame 20 it is 0.03, while alpha moves by 5 per frame.
            double scale = Math.Round(0.6 / (loopCount == 0 ? 1 : loopCount), 4);
            double repeatedClipAlphaStep = Math.Round(100.0 / (loopCount == 0 ? 1 : loopCount), 4);

            double repeatedClipAlpha = 0;
            double repeatedClipScale = 0;

            for (int i = 0; i <= loopCount; i++)
            {
                if (isExit)
                {
                    // Exit shrinks from 1 to 0.4 (1 - 0.03 × 20 = 0.4). The clamp at 0 keeps the
                    // value non-negative.
                    repeatedClipScale = 1 - (scale * i);
                    if (repeatedClipScale < 0)
                        repeatedClipScale = 0;
                    // Alpha follows the compress exit rules: 0 when the clip is off the slide or
                    // on the last frame, otherwise 100 minus one step per frame.
                    if (startX + width < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY + height < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else if (i == loopCount)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 100 - (repeatedClipAlphaStep * i);
                }
                else
                {
                    // Entrance grows from 0.4 to 1, and the clamp only applies if rounding pushes
                    // a step past 1. With loopCount 7 the step is 0.0857 and the last frame
                    // reaches 0.9999, which is below 1 and is written unchanged.
                    repeatedClipScale = 0.4 + (scale * i);
                    if (repeatedClipScale > 1)
                        repeatedClipScale = 1;
                    if (startX < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 0 + (repeatedClipAlphaStep * i);
                }

                repeatedClipMML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");
                repeatedClipMML.Append((" alpha=\"" + Convert.ToString(repeatedClipAlpha, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\""));
                // As in compress, only the first scale component varies and the second is the
                // literal 1.
                repeatedClipMML.Append((" scale=\"" + Convert.ToString(repeatedClipScale, extraTags.Provider) + "," + 1 + "\" "));
                effectClipMML.Add(repeatedClipMML.ToString());
                repeatedClipMML.Remove(0, repeatedClipMML.Length);
            }
            for (int i = 0; i < effectClipMML.Count; i++)
            {
                if (i == 0)
                {
                    repeatedClipMML.Append("<Remove depth=\"" + layer + "\" />\r\n"
                                    + "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                repeatedClipMML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                    repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (i != 0)
                    repeatedClipMML.Append("<Remove />\r\n");
                repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                    "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");

                if (i != 0)
                    repeatedClipMML.Append("<Remove />\r\n");
                repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                    "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");

                if (i == effectClipMML.Count - 1)
                    repeatedClipMML.Append("<script>this.stop();</script>\r\n"
                            + "</frame>\r\n"
                            + "</MovieClip>\r\n");
                else
                    repeatedClipMML.Append("</frame>\r\n");

            }
            // The complete MovieClip is appended to, or added under, startFrame, just as in
            // compress.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(startFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            // The resting placement under endFrame uses the final frame's attributes. For 20 steps
            // that is scale 0.4 and alpha 0 for an exit, and scale 1 and alpha 100 for an
            // entrance.
            if (File.Exists(soundPath))
                repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                "\" placepoint=\"center\"" + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(endFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (effectClipMML != null) effectClipMML = null;
            if (repeatedClipMML != null) repeatedClipMML = null;
        }
        /// <summary>
        /// Prepares the thread effect with a centred anchor. An entrance shifts the anchor 324
        /// units left, so the clip can travel back to its own centre; an exit keeps the anchor as
        /// is. endFrame is passed on exactly as received.
        /// </summary>
        private static void CreateMMLForThreadEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, 
            ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            double startX = positions.Left + (positions.Width / 2);
            double startY = positions.Top + (positions.Height / 2);
            double width = positions.Width;
            double height = positions.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            if (tempAnim.isExit)
                thread(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle, true, ref annimatedFrames, soundPath, extraTags);
            else
                thread(layer, startFrame, endFrame, startX - 324, startY, width, height, placePoint, angle, false, ref annimatedFrames, soundPath, extraTags);
        }
        /// <summary>
        /// Builds a two-phase animation in which one phase slides the clip 324 units and the other
        /// changes its scale. An exit scales first and then slides left; an entrance slides right
        /// first and then scales.
        /// </summary>
        private static void thread(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint,
           double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            ArrayList effectClipMML = new ArrayList();
            StringBuilder repeatedClipMML = new StringBuilder();
            // loopCount is a double here, so the divisions below are done in floating point.
            double loopCount = (endFrame - startFrame);

            double scaleX = 0;
            double scaleY = 0;
            double alphaX = 0;
            double alphaY = 0;

            // firstAniLoop is loopCount × 216 / 324, which is two thirds, rounded up: 30 steps
            // give 20, and 10 steps give 7 (6.67 rounded up).
            double firstAniLoop = Math.Ceiling(loopCount * 216 / 324);
            double firstAniDist = 0;
            double clipScaleX = 0;
            double firstAniMove = 0;
            int secondCount = 0;

            if (isExit)
            {
                // For an exit, the scale changes use the first firstAniLoop steps and the 324-unit
                // slide uses the rest. With 30 steps that is a horizontal scale step of 0.075, a
                // vertical step of 0.04 and a slide of 32.4 per frame.
                scaleX = Math.Round(1.5 / firstAniLoop, 4);
                scaleY = Math.Round(0.8 / firstAniLoop, 4);
                firstAniDist = Math.Round(324.0 / (loopCount - firstAniLoop), 4);
            }
            else
            {
                // For an entrance the roles swap. The slide covers firstAniLoop steps (324 / 20 =
                // 16.2 per frame for 30 steps), and the scale steps are spread over the remaining
                // 10 (0.15 and 0.08).
                scaleX = Math.Round(1.5 / (loopCount - firstAniLoop), 4);
                scaleY = Math.Round(0.8/ (loopCount - firstAniLoop), 4);
                firstAniDist = Math.Round(324.0 / firstAniLoop, 4);
            }

            for (int i = 0; i <= loopCount; i++)
            {
                if (isExit)
                {
                    // Exit phase one keeps the clip at startX. The first scale component grows
                    // from 1 and the second (alphaX) shrinks from 1, never below 0.1; with 30
                    // steps they reach 2.5 and 0.2 at i = 20.
                    if (i <= firstAniLoop)
                    {
                        firstAniMove = startX;
                        alphaX = 1 - (scaleY * i);

                        if (alphaX < 0.1)
                            alphaX = 0.1;
                        clipScaleX = 1 + (scaleX * i);                        
                    }
                    else
                    {
                        // Exit phase two holds the scale at 2.5 by 0.1 and moves left from startX
                        // by firstAniDist per frame. secondCount starts at 0, so this phase's
                        // first frame is still at startX, and with 30 steps the last frame is 9 ×
                        // 32.4 = 291.6 to the left.
                        firstAniMove = startX - (firstAniDist * secondCount);
                        clipScaleX = 2.5;
						alphaX = 0.1;
                        secondCount += 1;
                    }
                    
                    // The exit visibility check uses the fixed anchor, not the moving position.
                    // Alpha is 100 on every frame except the last, which is 0, unless the anchor
                    // is off the slide.
                    if (startX + width < 0 || startX > slideWidth)
                        alphaY = 0;
                    else if (startY + height < 0 || startY > slideHeight)
                        alphaY = 0;
                    else if (i == loopCount)
                        alphaY = 0;
                    else
                        alphaY = 100;
                }
                else
                {
                    if (i <= firstAniLoop)
                    {
                        // Entrance phase one slides from the shifted anchor: startX + 16.2 × i for
                        // 30 steps, reaching the original centre at i = 20, with the scale fixed
                        // at 2.5 by 0.1.
                        firstAniMove = startX + (firstAniDist * i);
						clipScaleX = 2.5;
						alphaX = 0.1;
                    }
                    else
                    {
						// Entrance phase two keeps the last phase-one position. The first scale
						// component (clipScaleX) steps down from 2.5 and the second (alphaX) steps
						// up from 0.1, each limited to 1 and set to exactly 1 on the last frame;
						// at secondCount 5 of 30 steps they are 1.75 and 0.5.
						clipScaleX = 2.5 - (scaleX * secondCount);
						if (clipScaleX < 1 || i == loopCount )
                            clipScaleX = 1;

                        alphaX = 0.1 + (scaleY * secondCount);
                        if (alphaX > 1 || i == loopCount)
                            alphaX = 1;

						secondCount += 1;
                    }
                    
                    // The entrance visibility check follows the moving position. Frames whose
                    // position is left of 0 or past slideWidth get alpha 0, and the rest get 100.
                    if (firstAniMove < 0 || firstAniMove > slideWidth)
                        alphaY = 0;
                    else if (startY < 0 || startY > slideHeight)
                        alphaY = 0;
                    else
                        alphaY = 100;
                }

                // The position pairs the computed horizontal position with the fixed startY, and
                // the scale pair is written as clipScaleX then alphaX.
                repeatedClipMML.Append(" pos=\"" + Convert.ToString(firstAniMove, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");
                repeatedClipMML.Append((" alpha=\"" + Convert.ToString(alphaY, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" scale=\"" + Convert.ToString(clipScaleX, extraTags.Provider) + "," + Convert.ToString(alphaX, extraTags.Provider) + "\" "));
                effectClipMML.Add(repeatedClipMML.ToString());
                repeatedClipMML.Remove(0, repeatedClipMML.Length);
            }
            for (int i = 0; i < effectClipMML.Count; i++)
            {
                if (i == 0)
                {
                    repeatedClipMML.Append("<Remove depth=\"" + layer + "\" />\r\n"
                                    + "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                repeatedClipMML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                    repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (i != 0)
                    repeatedClipMML.Append("<Remove />\r\n");
                repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                    "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");
                if (i == effectClipMML.Count - 1)
                    repeatedClipMML.Append("<script>this.stop();</script>\r\n"
                            + "</frame>\r\n"
                            + "</MovieClip>\r\n");
                else
                    repeatedClipMML.Append("</frame>\r\n");
            }
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(startFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (File.Exists(soundPath))
                repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                "\" placepoint=\"center\"" + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(endFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (effectClipMML != null) effectClipMML = null;
            if (repeatedClipMML != null) repeatedClipMML = null;
        }

        /// <summary>
        /// Prepares a stretch. A non-empty animation2000 name selects the direction; otherwise the
        /// direction comes from the after-effect parameters. The direction then sets both the
        /// anchor and the place point that the stretch pivots on.
        /// </summary>
        private static void CreateMMLForStretchEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            double startX = 0;
            double startY = 0;
            string placePoint = "";
            double width = positions.width;
            double height = positions.height;
            double angle = tempAnim.rotation;
            string direction = "";

            // Effect names other than the five listed leave direction empty.
            if (animation2000.Length > 0)
            {
                switch (animation2000)
                {
                    case "ppEffectStretchAcross":
                        direction = "msoAnimDirectionHorizontal";
                        break;
                    case "ppEffectStretchUp":
                        direction = "msoAnimDirectionUp";
                        break;
                    case "ppEffectStretchDown":
                        direction = "msoAnimDirectionDown";
                        break;
                    case "ppEffectStretchRight":
                        direction = "msoAnimDirectionRight";
                        break;
                    case "ppEffectStretchLeft":
                        direction = "msoAnimDirectionLeft";
                        break;
                }
            }
            else
            {
                AfterEffectParameters afterEffectParams = tempAnim.GetAfterEffectParamsValue;
                direction = afterEffectParams.direction;
            }

            // Each direction puts the anchor on the edge named by its place point. Up uses the
            // left edge at top + 7.2, Down the left edge at top + height - 7.2, Right the right
            // edge, and Horizontal the centre; Left 100, Top 50, Width 200, Height 80 with Down
            // gives (100, 122.8). An unlisted direction leaves the anchor at (0, 0) and the place
            // point empty.
            switch (direction)
            {
                case "msoAnimDirectionHorizontal":
                    startX = positions.left + (positions.width / 2);
                    startY = positions.top + (positions.height / 2);
                    placePoint = "center";
                    break;
                case "msoAnimDirectionUp":
                    startX = positions.left;
                    startY = positions.top + 7.2;
                    placePoint = "top";
                    break;
                case "msoAnimDirectionDown":
                    startX = positions.left;
                    startY = positions.top + (positions.height - 7.2);
                    placePoint = "bottom";
                    break;
                case "msoAnimDirectionRight":
                    startX = positions.left + positions.width;
                    startY = positions.top + 7.2;
                    placePoint = "right";
                    break;
                case "msoAnimDirectionLeft":
                    startX = positions.left;
                    startY = positions.top + 7.2;
                    placePoint = "left";
                    break;
            }

            // Unless animationOnObject is "Text", startY is reduced by a further 7.2 (9 × 0.8).
            if (tempAnim.animationOnObject != "Text")
                startY = startY - (9 * .8);

            stretch(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle,
                tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        /// <summary>
        /// Scales the clip along one axis from its place point: left, right and center change the
        /// first scale component, and top and bottom change the second. Alpha is switched between 0
        /// and 100 rather than faded.
        /// </summary>
        private static void stretch(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint,
            double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            ArrayList effectClipMML = new ArrayList();
            StringBuilder repeatedClipMML = new StringBuilder();
            int loopCount = (endFrame - startFrame);
            // The scale step is 1 / loopCount rounded to four places: 3 steps give 0.3333 and 20
            // steps give 0.05.
            double scale = Math.Round(1.0 / (loopCount == 0 ? 1 : loopCount),4);

            double scaleX = 0;
            double scaleY = 0;
            double repeatedClipAlpha = 0;

            for (int i = 0; i <= loopCount; i++)
            {
                if (isExit)
                {
                    // A place point outside these five values leaves scaleX and scaleY at their
                    // initial 0 in every frame, for both exit and entrance.
                    if (placePoint.Equals("left") || placePoint.Equals("right") || placePoint.Equals("center"))
                    {
                        // Exit shrinks the chosen axis from 1 to 0 (1, 0.95, ... 0 with 20 steps).
                        // If rounding makes a component negative, both components are set to 0.
                        scaleX = 1 - (scale * i);
                        scaleY = 1;
                    }
                    else if (placePoint.Equals("bottom") || placePoint.Equals("top"))
                    {
                        scaleY = 1 - (scale * i);
                        scaleX = 1;
                    }
                    // During an exit, alpha stays 100 and drops to 0 only on the last frame, or is
                    // 0 in every frame if the anchor is off the slide.
                    if (startX + width < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY + height < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else if (i == loopCount)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 100;
                    if (scaleY < 0 || scaleX < 0)
                    {
                        scaleY = 0;
                        scaleX = 0;
                    }
                }
                else
                {
                    if (placePoint.Equals("left") || placePoint.Equals("right") || placePoint.Equals("center"))
                    {
                        // Entrance grows the chosen axis as scale × i. The first frame's 0 becomes
                        // 0.01, which gives a thin sliver instead of a zero scale.
                        scaleX = scale * i;
                        if (scaleX == 0)
                            scaleX = 0.01;
                        scaleY = 1;
                    }
                    else if (placePoint.Equals("bottom") || placePoint.Equals("top"))
                    {
                        scaleY = scale * i;
                        if (scaleY == 0)
                            scaleY = 0.01;
                        scaleX = 1;
                    }
                    if (startX < 0 || startX > slideWidth)
                        repeatedClipAlpha = 0;
                    else if (startY < 0 || startY > slideHeight)
                        repeatedClipAlpha = 0;
                    else
                        repeatedClipAlpha = 100;
                    // A component over 1 resets both to 1. The last frame is forced to exactly 1
                    // by 1, so rounding such as 3 × 0.3333 = 0.9999 still ends at full size.
                    if (scaleY > 1 || scaleX > 1)
                    {
                        scaleY = 1;
                        scaleX = 1;
                    }
                    if (i == loopCount)
                    {
                        scaleY = 1;
                        scaleX = 1;
                    }
                }

                repeatedClipMML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");
                repeatedClipMML.Append((" alpha=\"" + Convert.ToString(repeatedClipAlpha, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\""));
                repeatedClipMML.Append((" scale=\"" + Convert.ToString(scaleX, extraTags.Provider) + "," + Convert.ToString(scaleY, extraTags.Provider) + "\""));
                // Unlike the other generators, each frame's attribute string carries the place
                // point itself, so the Place elements below do not write it separately.
                repeatedClipMML.Append((" placepoint=\"" + placePoint + "\" "));
                effectClipMML.Add(repeatedClipMML.ToString());
                repeatedClipMML.Remove(0, repeatedClipMML.Length);
            }
            for (int i = 0; i < effectClipMML.Count; i++)
            {
                if (i == 0)
                {
                    repeatedClipMML.Append("<Remove depth=\"" + layer + "\" />\r\n"
                                    + "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                repeatedClipMML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                    repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (i != 0)
                    repeatedClipMML.Append("<Remove />\r\n");
                repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                    "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");

                if (i == effectClipMML.Count - 1)
                    repeatedClipMML.Append("<script>this.stop();</script>\r\n"
                            + "</frame>\r\n"
                            + "</MovieClip>\r\n");
                else
                    repeatedClipMML.Append("</frame>\r\n");
            }
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(startFrame, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (File.Exists(soundPath))
                repeatedClipMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // The resting placement also takes its place point from the stored attribute string.
            repeatedClipMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer +
                "\" " + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");

            // The resting placement is stored one frame later, under endFrame + 1. When startFrame
            // equals endFrame, it therefore gets its own key instead of being appended to the
            // clip's entry.
            if (annimatedFrames[endFrame+1] != null)
                annimatedFrames[endFrame+1] = annimatedFrames[endFrame+1] + "\r\n" + repeatedClipMML.ToString();
            else
                annimatedFrames.Add(endFrame+1, repeatedClipMML.ToString());
            repeatedClipMML.Remove(0, repeatedClipMML.Length);

            if (effectClipMML != null) effectClipMML = null;
            if (repeatedClipMML != null) repeatedClipMML = null;
        }

        /// <summary>
        /// Prepares a centre revolve with the same centred anchor, "center" place point, rotation
        /// and default end frame of 20 as compress, then passes these to centerRevolve.
        /// </summary>
        private static void CreateMMLForCenterRevolveEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, 
            ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
                soundPath = tempAfterEffect.soundEffectName.ToString();

            PositionObjects positions = tempAnim.positionForModifiedClip;
            double startX = positions.Left + (positions.Width / 2);
            double startY = positions.Top + (positions.Height / 2);
            double width = positions.Width;
            double height = positions.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            if (endFrame == 0)
                endFrame = 20;

            centerRevolve(layer, startFrame, endFrame, startX, startY, width, height, placePoint, angle,
                tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }
    }
}
