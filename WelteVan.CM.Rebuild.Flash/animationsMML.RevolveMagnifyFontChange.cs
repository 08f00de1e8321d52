/*
 * Generates frame-by-frame movie markup for single slide clips and files each piece in a shared
 * Hashtable keyed by frame number. When a frame already holds markup, the new piece is appended
 * after a line break. The revolve and magnify effects write a MovieClip block at the start frame,
 * in which every frame removes and re-places the clip with a new position, scale or alpha, and
 * then write a resting placement, plus an optional sound stop, at the end frame. The text emphasis
 * effects instead rewrite the clip's stored markup through regexForEmphasis and place it directly.
 * Clip ids are the shared clipName field joined to "Clip_" and the layer, so clipInfo keys must
 * follow the same pattern.
 */
using System;
using System.Collections;
using System.Text; 
using System.IO;

namespace WelteVan.CM.Rebuild.Flash
{
    internal partial class animationsMML
    {
        /// <summary>
        /// Moves the clip along a half circle of radius 84 and fades it. An exit swings from
        /// (startX, startY) down to (startX, startY + 168) and then fades out there. An entrance
        /// fades in at (startX, startY + 168) and then swings back to (startX, startY).
        /// </summary>
        private static void centerRevolve(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint, double angle, bool isExit, ref Hashtable  annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder animationMML = new StringBuilder();

            // The effect is split into a fade phase of 40% of the frames, rounded up, and a
            // revolve phase that takes the rest. For example, startFrame 0 and endFrame 20 give 20
            // frames: 8 fade frames and 12 revolve frames.
            int intTotalFramesForEffect = endFrame - startFrame;
            double intTotalFramesToRevolve = Math.Ceiling(.4 * intTotalFramesForEffect);
            double intTotalFramespinQuater = intTotalFramesForEffect - intTotalFramesToRevolve;

            // Spreads 180 degrees over the revolve frames, so the last revolve step reaches the
            // far end of the half circle; 12 revolve frames give 15 degrees per step.
            double spinAngle = 180.0 / (intTotalFramespinQuater);
            double intRadius = 84;

            double moveX = 0.0;
            double moveY = 0.0;

            double alpha = 0.0;
            double alphaChange = 0.0;
            // Both branches give the same step, 100 divided by the fade frames, which is 12.5 in
            // the 20-frame example.
            if (isExit)
                alphaChange = 100 / (intTotalFramesToRevolve);
            else
                alphaChange = 100 / (intTotalFramesToRevolve);
            int intSpinChangeCounter = 0;

            // The loop is inclusive, so it writes one more frame than endFrame minus startFrame:
            // 21 frames in the example.
            for (int frame = 0; frame <= intTotalFramesForEffect; frame++)
            {
                if (frame == 0)
                {
                    // Frame 0 clears the layer's depth and opens the MovieClip; the closing tag is
                    // written only on the last frame.
                    animationMML.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }

                animationMML.Append("<frame>\r\n");

                // Adding Audio
                if (frame == 0 && File.Exists(soundPath))
                {
                    // The sound is streamed from the first frame only; its stop tag goes into the
                    // separate end-frame markup.
                    animationMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }

                if (frame != 0)
                {
                    // Every frame after the first starts by clearing what the previous frame
                    // placed inside the clip.
                    animationMML.Append("<Remove />\r\n");
                }

                if (isExit)
                {
                    // The exit uses the frame number as the angle step: x = startX + 84·sin θ and
                    // y = startY + 84 − 84·cos θ. At 0° this is the start point, at 90° it is
                    // (startX + 84, startY + 84), and at 180° (frame 12 in the example) it is
                    // (startX, startY + 168).
                    if (frame <= intTotalFramespinQuater)
                    {
                        moveY = intRadius * Math.Cos(ExtraFunctions.convertDegree2Radian(spinAngle * frame));
                        moveX = intRadius * Math.Sin(ExtraFunctions.convertDegree2Radian(spinAngle * frame));
                        animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 100 + "\" pos=\"" + Convert.ToString(startX + Math.Round(moveX, 2), extraTags.Provider) + "," + Convert.ToString(startY + intRadius - Math.Round(moveY, 2), extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                    }
                    else
                    {
                        // The last frame is forced to alpha 0, whatever the fade counter has
                        // reached.
                        if (frame == intTotalFramesForEffect)
                        {
                            animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 0 + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + 2 * intRadius, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                        }
                        else
                        {
                            // The fade counter is 0 on the first frame after the spin, so alpha
                            // falls from 100. In the example, frames 13 to 19 give 100 down to 25.
                            animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + Convert.ToString(100 - (alphaChange * intSpinChangeCounter), extraTags.Provider) + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + 2 * intRadius, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                        }

                        intSpinChangeCounter++;
                    }
                }
                else
                {
                    // The entrance fades in at the lower point with alpha 12.5 × frame, reaching
                    // 100 at frame 8 in the example.
                    if (frame <= intTotalFramesToRevolve)
                    {
                        animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + Convert.ToString(alphaChange * frame, extraTags.Provider) + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + 2 * intRadius, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                    }
                    else
                    {
                        // The spin counter starts at 0, so the first spin frame sits at y = startY
                        // + 168, where the fade left the clip. At 180° the clip is back at startY.
                        // In the example the counter reaches only 11 (165°) by frame 20, which the
                        // next branch overrides.
                        moveY = intRadius * Math.Cos(ExtraFunctions.convertDegree2Radian(spinAngle * intSpinChangeCounter));
                        moveX = intRadius * Math.Sin(ExtraFunctions.convertDegree2Radian(spinAngle * intSpinChangeCounter));

                        if (frame == intTotalFramesForEffect)
                        {
                            // The last frame snaps to the exact start position instead of a
                            // rounded sine and cosine point.
                            animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 100 + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                        }
                        else
                        {
                            animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 100 + "\" pos=\"" + Convert.ToString(startX + Math.Round(moveX, 2), extraTags.Provider) + "," + Convert.ToString(startY + intRadius + Math.Round(moveY, 2), extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");
                        }

                        intSpinChangeCounter++;
                    }
                }

                // The last frame stops the clip's own timeline and closes the frame and the
                // MovieClip.
                if (frame == intTotalFramesForEffect)
                    animationMML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    animationMML.Append("</frame>\r\n");
            }

            // Aniamtion aggregate object

            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + animationMML.ToString();
            else
                annimatedFrames.Add(startFrame, animationMML.ToString());

            // The MovieClip block is now filed under startFrame. The builder is emptied so it can
            // hold the end-frame markup.
            animationMML.Remove(0, animationMML.Length);


            // The stream started on frame 0 is stopped at endFrame, but only when the sound file
            // exists.
            if (File.Exists(soundPath))
            {
                animationMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            }

            // At endFrame the MovieClip on this depth is replaced by a plain placement in its
            // final state: an exit at the lower point with alpha 0, and an entrance at the start
            // point with alpha 100.
            if (isExit)
                animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 0 + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + 2 * intRadius, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />" );
            else
                animationMML.Append("<Remove depth=\"" + layer + "\"/><Place id=\"" + clipName + "Clip_" + layer + "\" alpha=\"" + 100 + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placepoint=\"" + placePoint + "\" depth=\"" + layer + "\" />");

            // Aniamtion aggregate object
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + animationMML.ToString();
            else
                annimatedFrames.Add(endFrame, animationMML.ToString());

            // The end-frame markup has been filed the same way as the start block, appended when
            // endFrame already has content.
            animationMML.Remove(0, animationMML.Length);


            // Dispose
            if (animationMML != null)
                animationMML = null;
        }

        #region Magnify for selected
        /// <summary>
        /// Prepares a magnify effect for a clip and hands it to magnify. The sound name is taken
        /// only when it is non-empty, and the clip's centre is worked out from its modified
        /// position.
        /// </summary>
        private static void CreateMMLForMagnifyEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable  annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect afterEffectObject = tempAnim.afterEffectObject;
            string soundEffect = "";
            if (afterEffectObject.soundEffectName.Length > 0)
                soundEffect = afterEffectObject.soundEffectName.ToString();
            PositionObjects position = tempAnim.positionForModifiedClip;
            // The clip's centre is used because the placement uses the "center" place point; for
            // example, Left 100 and Width 200 give clipX 200.
            double clipX = position.Left + position.Width/2;
            double clipY = position.Top + position.Height/2;
            double clipWidth = position.Width;
            double clipHeight = position.Height;

            double rotation = tempAnim.Rotation;
            string placePoint = "center";
            // An endFrame of 0 becomes 20 while startFrame is kept, so the effect then runs from
            // startFrame to frame 20.
            if (endFrame == 0)
                endFrame = 20;

            // The zoom starts at the horizontal middle of the slide, 216 below the clip's centre,
            // and ends at the clip's centre.
            magnify(layer, startFrame, endFrame, slideWidth / 2, clipY + 216, clipX, clipY, placePoint, rotation, tempAnim.isExit, ref annimatedFrames, soundEffect, extraTags);
        }

        /// <summary>
        /// Zooms the clip between (startX, startY) and (endX, endY). An entrance grows while fading
        /// in at the start point, then settles toward natural size as it moves to the end point. An
        /// exit grows while drifting on past the end point, then shrinks and fades out.
        /// </summary>
        private static void magnify(int layer, int startFrame, int endFrame, double startX, double startY, double endX, double endY, string placePoint, double angle, bool isExit, ref Hashtable  annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder animationMML = new StringBuilder();

            int totalFrames = endFrame - startFrame;
            int intCurrentFrame = startFrame;
            // The 40% share is rounded to four decimals, not to whole frames, so the phase limits
            // may be fractional. For example, 20 frames give 8 and 12, while 17 frames give 6.8
            // and 10.2, so frame 6 is the last frame of the first phase.
            double numberOfFramesForZoomIn = Math.Round(40 * Convert.ToDouble(totalFrames) / 100,4);
            double numberOfFramesToStayClear =  totalFrames - numberOfFramesForZoomIn;
            double zoomInSpeed = 0.0;
            double zoomInFactor = 0.0;
            double moveX = 0.0;
            double moveY = 0.0;
            double actualXMove = 0.0;
            double actualYMove = 0.0;
            double clipScale = 0.0;
            double zoomOutSpeed = 0.0;
            double zoomOutFactor = 0.0;
            double alphaFactor = 0.0;
            double alphaChange = 0.0;


            // These are per-frame rates for each phase. With 20 frames, an exit grows by 0.1667
            // and 0.3333 and shrinks by 0.25 and 0.625, while an entrance grows by 0.25 and 0.5
            // and settles by 0.0833 and 0.25; alpha changes by 12.5 in both.
            if (isExit)
            {
                zoomInSpeed = Math.Round(4.0 /numberOfFramesToStayClear ,4);
                zoomInFactor = Math.Round(2.0 / numberOfFramesToStayClear, 4);
                zoomOutSpeed = Math.Round(2.0 / numberOfFramesForZoomIn, 4);
                zoomOutFactor = Math.Round(5.0 / numberOfFramesForZoomIn, 4);
                alphaChange = Math.Round(100.0 / numberOfFramesForZoomIn, 4);
            }
            else
            {
                zoomInSpeed = Math.Round(4.0 / numberOfFramesForZoomIn, 4);
                zoomInFactor = Math.Round(2.0 / numberOfFramesForZoomIn, 4);
                alphaChange = Math.Round(100.0 / numberOfFramesForZoomIn, 4);
                zoomOutSpeed = Math.Round(1.0 /numberOfFramesToStayClear, 4);
                zoomOutFactor = Math.Round(3.0 / numberOfFramesToStayClear, 4);
            }

            // moveX carries the sign of endX − startX, but both branches give moveY as the
            // absolute vertical distance divided by the later phase's frames, so moveY is never
            // negative. With the caller's 216 offset and 20 frames, moveY is 18.
            moveX = -Math.Round((startX - endX) / numberOfFramesToStayClear, 4);

            if (endY < startY)
                moveY = Math.Round((startY - endY) / numberOfFramesToStayClear, 4);
            else
                moveY =  -Math.Round((startY - endY) / numberOfFramesToStayClear, 4);

            int intZoomOutChangeCounter = 0;
            int intZoomInChangeCounter = 0;
            
            // As in the revolve, frame 0 opens the MovieClip and later frames clear the previous
            // placement first.
            for (int frame = 0; frame <= totalFrames; frame++)
            {
                if (frame == 0)
                {
                    animationMML.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                animationMML.Append("<frame>\r\n");

                // Adding Audio
                if (frame == 0 && File.Exists(soundPath))
                {
                    animationMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }

                if (frame != 0)
                {
                    animationMML.Append("<Remove />\r\n");
                }

                // alphaFactor feeds the second value of the scale attribute, not the alpha
                // attribute.
                if (isExit)
                {
                    // In this grow phase endX and endY are themselves moved by moveX and moveY on
                    // every frame, so the clip drifts past its end point. The final placement uses
                    // that drifted point. The scale is written with 1 added to each growing value.
                    if (frame <= numberOfFramesToStayClear)
                    {
                        clipScale += zoomInFactor;
                        alphaFactor += zoomInSpeed;

                        endX += moveX;
                        endY += moveY;

                        animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 100 + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(endX, extraTags.Provider) +
                            "," + Convert.ToString(endY, extraTags.Provider) + "\" scale=\"" + Convert.ToString(clipScale + 1, extraTags.Provider) + "," + Convert.ToString(alphaFactor + 1, extraTags.Provider) + "\" />");
                        intZoomInChangeCounter++;

                    }
                    else
                    {
                        // The shrink phase writes the values without the added 1 and clamps them
                        // at 0, while alpha falls by 12.5 per shrink frame. In the 20-frame
                        // example the growth ends at 2.1671 and 4.3329 after 13 frames.
                        clipScale -= zoomOutSpeed;
                        alphaFactor -= zoomOutFactor;
                        
                        if (clipScale <= 0)
                            clipScale = 0;

                        if (alphaFactor <= 0)
                            alphaFactor = 0;

                        animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(100 - (alphaChange * intZoomOutChangeCounter), extraTags.Provider) + "\" depth=\"" + layer +
                            "\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" scale=\"" + Convert.ToString(clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor, extraTags.Provider) + "\" />");

                        intZoomOutChangeCounter++;

                    }
                }
                else
                {
                    // The entrance grows in place at the start point during its first 40% of
                    // frames.
                    if (frame <= numberOfFramesForZoomIn)
                    {
                        if (frame == 0)
                        {
                            // Frame 0 is fully transparent at a scale of 0.01.
                            animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 0 + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) +
                            "\" scale=\"" + Convert.ToString(0.01, extraTags.Provider) + "," + Convert.ToString(0.01, extraTags.Provider) + "\" />");
                        }
                        else
                        {
                            // By frame 8 of the example the scale is 2.0 by 4.0 and alpha is 12.5
                            // × 8 = 100. The 0.01 fallback applies only when a value is exactly
                            // zero.
                            clipScale += zoomInFactor;
                            alphaFactor += zoomInSpeed;
                            animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaChange * frame, extraTags.Provider) + "\" depth=\"" + layer +
                            "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) +
                            "\" scale=\"" + Convert.ToString(clipScale == 0? 0.01: clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor == 0 ? 0.01 : alphaFactor, extraTags.Provider) + "\" />");
                        }
                    }
                    else
                    {
                        // Clamping at 1 keeps the settling clip from shrinking below its natural
                        // size.
                        clipScale -= zoomOutSpeed;
                        alphaFactor -= zoomOutFactor;

                        if (clipScale <= 1)
                            clipScale = 1;

                        if (alphaFactor <= 1)
                            alphaFactor = 1;

                        // Intermediate frames move from the start toward the end point by the
                        // settle counter, subtracting moveY because it is never negative. With the
                        // caller's values, counter 10 gives y = clipY + 36.
                        if (frame != totalFrames)
                        {
                            animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 100 + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (moveX * intZoomInChangeCounter), extraTags.Provider) +
                            "," + Convert.ToString(startY - (moveY * intZoomInChangeCounter), extraTags.Provider) + "\" scale=\"" + Convert.ToString(clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor, extraTags.Provider) + "\" />");
                        }
                        else
                        {
                            // The last frame snaps to the end point. In the 20-frame example the
                            // scale there is 1.0004 by 1.
                            animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 100 + "\" depth=\"" + layer + "\"" +
                            " pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + 
                            "\" scale=\"" + Convert.ToString(clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor, extraTags.Provider) + "\" />");
                        }

                        // The settle counter counts only frames of this phase, starting at 0 on
                        // the first settle frame.
                        intZoomInChangeCounter++;
                    }
                }

                // The last frame stops the clip and closes the frame and the MovieClip.
                if (frame == totalFrames)
                    animationMML.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    animationMML.Append("</frame>\r\n");
            }
            // Aniamtion aggregate object

            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + animationMML.ToString();
            else
                annimatedFrames.Add(startFrame, animationMML.ToString());

            // The start-frame block is filed, and the builder is cleared for the end-frame markup.
            animationMML.Remove(0, animationMML.Length);


            if (File.Exists(soundPath))
            {
                animationMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            }

            // At endFrame an exit is placed invisible at its drifted point with its shrunk scale.
            // An entrance is placed fully visible at the end point with its settled scale.
            if (isExit)
            {
                animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 0 + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" scale=\"" + Convert.ToString(clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor, extraTags.Provider) + "\" />");
            }
            else
            {
                animationMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"" + placePoint +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 100 + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" scale=\"" + Convert.ToString(clipScale, extraTags.Provider) + "," + Convert.ToString(alphaFactor, extraTags.Provider) + "\" />");
            }

            // Aniamtion aggregate object
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + animationMML.ToString();
            else
                annimatedFrames.Add(endFrame, animationMML.ToString());

            // The end-frame markup is appended under endFrame the same way as the start block.
            animationMML.Remove(0, animationMML.Length);

            // Dispose
            if (animationMML != null)
                animationMML = null;
        }
        #endregion

        /// <summary>
        /// Swaps the clip's font for its emphasis period. clipInfo must hold the clip's key;
        /// otherwise the ToString call on the missing entry throws. At startFrame the markup is
        /// rewritten through regexForEmphasis with the new face and an alpha of 100. At endFrame
        /// the original markup, with only the alpha rewritten, replaces it again. A new entry
        /// begins with a line break.
        /// </summary>
        private static void CreateMMLForCahngeFontEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            AfterEffectParameters tempAfterEffect = tempAnim.GetAfterEffectParamsValue;
            String temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "face='" + tempAfterEffect.changedFont + "'", "font");
            temp = regexForEmphasis(temp, "alpha='" + 100 + "'", "alpha");
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
            // The end-frame markup starts again from the clip's stored markup, so the font change
            // does not carry into it.
            temp = "";
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha");
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
        }

        /// <summary>
        /// Works like the font change, but rewrites the clip's font tag to a bold, italic style for
        /// the frames between startFrame and endFrame.
        /// </summary>
        private static void CreateMMLForChangeStyleEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            StringBuilder temp = new StringBuilder();
            temp.Append(regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "<font style=\"bold,italic\"", "fontTag"));
            string str = temp.ToString();
            // The builder is emptied before each rewrite so that its content is only the newest
            // rewritten markup.
            temp.Remove(0, temp.Length);
            temp.Append(regexForEmphasis(str, "alpha='" + 100 + "'", "alpha"));
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp.ToString();
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp.ToString());
            // The end frame is rebuilt from the unchanged stored markup, which restores the
            // original style.
            temp.Remove(0, temp.Length);
            temp.Append(regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "alpha='" + 100 + "'", "alpha"));
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp.ToString();
            else
                annimatedFrames.Add(endFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp.ToString());
            if (temp != null)
                temp = null;
        }

        /// <summary>
        /// Writes only a start-frame entry. The clip's markup gets a colour of '#' followed by the
        /// value from ExtraFunctions.GetHexaDecimal for AfterColor, and an alpha of 100. Nothing is
        /// written at endFrame, so the changed colour stays in place after this method.
        /// </summary>
        private static void CreateMMLForCahngeFontColorEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            AfterEffectParameters tempAfterEffect = tempAnim.GetAfterEffectParamsValue;
            string temp = "";
            temp = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color='#" + ExtraFunctions.GetHexaDecimal(tempAfterEffect.AfterColor) + "'", "color");
            temp = regexForEmphasis(temp, "alpha='" + 100 + "'", "alpha");
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp;
            else
                annimatedFrames.Add(startFrame, "\r\n" + "<Remove depth=\"" + layer + "\" />" + temp);
        }
    }
}
