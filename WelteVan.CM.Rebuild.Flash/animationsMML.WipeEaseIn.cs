/*
 * Generates frame markup for four slide animation effects and merges it into a shared Hashtable
 * that maps a frame number to that frame's markup string. Each Create... method reads position,
 * size, rotation, sound and direction from an AnimationProperties object, turns the direction name
 * into a short code, and passes plain numbers to a worker (wipeMask, easeIn, peekIn) that writes
 * the tags. The emphasis worker writes one Place per frame. The other workers build a nested
 * MovieClip whose inner frames animate a mask, store it at startFrame, and then write the clip's
 * closing state at endFrame. When a frame already has markup, the new text is appended rather than
 * replacing it, so several effects can share a frame. Every method shares the class-level clipName
 * prefix, and the mask workers also share the MaskId counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace WelteVan.CM.Rebuild.Flash
{
    internal partial class animationsMML
    {
        #region Emphasis Effect
        /// <summary>
        /// Description:- Main function for Emphasis Effect(Grow/shrink)
        /// </summary>
        static void emphasisMML(int layer, int startFrame, int endFrame, double centerX, double centerY, double angle, string placePoint, double startScale, double endScale, ref System.Collections.Hashtable annimatedFrames, ExtraTags extraTags)
        {
            StringBuilder objEmphasis = new StringBuilder();
            // Writes one frame of markup for every frame from startFrame to endFrame inclusive.
            // The horizontal scale grows from startScale toward endScale over the first half,
            // shrinks back over the second half, and returns to 1 on the last frame. The vertical
            // scale is always 1, and the clip is always centered on centerX, centerY.
            int frames = endFrame - startFrame;
            int startingFrame = startFrame;
            double increament = 0;
            int incr = 1;
            // frames / 2 is integer division, so the whole change is spread over the first half.
            // Example: startScale 1, endScale 1.5 and frames 10 give 0.5 / 5 = 0.1, so frames 0 to
            // 5 use scales 1.0, 1.1 … 1.5. An odd count such as 7 divides by 3.
            increament = System.Math.Round(((endScale - startScale) / ((frames / 2 == 0) ? 1 : frames / 2)), 4);
            for (int i = 0; i <= frames; i++)
            {
                // The comparison uses the exact half (3.5 for 7 frames), so the grow phase covers
                // frames 0 through floor(frames/2) and ends exactly at endScale.
                if (i <= ((double)frames / 2))
                {
                    // During the grow phase a second depth, named depth_ plus the layer, is also
                    // removed before the clip is placed.
                    objEmphasis.Append("<Remove depth=\"" + layer + "\"/><Remove depth=\"depth_" + layer + "\"/><Place instance=\"Inst_" + layer + "\" id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"center\" alpha=\"100\" pos=\"" + System.Convert.ToString(centerX, extraTags.Provider) + "," + System.Convert.ToString(centerY, extraTags.Provider) + "\" scale=\"" + System.Convert.ToString(startScale + increament * i, extraTags.Provider) + "," + 1 + "\" depth=\"" + layer + "\" />");
                }
                else if (i == frames)
                {
                    // The final frame always uses scale 1,1, whatever startScale and endScale
                    // were.
                    objEmphasis.Append("<Remove depth=\"" + layer + "\"/><Place instance=\"Inst_" + layer + "\" id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"center\" alpha=\"100\" pos=\"" + System.Convert.ToString(centerX, extraTags.Provider) + "," + System.Convert.ToString(centerY, extraTags.Provider) + "\" scale=\"" + 1 + "," + 1 + "\" depth=\"" + layer + "\" />");
                }
                else
                {
                    // The shrink phase counts incr from 1. With the example above, frames 6 to 9
                    // use 1.4, 1.3, 1.2 and 1.1 before the last frame resets.
                    objEmphasis.Append("<Remove depth=\"" + layer + "\"/><Place instance=\"Inst_" + layer + "\" id=\"" + clipName + "Clip_" + layer + "\" Placepoint=\"center\" alpha=\"100\" pos=\"" + System.Convert.ToString(centerX, extraTags.Provider) + "," + System.Convert.ToString(centerY, extraTags.Provider) + "\" scale=\"" + System.Convert.ToString(endScale - increament * incr, extraTags.Provider) + "," + 1 + "\" depth=\"" + layer + "\" />");
                    incr++;
                }
                // Each frame's markup goes under its own key. An existing entry gets a newline
                // plus the new text, so markup from other effects on that frame is kept.
                if (annimatedFrames[startingFrame] != null)
                    annimatedFrames[startingFrame] += "\r\n" + objEmphasis.ToString();
                else
                    annimatedFrames.Add(startingFrame, objEmphasis.ToString());
                startingFrame++;
                // Cleared so that the next iteration starts with only that frame's tags.
                objEmphasis.Remove(0, objEmphasis.Length);
            }
        }
        #endregion

        #region Wipe Effect
        /// <summary>
        /// Description:- This function is used to create the MML for the Wipe after-effect
        /// </summary>
        /// <param name="tempAnim">Animation properties of the object.</param>
        /// <param name="layer">Object id.</param>
        /// <param name="startFrame">Start frame number.</param>
        /// <param name="endFrame">End frame number.</param>
        static void CreateMMLForWipeEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            #region Create Variables
            // Collects the clip's box, rotation and optional sound path, works out the wipe
            // direction, and hands everything to wipeMask.
            AfterEffect tempAffectEfect = tempAnim.afterEffectObject;
            string audioPath = "";
            // An empty sound name leaves audioPath empty. wipeMask writes audio tags only when
            // File.Exists returns true for the path.
            if (tempAffectEfect.soundEffectName.Length > 0)
                audioPath = tempAffectEfect.soundEffectName.ToString();
            PositionObjects tempPosition = tempAnim.positionForModifiedClip;
            double startX = tempPosition.left;
            double startY = tempPosition.top;
            double width = tempPosition.width;
            double height = tempPosition.height;
            double angle = tempAnim.rotation;
            string type = "";
            #endregion

            #region Storing Deeection
            // A non-empty animation2000 name takes priority over the direction stored in the
            // after-effect parameters.
            if (animation2000.Length > 0)
                type = animation2000;
            else
            {
                AfterEffectParameters afterEffect = tempAnim.GetAfterEffectParamsValue;
                type = afterEffect.direction;
            }
            // Both naming styles map to left, right or top. Every other value, including
            // msoAnimDirectionDown and an empty string, becomes bottom.
            switch (type)
            {
                case "msoAnimDirectionLeft": { type = "left"; break; }
                case "ppEffectWipeLeft": { type = "left"; break; }
                case "msoAnimDirectionRight": { type = "right"; break; }
                case "ppEffectWipeRight": { type = "right"; break; }
                case "msoAnimDirectionUp": { type = "top"; break; }
                case "ppEffectWipeUp": { type = "top"; break; }
                default: { type = "bottom"; break; }
            }
            #endregion
            wipeMask(layer, startFrame, endFrame, startX, startY, width, height, type, angle, tempAnim.isExit, ref annimatedFrames, audioPath, extraTags);
        }

        /// <summary>
        /// Description:- This function is used to crate the MML for wipe effect.
        /// </summary>
        /// <param name="layer">Id of object to which this effect will implement</param>
        /// <param name="startFrame">Starting/start frame for applying this effect</param>
        /// <param name="endFrame">Ending/end frame for applying this effect</param>
        /// <param name="startX">X postion of obkect</param>
        /// <param name="startY">Y position of object</param>
        /// <param name="width">Width of the object</param>
        /// <param name="height">Height of the object</param>
        /// <param name="type">Type of the wipe effect</param>
        /// <param name="angle">Rotaion od the the object if any</param>
        /// <param name="isExit">Is this a exit animation?</param>

        static void wipeMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            #region Crate Variable
            StringBuilder objWipe = new StringBuilder();
            // Builds one nested MovieClip, stored at startFrame, whose inner frames each redraw a
            // rectangular mask over the clip. It then writes the clip's settled state at endFrame.
            int frames = endFrame - startFrame;
            double increament;
            int i;
            switch (type)
            {
                case "left":
                    // The step is how far the mask grows each frame along the wipe axis, rounded
                    // up. The extra 10 pixels make the last frame overshoot the box: width 200
                    // over 20 frames gives ceil(210/20) = 11, so frame 20 is 220 wide. A zero
                    // frame span is treated as one so the division always has a non-zero divisor.
                    increament = Math.Ceiling((width + 10) / ((frames == 0) ? 1 : frames));
                    break;
                case "right":
                    increament = Math.Ceiling((width + 10) / ((frames == 0) ? 1 : frames));
                    break;
                default:
                    // Top and bottom wipes step through the height instead of the width.
                    increament = Math.Ceiling((height + 10) / ((frames == 0) ? 1 : frames));
                    break;
            }
            #endregion
            // i runs from 0 through frames, so the inner clip has frames + 1 frames.
            for (i = 0; i <= frames; i++)
            {
                objWipe.Append("\r\n");
                // Incremented on every inner frame, so each mask shape id (counter plus layer)
                // differs from all earlier ones.
                MaskId++;
                if (i == 0)
                {
                    // Only the first inner frame opens the MovieClip, which replaces whatever was
                    // at this depth.
                    objWipe.Append("<Remove depth=\"" + layer + "\" /><MovieClip depth=\"" + layer + "\" >\r\n");
                }
                objWipe.Append("<frame>\r\n");
                // The sound starts streaming on the first inner frame only.
                if (i == 0 && File.Exists(soundPath))
                    objWipe.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (i != 0)
                    objWipe.Append("<Remove />");
                objWipe.Append("<Shape id=\"maskingShapeId_" + MaskId + "_" + layer + "\" flags=\"mask\" >\r\n");
                objWipe.Append("<FillColor color=\"0xF00000\"/>\r\n");

                switch (type)
                {
                    // Left entrance: the mask starts at startX and widens by the step each frame,
                    // with a zero width written as 0.1. Left exit: the mask's left edge moves
                    // right by step*(i+1) while its width shrinks by the same amount, so the
                    // visible part shrinks from the left.
                    case "left":
                        if (isExit)
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX + (increament * (i + 1)), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width - (increament * (i + 1)), extraTags.Provider) + "," + System.Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        else
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(((increament * i) == 0) ? 0.1 : (increament * i), extraTags.Provider) + "," + System.Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        break;
                    // Right entrance keeps the mask's right edge at startX + width and grows it
                    // leftward. Right exit keeps the left edge and shrinks the width.
                    case "right":
                        if (isExit)
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width - (increament * i 
                                ), extraTags.Provider) + "," + System.Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        else
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX + width - (increament * i), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(((increament * i) == 0) ? 0.1 : (increament * i), extraTags.Provider) + "," + System.Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        break;
                    // Top entrance grows the mask downward from startY. Top exit moves the top
                    // edge down by the step while shrinking the height by the same amount.
                    case "top":
                        if (isExit)
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY + (increament * i), extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width, extraTags.Provider) + "," + System.Convert.ToString(height - (increament * i), extraTags.Provider) + "\"/>\r\n");
                        else
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width, extraTags.Provider) + "," + System.Convert.ToString(((increament * i) == 0) ? 0.1 : (increament * i), extraTags.Provider) + "\"/>\r\n");
                        break;
                    // Bottom entrance keeps the mask's bottom edge at startY + height and grows it
                    // upward. Bottom exit keeps startY and shrinks the height. These rectangles
                    // are 6 pixels wider than the clip.
                    default:
                        if (isExit)
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width + 6, extraTags.Provider) + "," + System.Convert.ToString(height - (increament * i), extraTags.Provider) + "\"/>\r\n");
                        else
                            objWipe.Append("<Rect pos=\"" + System.Convert.ToString(startX, extraTags.Provider) + "," + System.Convert.ToString(startY + height - (increament * i), extraTags.Provider) + "\" size=\"" + System.Convert.ToString(width + 6, extraTags.Provider) + "," + System.Convert.ToString(((increament * i) == 0) ? 0.1 : (increament * i), extraTags.Provider) + "\"/>\r\n");
                        break;
                }
                objWipe.Append("</Shape>\r\n");
                // The Mask id names the shape defined just above, so only the part of the clip
                // inside the rectangle shows.
                objWipe.Append("<Mask id=\"maskingShapeId_" + MaskId + "_" + layer + "\">\r\n");

                // The clip is placed by its center, at startX + width/2, startY + height/2.
                objWipe.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + System.Convert.ToString(startX + width / 2, extraTags.Provider) + "," + System.Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" />\r\n");

                objWipe.Append("</Mask>\r\n");
                // The last inner frame stops the inner timeline, so the wipe plays once, and then
                // closes the MovieClip.
                if (i == frames)
                    objWipe.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    objWipe.Append("</frame>\r\n");
            }
            // The whole MovieClip string is stored under startFrame, joined by a newline to any
            // markup already there.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] += "\r\n" + objWipe.ToString();
            else
                annimatedFrames.Add(startFrame, objWipe.ToString());
            objWipe.Remove(0, objWipe.Length);
            // At endFrame the sound is stopped and the clip is placed directly at its depth with
            // its rotation: alpha 0 for an exit, full opacity for an entrance.
            if (File.Exists(soundPath))
                objWipe.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            if (isExit)
                objWipe.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + System.Convert.ToString(startX + width / 2, extraTags.Provider) + "," + System.Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 0 + "\" />\r\n");
            else
                objWipe.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + System.Convert.ToString(startX + width / 2, extraTags.Provider) + "," + System.Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"" + 100 + "\" />\r\n");
            // Unlike the startFrame merge, this append adds no leading newline.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] += objWipe.ToString();
            else
                annimatedFrames.Add(endFrame, objWipe.ToString());
            objWipe.Remove(0, objWipe.Length);
            if (objWipe != null) objWipe = null;
        }
        #endregion

        #region Ease In Effect

        /// <summary>
        /// Description:- Main Funtion Of EaseIn Effect
        /// </summary>
        static void CreateMMLForEaseInEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            #region Create Variables
            // Gathers the same box, rotation and sound data as the wipe, but no direction, and
            // passes the raw values to easeIn.
            AfterEffect tempAffectEfect = tempAnim.afterEffectObject;
            string audioPath = "";
            if (tempAffectEfect.soundEffectName.Length > 0)
                audioPath = tempAffectEfect.soundEffectName.ToString();
            PositionObjects tempPosition = tempAnim.positionForModifiedClip;
            double startX = tempPosition.left;
            double startY = tempPosition.top;
            double width = tempPosition.width;
            double height = tempPosition.height;
            double angle = tempAnim.rotation;
            #endregion
            easeIn(layer, startFrame, endFrame, startX, startY, width, height, angle, tempAnim.isExit, ref annimatedFrames, audioPath, extraTags);
        }

        static void easeIn(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder objEase = new StringBuilder();
            // The frame count is held as a double, and zero becomes one, so the divisions below
            // always have a non-zero divisor.
            double frames = endFrame - startFrame;
            frames = ((frames == 0) ? 1 : frames);
            // MaskId is incremented once per call: every inner frame reuses the same mask shape
            // and only moves it.
            MaskId++;
            int frameId = startFrame;
            double decreament = 0;
            double increament = 0;
            // Starting x positions: the clip begins half a width to the left of startX, and the
            // mask half a width to the right.
            double originStartX = startX - width / 2;
            double OriginEndX = startX + width / 2;
            // Distance moved per frame, rounded to 4 places. Example: width 200 over 10 frames
            // gives 10. Over the run, the clip moves from startX - 100 to startX while the mask
            // moves from startX + 100 to startX.
            increament = System.Math.Round(((double)width / (2 * frames)), 4);

            if (isExit)
                decreament = System.Math.Round((100 / ((frames == 0) ? 1 : frames)), 4);
            else
            {
                // Entrance only: the mask shape is defined once, sized width by height + 10. It is
                // stored one frame before startFrame so that it exists before the inner frames
                // refer to it by id.
                objEase.Append("<Shape id=\"maskingShapeId" + layer + "_" + MaskId + "\" pos=\"" + System.Convert.ToString(OriginEndX, extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" flags=\"mask\">");
                objEase.Append("<FillColor color=\"0xF00000\"/>");
                objEase.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + System.Convert.ToString(width, extraTags.Provider) + "," + System.Convert.ToString(height + 10, extraTags.Provider) + "\"/>");
                objEase.Append("</Shape>");
                if (annimatedFrames[startFrame - 1] != null)
                    annimatedFrames[startFrame - 1] += "\r\n" + objEase.ToString();
                else
                    annimatedFrames.Add(startFrame - 1, objEase.ToString());
            }
            // Clears the shape text so that it is not repeated inside the MovieClip.
            objEase.Remove(0, objEase.Length);


            for (int i = 0; i <= frames; i++)
            {
                if (i == 0)
                {
                    objEase.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                objEase.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                    objEase.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (i != 0)
                    objEase.Append("<Remove />\r\n");

                // An exit uses no mask: each frame the clip slides left by the step and fades.
                if (isExit)
                    objEase.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + System.Convert.ToString(startX - (increament * i), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" alpha=\"" + System.Convert.ToString(100 - (decreament * i), extraTags.Provider) + "\" depth=\"" + layer + "\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" />");
                else
                {
                    // On entrance, the mask slides left while the clip slides right, so the clip
                    // appears through a moving window.
                    objEase.Append("<Mask id=\"maskingShapeId" + layer + "_" + MaskId + "\" pos=\"" + System.Convert.ToString(OriginEndX - (increament * i), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\">\r\n");
                    objEase.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + System.Convert.ToString(originStartX + (increament * i), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" alpha=\"100\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");
                    objEase.Append("</Mask>\r\n");
                }
                // As in wipeMask, the last inner frame stops the inner timeline and closes the
                // MovieClip.
                if (i == frames)
                    objEase.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    objEase.Append("</frame>\r\n");
            }
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] += "\r\n" + objEase.ToString();
            else
                annimatedFrames.Add(startFrame, objEase.ToString());
            objEase.Remove(0, objEase.Length);
            // End state at endFrame, with the sound stopped. An exit leaves the clip at startX -
            // step*frames with alpha 0. An entrance places it at originStartX + step*frames, which
            // equals startX up to rounding, at full opacity.
            if (File.Exists(soundPath))
                objEase.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            if (isExit)
                objEase.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + System.Convert.ToString(startX - (increament * frames), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" alpha=\"" + 0 + "\" depth=\"" + layer + "\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" />");
            else
                objEase.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + System.Convert.ToString(originStartX + (increament * frames), extraTags.Provider) + "," + System.Convert.ToString(startY, extraTags.Provider) + "\" alpha=\"" + 100 + "\" depth=\"" + layer + "\" angle=\"" + System.Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] += objEase.ToString();
            else
                annimatedFrames.Add(endFrame, objEase.ToString());

            objEase.Remove(0, objEase.Length);
            if (objEase != null) objEase = null;
        }

        #endregion

        #region Peak In Effect

        /// <summary>
        /// Create MML for Peek IN effect
        /// </summary>
        static void CreateMMLForPeekInEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            #region Create Variables
            // Turns the box into a center point, works out a direction, and derives the starting
            // point and per-frame step that peekIn receives.
            AfterEffect tempAffectEfect = tempAnim.afterEffectObject;
            string audioPath = "";
            if (tempAffectEfect.soundEffectName.Length > 0)
                audioPath = tempAffectEfect.soundEffectName.ToString();
            PositionObjects tempPosition = tempAnim.positionForModifiedClip;
            double width = tempPosition.width;
            double height = tempPosition.height;
            double centerX = tempPosition.left + width / 2;
            double centerY = tempPosition.top + height / 2;
            double angle = tempAnim.rotation;
            double incrRel = 0;
            double moveRelative = 0;
            double tempY = 0;
            string direction = "";
            #endregion
            #region Storing Deeection
            // Legacy names are translated to the msoAnimDirection names. An unlisted legacy name
            // leaves direction empty.
            if (animation2000.Length > 0)
            {
                switch (animation2000)
                {
                    case "ppEffectPeekFromLeft": { direction = "msoAnimDirectionLeft"; break; }
                    case "ppEffectPeekFromRight": { direction = "msoAnimDirectionRight"; break; }
                    case "ppEffectPeekFromDown": { direction = "msoAnimDirectionDown"; break; }
                    case "ppEffectPeekFromUp": { direction = "msoAnimDirectionUp"; break; }
                }
            }
            else
            {
                AfterEffectParameters afterEffect = tempAnim.GetAfterEffectParamsValue;
                direction = afterEffect.direction;
            }
            // Each case sets an axis flag (h or v), a per-frame step equal to the full width or
            // height divided by the frame span, and a starting point one full width or height away
            // from the center. Example: Left with width 120 over 12 frames gives step 10 and a
            // start x of centerX - 120. Right and Down use a negative step. An unmatched direction
            // leaves the step and both start coordinates at 0.
            switch (direction)
            {
                case "msoAnimDirectionLeft":
                    {
                        direction = "h";
                        incrRel = System.Math.Round(width / ((endFrame - startFrame == 0) ? 1 : (endFrame - startFrame)), 4);
                        moveRelative = centerX - width;
                        tempY = centerY;
                        break;
                    }
                case "msoAnimDirectionRight":
                    {
                        direction = "h";
                        incrRel = -(System.Math.Round(width / ((endFrame - startFrame == 0) ? 1 : (endFrame - startFrame)), 4));
                        moveRelative = centerX + width;
                        tempY = centerY;
                        break;
                    }
                case "msoAnimDirectionDown":
                    {
                        direction = "v";
                        incrRel = -(System.Math.Round(height / ((endFrame - startFrame == 0) ? 1 : (endFrame - startFrame)), 4));
                        moveRelative = centerX;
                        tempY = centerY + height;
                        break;
                    }
                case "msoAnimDirectionUp":
                    {
                        direction = "v";
                        incrRel = System.Math.Round(height / ((endFrame - startFrame == 0) ? 1 : (endFrame - startFrame)), 4);
                        moveRelative = centerX;
                        tempY = centerY - height;
                        break;
                    }
            }
            #endregion
            // An exit reverses the sign of the step but keeps the same starting values.
            if (tempAnim.isExit)
                incrRel = -incrRel;
            // peekIn receives both the offset starting point and the real center, with the axis
            // flag passed in direction.
            peekIn(layer, startFrame, endFrame, moveRelative, tempY, centerX, centerY, width, height, incrRel, direction, tempAnim.isExit, ref annimatedFrames, audioPath, extraTags);
        }
        #endregion
    }
}
