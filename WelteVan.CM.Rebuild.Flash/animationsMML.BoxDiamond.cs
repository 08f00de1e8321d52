/*
 * Turns one animation's geometry and direction into per-frame markup strings, which are merged
 * into a Hashtable that maps frame numbers to markup. The CreateMMLFor... wrappers read position,
 * rotation, sound and direction or spoke count from AnimationProperties, normalise them, and pass
 * plain values to the mask builders. boxMask and diamondMask write one MovieClip with a frame for
 * every step from startFrame to endFrame inclusive. Each frame holds a fresh mask shape with the
 * clip placed under it. They then write a separate block for endFrame that stops the sound and
 * leaves the clip at its final alpha. Every shape takes its id from the shared static MaskId
 * counter, which goes up once per frame so ids stay distinct across all calls.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using AGAutomationCOM = WelteVan.CM;

namespace WelteVan.CM.Rebuild.Flash
{
    internal partial class animationsMML
    {
        #region Box Mask
        /// <summary>
        /// Builds a rectangular mask that grows from, or shrinks to, the centre of the clip's box.
        /// It moves the half-width and half-height by a fixed amount each frame. isExit decides
        /// whether a full-size rectangle is added next to the moving one. A type other than "in" or
        /// "out" (in any case) leaves the shape with only its fill colour.
        /// </summary>
        private static void boxMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height,
                                            string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder boxStr = new StringBuilder();
            // totFrames is the number of steps, and the loop below writes totFrames + 1 frames, so
            // a span of 10 gives frames 0 through 10.
            double totFrames = endFrame - startFrame;
            int curFrame = startFrame;
            // Centre of the box, which anchors the growing rectangle and the clip placement.
            double xPos = startX + width / 2;
            double yPos = startY + height / 2;
            // Per-frame step of the half-width and half-height, rounded to two decimals. Width 200
            // and height 100 over 10 frames give xEndpt 10 and yEndpt 5. Rounding can overshoot:
            // width 100 over 3 frames gives 16.67, so the final rectangle spans 100.02.
            double xEndpt = Math.Round((xPos - startX) / (totFrames == 0 ? 1 : totFrames), 2);
            double yEndpt = Math.Round((yPos - startY) / (totFrames == 0 ? 1 : totFrames), 2);

            for (int currentFrame = 0; currentFrame <= totFrames; currentFrame++)
            {
                // Incremented before anything is written, so this frame's Shape and Mask ids share
                // one new value that differs from every earlier frame of any effect.
                MaskId++;
                // Only the first pass clears depth layer and opens the MovieClip, and only the
                // last pass closes it, so all frames must be produced inside one call.
                if (currentFrame == 0)
                    boxStr.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                boxStr.Append("<frame>\r\n");
                // The sound starts streaming in the clip's first frame, and the matching stop goes
                // into the endFrame block after the loop.
                if (currentFrame == 0 && File.Exists(soundPath))
                    boxStr.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                // Later frames begin with a bare Remove ahead of the new mask shape, because each
                // frame writes a new shape with a new id.
                if (currentFrame != 0) boxStr.Append("<Remove />\r\n");
                // The Mask element below must repeat this id exactly to use the shape.
                boxStr.Append("<Shape id=\"maskingShapeId" + layer + "_" + MaskId + "\" flags=\"mask\">\r\n");
                boxStr.Append("<FillColor color=\"0xF00000\"/>\r\n");
                if (type.ToLower() == "out")
                {
                    // Exit "out": the full-size rectangle and the growing centred one are drawn in
                    // the same shape.
                    if (isExit)
                    {
                        boxStr.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY,
                            extraTags.Provider) + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(
                            height, extraTags.Provider) + "\"/>\r\n");
                        // Rectangle with half-size (xEndpt*k, yEndpt*k) around the centre. In the
                        // 200×100 example at the origin, frame 4 gives pos 60,30 and size 80,40,
                        // and frame 10 reaches 0,0 and 200,100.
                        boxStr.Append("<Rect pos=\"" + Convert.ToString(xPos - (xEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString(yPos -
                            (yEndpt * currentFrame), extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * xEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString
                            ((2 * yEndpt * currentFrame), extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entry "out": only the growing centred rectangle, which has zero size in
                        // frame 0.
                        boxStr.Append("<Rect pos=\"" + Convert.ToString(xPos - (xEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString(yPos -
                            (yEndpt * currentFrame), extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * xEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString
                            ((2 * yEndpt * currentFrame), extraTags.Provider) + "\"/>\r\n");
                    }
                }
                else if (type.ToLower() == "in")
                {
                    // Size of the shrinking rectangle. Once the shrink reaches the full size, each
                    // side is held at 0.1 instead of going to zero or below. In the 200×100
                    // example over 10 frames, frame 4 gives 120×60 and frame 10 gives 0.1×0.1.
                    double widthTemp = 0;
                    double heightTemp = 0;
                    if (width > 2 * xEndpt * currentFrame)
                        widthTemp = width - (2 * xEndpt * currentFrame);
                    else
                        widthTemp = 0.1;

                    if (height > 2 * yEndpt * currentFrame)
                        heightTemp = height - (2 * yEndpt * currentFrame);
                    else
                        heightTemp = 0.1;
                    // Exit "in": only the shrinking rectangle, whose corner moves inward one step
                    // per frame, to 40,20 at frame 4 of the example.
                    if (isExit)
                    {
                        boxStr.Append("<Rect pos=\"" + Convert.ToString(startX + (xEndpt * currentFrame),
                        extraTags.Provider) + "," + Convert.ToString(startY + (yEndpt * currentFrame), extraTags.Provider) + "\" size=\""
                        + Convert.ToString(widthTemp, extraTags.Provider) + "," + Convert.ToString(heightTemp, extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entry "in": the full-size rectangle followed by the shrinking one, in
                        // the same shape.
                        boxStr.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                            Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                            Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\"/>" +
                            "<Rect pos=\"" + Convert.ToString(startX + (xEndpt * currentFrame),
                        extraTags.Provider) + "," + Convert.ToString(startY + (yEndpt * currentFrame), extraTags.Provider) + "\" size=\""
                        + Convert.ToString(widthTemp, extraTags.Provider) + "," + Convert.ToString(heightTemp, extraTags.Provider) + "\"/>\r\n");
                    }

                }
                boxStr.Append("</Shape>\r\n");
                // Makes the shape above the mask for the clip placed inside this element.
                boxStr.Append("<Mask id=\"maskingShapeId" + layer + "_" + MaskId + "\">\r\n");
                    // The clip is always placed centred on the box at the slide rotation. Only the
                    // first frame differs, with alpha 0 for entries and 100 for exits. Every later
                    // frame uses alpha 100.
                    if (currentFrame == 0)
                        if (isExit)
                            boxStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
                            "\" placepoint=\"center\" alpha=\"100"+
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) +
                            "\" />\r\n");
                        else
                            boxStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
                           "\" placepoint=\"center\" alpha=\"0" +
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) +
                            "\" />\r\n");
              
                    else
                        boxStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
                          "\" placepoint=\"center\" alpha=\"100"+
                            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) +
                            "\" />\r\n");
                boxStr.Append("</Mask>");

                // The last frame stops playback and closes the MovieClip. totFrames holds a whole
                // number, so this equality is met on the final pass.
                if (currentFrame == totFrames)
                    boxStr.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    boxStr.Append("</frame>\r\n");
            }
            // Merges into the shared table. If startFrame already has an entry, this markup is
            // appended after a CRLF; otherwise a new key is added. Several effects on the same
            // frame therefore build up in call order.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + boxStr.ToString();
            else
                annimatedFrames.Add(startFrame, boxStr.ToString());
            // The same builder is cleared and reused for the endFrame block.
            boxStr.Remove(0, boxStr.Length);
            // Stops the sound that was streamed in the first frame.
            if (File.Exists(soundPath))
                boxStr.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // After the animation, the masked clip at depth layer is replaced by a plain
            // placement. Exits get alpha 0 so the shape stays hidden, and entries get alpha 100 so
            // it stays shown.
            if (isExit)
                boxStr.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX +
                    (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\"" +
                         " placepoint=\"center\" alpha=\"0" +
           "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
            else
                boxStr.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX +
                    (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\"" +
                        " placepoint=\"center\" alpha=\"100" +
            "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");

            // Same merge as for startFrame. If endFrame equals startFrame, both blocks go under
            // one key, with the end block after the clip.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + boxStr.ToString();
            else
                annimatedFrames.Add(endFrame, boxStr.ToString());
            boxStr.Remove(0, boxStr.Length);
            boxStr = null;
        }
        #endregion

        #region Diamond Mask
        /// <summary>
        /// Gathers the inputs for diamondMask from the animation's properties and turns the
        /// direction into "in" or "out".
        /// </summary>
        private static void CreateMMLForDiamondEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect effect = tempAnim.afterEffectObject;
            string soundPath = "";
            // Length is read on soundEffectName, so it must be non-null; an empty name leaves
            // soundPath empty.
            if (effect.soundEffectName.Length > 0)
                soundPath = effect.soundEffectName.ToString();

            PositionObjects tempPosition = tempAnim.positionForModifiedClip;
            double x = tempPosition.left;
            double y = tempPosition.top;
            double width = tempPosition.width;
            double height = tempPosition.height;
            double angle = tempAnim.rotation;
            string type = "";
            // A non-empty animation2000 string takes priority over the after-effect direction
            // parameter.
            if (animation2000.Length > 0)
                type = animation2000;
            else
            {
                AfterEffectParameters tempParams = tempAnim.GetAfterEffectParamsValue;
                type = tempParams.direction;
            }
            // Maps direction names to the lower-case words diamondMask tests, with "ppEffectCut"
            // counted as "in" and "Custom" as "out". Unlisted values pass through unchanged, so
            // only values already equal to "in" or "out" (in any case) produce a rectangle.
            switch (type)
            {
                case "msoAnimDirectionIn":
                    type = "in";
                    break;
                case "msoAnimDirectionOut":
                    type = "out";
                    break;
                case "ppEffectCut":
                    type = "in";
                    break;
                case "Custom":
                    type = "out";
                    break;
            }

            // isExit comes from the animation itself, not from the direction.
            diamondMask(layer, startFrame, endFrame, x, y, width, height, type, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }


        /// <summary>
        /// Builds the diamond from squares whose side equals the box's diagonal, then rotates the
        /// whole mask 45 degrees around the box centre. Using the diagonal makes the rotated square
        /// cover the box corners when fully open.
        /// </summary>
        private static void diamondMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height,
                                           string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder diamondStr = new StringBuilder();
            double totFrames = endFrame - startFrame;
            int curFrame = startFrame;
            double xPos = startX + width / 2;
            double yPos = startY + height / 2;

            // Diagonal of the box; 300×400 gives 500.
            double xyPos = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2));
            // Per-frame step of the half-side, rounded to two decimals; 500 over 10 frames gives
            // 25.
            double xWidEndpt = Math.Round(xyPos / 2 / (totFrames == 0 ? 1 : totFrames), 2);


            // Same loop as boxMask: totFrames + 1 frames, a new MaskId per frame, the MovieClip
            // opened on the first pass and closed on the last.
            for (int currentFrame = 0; currentFrame <= totFrames; currentFrame++)
            {
                MaskId++;
                if (currentFrame == 0)
                    diamondStr.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                diamondStr.Append("<frame>\r\n");
                if (currentFrame == 0 && File.Exists(soundPath))
                    diamondStr.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                if (currentFrame != 0) diamondStr.Append("<Remove />\r\n");

                // This id has an underscore after "maskingShapeId", and the Mask element below
                // uses the same form.
                diamondStr.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\">\r\n");
                diamondStr.Append("<FillColor color=\"0xF00000\"/>\r\n");

                if (type.ToLower() == "out")
                {
                    if (isExit)
                    {

                        // Exit "out": a full diagonal-sized square at the origin of the shape's
                        // own coordinates, plus a square growing from its centre.
                        diamondStr.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(xyPos, extraTags.Provider) + "," + Convert.ToString(xyPos, extraTags.Provider) + "\"/>\r\n");
                        // Growing square with side 2*step*k, centred at diag/2; the zero side in
                        // frame 0 becomes 0.1. With diag 500 and step 25, frame 4 gives pos
                        // 150,150 and side 200.
                        diamondStr.Append("<Rect pos=\"" + Convert.ToString(xyPos / 2 - (xWidEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString(xyPos / 2 -
                            (xWidEndpt * currentFrame), extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * xWidEndpt * currentFrame == 0 ? 0.1 : 2 * xWidEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString
                            ((2 * xWidEndpt * currentFrame == 0 ? 0.1 : 2 * xWidEndpt * currentFrame), extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entry "out": only the growing square, centred on xPos,yPos.
                        diamondStr.Append("<Rect pos=\"" + Convert.ToString(xPos - (xWidEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString(yPos -
                            (xWidEndpt * currentFrame), extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * xWidEndpt * currentFrame == 0 ? 0.1 : 2 * xWidEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString
                            ((2 * xWidEndpt * currentFrame == 0 ? 0.1 : 2 * xWidEndpt * currentFrame), extraTags.Provider) + "\"/>\r\n");
                    }
                }
                else if (type.ToLower() == "in")
                {
                    // Side of the shrinking square, held at 0.1 once the shrink reaches the
                    // diagonal; diag 500 at frame 4 gives 300.
                    double widthTemp = 0;
                    if (xyPos > 2 * xWidEndpt * currentFrame)
                        widthTemp = xyPos - (2 * xWidEndpt * currentFrame);
                    else
                        widthTemp = 0.1;

                    // Exit "in": only the shrinking square, its corner offset from startX,startY
                    // by one step per frame.
                    if (isExit)
                    {
                        diamondStr.Append("<Rect pos=\"" + Convert.ToString(startX + (xWidEndpt * currentFrame), extraTags.Provider) + "," + Convert.ToString
                             (startY + (xWidEndpt * currentFrame), extraTags.Provider) + "\" size=\"" + Convert.ToString((widthTemp < 0.1 ? 0.1 : widthTemp), extraTags.Provider)
                            + "," + Convert.ToString((widthTemp < 0.1 ? 0.1 : widthTemp), extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entry "in": the full square at the origin plus a shrinking square whose
                        // corner moves inward, to 100,100 at frame 4 of the example.
                        diamondStr.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(xyPos, extraTags.Provider)
                          + "," + Convert.ToString(xyPos, extraTags.Provider) + "\"/>\r\n");
                        diamondStr.Append("<Rect pos=\"" + Convert.ToString(xWidEndpt * currentFrame, extraTags.Provider) + "," + Convert.ToString
                             (xWidEndpt * currentFrame, extraTags.Provider) + "\" size=\"" + Convert.ToString((widthTemp < 0.1 ? 0.1 : widthTemp), extraTags.Provider)
                            + "," + Convert.ToString((widthTemp < 0.1 ? 0.1 : widthTemp), extraTags.Provider) + "\"/>\r\n");
                    }
                }
                diamondStr.Append("</Shape>\r\n");
                // The mask element, not the shape coordinates, makes the diamond: it is centred on
                // xPos,yPos and rotated 45 degrees.
                diamondStr.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" placepoint=\"center\" pos=\"" + Convert.ToString(xPos, extraTags.Provider)
                    + "," + Convert.ToString(yPos, extraTags.Provider) + "\" angle=\"45\" >\r\n");
                // Clip placement follows the box rule. The first frame uses alpha 0 for entries
                // and 100 for exits, later frames use alpha 100, and the clip is always centred
                // with the slide rotation.
                if (currentFrame == 0)
                    if (isExit)
                        diamondStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," +
                      Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" alpha=\"100" +
                          "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");
                    else
                        diamondStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," +
                                    Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" alpha=\"0" +
                                        "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");
                else
                    diamondStr.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" " + "pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," +
                        Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" " +
                       "angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100" + "\"  />\r\n");
                diamondStr.Append("</Mask>\r\n");


                if (currentFrame == totFrames)
                    diamondStr.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    diamondStr.Append("</frame>\r\n");
            }
            // Same merge into annimatedFrames as boxMask: append after a CRLF if the key exists,
            // otherwise add it.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + diamondStr.ToString();
            else
                annimatedFrames.Add(startFrame, diamondStr.ToString());
            diamondStr.Remove(0, diamondStr.Length);
            // The endFrame block stops the sound and leaves the clip at alpha 0 for exits or 100
            // for entries.
            if (File.Exists(soundPath))
                diamondStr.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            if (isExit)
                diamondStr.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX +
                    width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\"" +
                    " angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0" +
            "\" />");
            else
                diamondStr.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX +
                    width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\"" +
                      " angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100" +
            "\" />");
            // Merged under endFrame the same way; if endFrame equals startFrame, it follows the
            // clip markup under that key.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + diamondStr.ToString();
            else
                annimatedFrames.Add(endFrame, diamondStr.ToString());
            diamondStr.Remove(0, diamondStr.Length);
            diamondStr = null;
        }
        #endregion

        #region Wheel Mask
        /// <summary>
        /// Gathers the inputs for wheelMask and turns the spoke count into a per-frame rotation.
        /// </summary>
        private static void CreateMMLForWheelEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect effect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (effect.soundEffectName.Length > 0)
                soundPath = effect.soundEffectName.ToString();

            PositionObjects tempPosition = tempAnim.positionForModifiedClip;

            double x = tempPosition.left;
            double y = tempPosition.top;
            double width = tempPosition.width;
            double height = tempPosition.height;
            double angle = tempAnim.rotation;
            // A zero span is treated as 1 in the divisions below, so degreeWheel never divides by
            // zero.
            int totFrames = endFrame - startFrame;
            string type = "";
            double degreeWheel = 0;
            AfterEffectParameters tempParams = tempAnim.GetAfterEffectParamsValue;
            // amount is the spoke count. Convert.ToInt32 below rounds it to the nearest integer,
            // with halves going to the even neighbour.
            double Params = tempParams.amount;
            // Each supported count (1, 2, 3, 4 or 8) sets a word and spreads the sector angle, 360
            // divided by the count, over the frames. For example, 4 spokes over 30 frames gives
            // 90/30 = 3 degrees per frame. Any other count leaves type empty and degreeWheel at 0.
            switch (Convert.ToInt32(Params))
            {
                case 1:
                    type = "one";
                    degreeWheel = 360d / (totFrames == 0 ? 1 : totFrames);
                    break;

                case 2:
                    type = "two";
                    degreeWheel = 180d / (totFrames == 0 ? 1 : totFrames);

                    break;
                case 3:
                    type = "three";
                    degreeWheel = 120d / (totFrames == 0 ? 1 : totFrames);
                    break;
                case 4:
                    type = "four";
                    degreeWheel = 90d / (totFrames == 0 ? 1 : totFrames);
                    break;
                case 8:
                    type = "eight";
                    degreeWheel = 45d / (totFrames == 0 ? 1 : totFrames);
                    break;
            }

            // Passes the spoke word and per-frame degree, plus the same position, rotation, exit
            // flag, sound path and shared frame table the other masks use.
            wheelMask(layer, startFrame, endFrame, x, y, width, height, type, degreeWheel, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }
        #endregion


    }
}
