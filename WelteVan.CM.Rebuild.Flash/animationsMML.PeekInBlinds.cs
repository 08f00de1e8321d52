/*
 * Builds frame-keyed animation markup for peek-in, blinds and box entrance or exit effects and
 * merges it into a shared table that maps frame numbers to markup strings. The two CreateMMLFor
 * methods read position, size, rotation, sound and direction from an AnimationProperties object.
 * They reduce the direction to a short keyword and hand off to a mask writer. peekIn and blindMask
 * emit a MovieClip of masked frames at the start frame and a final static placement at the end
 * frame. They also draw on the shared static MaskId counter and clipName for the ids they write.
 */
using System;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using WelteVan.CM.Rebuild.Flash;

//Information about how to fleshup animations and how the defaults are stored is listed within the official documentation of XFL Schema and can be optained from 
//http://www.adobe.com/devnet/flash/learning_guide/xfl_schema/intro.html

namespace WelteVan.CM.Rebuild.Flash

{
    partial class animationsMML
    {
        /// <summary>
        /// Writes the mask shape at startFrame - 1, the masked clip frames at startFrame and the
        /// resting placement at endFrame; diff is held as a double, so the k == diff test compares
        /// an int against a double.
        /// </summary>
        private static void peekIn(int layer, int startFrame, int endFrame, double startX, double startY, double endX, double endY, double width, double height, double changePos, string direction, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder sb = new StringBuilder();
            // One frame is emitted for each k from 0 through diff inclusive, so frames 10 to 20
            // give eleven frames inside the clip.
            double diff = endFrame - startFrame;

            int realStart = startFrame;
            // MaskId is incremented once per call, so the shape written here and every Mask in the
            // loop share one id built from layer and MaskId.
            MaskId = MaskId + 1;

            sb.Append("<Shape depth=\"shape_" + layer + "\" id=\"maskingShapeId" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" flags=\"mask\">");
            sb.Append("<FillColor color=\"0xF00000\"/>");
            // The mask rectangle is 10 units taller than the clip and is anchored at the end
            // position, which sets the fixed window the clip slides through.
            sb.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString((height + 10), extraTags.Provider) + "\"/>");

            sb.Append("</Shape>");
            // Several effects can land on the same frame, so existing markup is joined with a line
            // break; the null check comes first because Hashtable.Add throws on a key that is
            // already present.
            if (annimatedFrames[startFrame - 1] != null)
                annimatedFrames[startFrame - 1] = annimatedFrames[startFrame - 1] + "\r\n" + sb.ToString();
            else
                annimatedFrames.Add((startFrame - 1), sb.ToString());

            // The builder is cleared so the clip frames that follow start from empty text.
            sb.Remove(0, sb.Length);

            for (int k = 0; k <= diff; k++)
            {
                if (k == 0)
                {
                    // The first pass removes whatever occupies this depth and opens the MovieClip
                    // that holds every frame of the effect.
                    sb.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }

                sb.Append("<frame>\r\n");

                // Sound starts only on the first frame and only when a file exists at soundPath,
                // and it is stopped again at endFrame.
                if (k == 0 && System.IO.File.Exists(soundPath))
                    sb.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");

                // Every frame after the first begins with a Remove before the mask and placement
                // are written again.
                if (k != 0)
                    sb.Append("<Remove />\r\n");

                sb.Append("<Mask id=\"maskingShapeId" + layer + "_" + MaskId + "\" placepoint=\"center\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\">\r\n");
                


                // Exits move the clip from the end position and entries from the start position,
                // shifting by changePos per frame along x for "h" and along y otherwise. For
                // example, startX 100, changePos 5 and diff 10 give x values 100, 105, ... 150.
                if (isExit)
                {
                    if (direction.ToLower().Trim() == "h")
                        sb.Append("<Place id=\"" + clipName +"Clip_"+ layer+ "\" placepoint=\"center\" pos=\"" + Convert.ToString(endX + (changePos * k), extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) +  "\" alpha=\"100\" />\r\n");
                    else
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY + (changePos * k), extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                }
                else
                {
                    if (direction.ToLower().Trim() == "h")
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(startX + (changePos * k), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                    else
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + (changePos * k), extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                }

                sb.Append("</Mask>\r\n");
                // Only the last frame adds stop() and closes the MovieClip, so the clip plays once
                // and holds.
                if (k == diff)
                    sb.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    sb.Append("</frame>\r\n");
            }
            // The whole clip is filed under the start frame, while the mask shape was filed one
            // frame earlier.
            if (annimatedFrames[realStart] != null)
                annimatedFrames[realStart] = annimatedFrames[realStart] + "\r\n" + sb.ToString();
            else
                annimatedFrames.Add(realStart, sb.ToString());

            sb.Remove(0, sb.Length);

            // The stop tag is written only when the sound file exists, which matches the stream
            // tag written on the first frame.
            if (System.IO.File.Exists(soundPath))
                sb.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");

            // At endFrame the clip is replaced by a plain placement at the final offset start +
            // changePos * diff. It is written at alpha 0 for an exit, so the object stays hidden,
            // and at alpha 100 for an entry.
            if (isExit)
            {
                if (direction.ToLower().Trim() == "h")
                    sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(endX + (changePos * diff), extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" depth=\"" + layer + "\" alpha=\"0\" />\r\n");
                else
                    sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY + (changePos * diff), extraTags.Provider) + "\" depth=\"" + layer + "\" alpha=\"0\" />\r\n");
            }
            else
            {
                if (direction.ToLower().Trim() == "h")
                    sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(startX + (changePos * diff), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" depth=\"" + layer + "\" alpha=\"100\" />\r\n");
                else
                    sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + (changePos * diff), extraTags.Provider) + "\" depth=\"" + layer + "\" alpha=\"100\" />\r\n");
            }

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + sb.ToString();
            else
                annimatedFrames.Add(endFrame, sb.ToString());

            sb.Remove(0, sb.Length);

            sb = null;
        }

        /// <summary>
        /// Reads position, size, rotation, sound and exit flag from tempAnim and maps the blind
        /// direction to a slat orientation for blindMask.
        /// </summary>
        private static void CreateMMLForBlindEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animationType2000, ExtraTags extraTags)
        {

            AfterEffect afterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            // soundPath is filled only when a sound effect name is present; otherwise it keeps its
            // initial value.
            if (afterEffect.soundEffectName.Length > 0)
                soundPath = afterEffect.soundEffectName.ToString();
            PositionObjects ModifiedClipPositions = tempAnim.positionForModifiedClip;

            double startX = ModifiedClipPositions.left;
            double startY = ModifiedClipPositions.top;

            double width = ModifiedClipPositions.width;
            double height = ModifiedClipPositions.height;
            double angle = tempAnim.rotation;
            string types = "";
            // A non-empty animationType2000 takes priority over the direction stored in the
            // after-effect parameters; any value other than the two named cases falls back to
            // horizontal.
            if (animationType2000.Length > 0)
            {
                switch (animationType2000)
                {
                    case "ppEffectBlindsVertical":
                        types = "msoAnimDirectionVertical";
                        break;
                    case "ppEffectBlindsHorizontal":
                        types = "msoAnimDirectionHorizontal";
                        break;
                    default:
                        types = "msoAnimDirectionHorizontal";
                        break;
                }
            }
            else
            {
                AfterEffectParameters parameters = tempAnim.GetAfterEffectParamsValue;
                types = parameters.direction;
            }
            string type;
            // The mapping is inverted on purpose for the mask. Vertical blinds become
            // "horizontal", which in blindMask lays slats side by side across the width. Every
            // other direction, including an unknown one, becomes "vertical".
            switch (types)
            {
                case "msoAnimDirectionVertical":
                    type = "horizontal";
                    break;
                default:
                    type = "vertical";
                    break;
            }
            blindMask(layer, startFrame, endFrame, startX, startY, width, height, type, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }


        /// <summary>
        /// Emits one MovieClip whose every frame carries a fresh six-slat mask. The slats grow from
        /// nearly zero to full size for an entry and shrink for an exit. The clip is filed at
        /// startFrame and the final placement at endFrame.
        /// </summary>
        private static void blindMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder sb = new StringBuilder();
            double oh;
            // oh is the slat pitch, meaning the width plus 22, or the height plus 22, divided into
            // six slats; a width of 200 gives oh = 37.
            if (type.ToLower() == "horizontal")
                oh = (width + 22) / 6;
            else
                oh = (height + 22) / 6;

            // rateFactor is how much a slat grows or shrinks per frame, rounded to two decimals.
            // With oh = 37 over frames 10 to 20 it is 3.7, so an entry slat is 18.5 wide at k = 5.
            // Because of the rounding, the last frame may not reach exactly oh or zero. Equal
            // start and end frames divide by 1 instead of 0.
            double rateFactor = Math.Round(oh / ((endFrame - startFrame) == 0 ? 1 : (endFrame - startFrame)), 2);

            double x = 0;
            int diff = endFrame - startFrame;
            for (int k = 0; k <= diff; k++)
            {
                // MaskId is incremented on every frame, so each frame's mask shape gets its own
                // id, unlike peekIn where one mask is shared.
                MaskId = MaskId + 1;
                if (k == 0)
                {
                    sb.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }

                sb.Append("<frame>\r\n");

                if (k == 0 && System.IO.File.Exists(soundPath))
                    sb.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                
                if (k != 0)
                    sb.Append("<Remove />\r\n");
                
                // The mask shape is rebuilt on every frame because its slat sizes change with k.
                sb.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" >\r\n");
                sb.Append("<FillColor color=\"0xF00000\"/>\r\n");
                // Slat i starts at i * oh from the left or top edge, so six slats cover 6 * oh =
                // the size plus 22, slightly more than the clip.
                for (int i = 0; i < 6; i++)
                    if (type.ToLower() == "horizontal")
                        if (isExit)
                        {
                            // Exit slats shrink as oh - rateFactor * k. A size of 0 or less is
                            // replaced with 0.1, and the entry branch does the same for its first
                            // frame, so no rectangle is written with zero size.
                            x = oh - rateFactor * k;
                            if (x <= 0)
                                x = 0.1;
                            sb.Append("<Rect pos=\"" + Convert.ToString(startX + i * oh, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(x, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                        }
                        else
                            sb.Append("<Rect pos=\"" + Convert.ToString(startX + i * oh, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(((rateFactor * k) == 0 ? 0.1 : (rateFactor * k)), extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                    else
                        if (isExit)
                        {
                            x = oh - rateFactor * k;
                            if (x <= 0)
                                x = 0.1;
                            // Vertical-mode slats span the full width plus 6 and vary only in
                            // height.
                            sb.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + i * oh, extraTags.Provider) + "\" size=\"" + Convert.ToString(width + 6, extraTags.Provider) + "," + Convert.ToString(x, extraTags.Provider) + "\" />\r\n");
                        }
                        else
                            sb.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY + i * oh, extraTags.Provider) + "\" size=\"" + Convert.ToString(width + 6, extraTags.Provider) + "," + Convert.ToString(((rateFactor * k) == 0 ? 0.1 : (rateFactor * k)), extraTags.Provider) + "\" />\r\n");

                sb.Append("</Shape>\r\n");

                sb.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" >\r\n");
                // The clip is placed by its center. On the first frame it has no angle and is
                // fully visible for an exit or transparent for an entry.
                if (k == 0)
                {
                    if (isExit)
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer +"\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" />\r\n");
                    else
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"0\" placepoint=\"center\" />\r\n");
                }
                else if (k == diff)
                {
                    // On the last frame an exit ends at alpha 0, while an entry is shown at alpha
                    // 100 with its rotation applied.
                    if (isExit)
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"0\" placepoint=\"center\" />\r\n");
                    else
                        sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");
                }
                else
                    sb.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />\r\n");


                sb.Append("</Mask>\r\n");

                if (k == diff)
                    sb.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    sb.Append("</frame>\r\n");
            }
            // The full clip is merged under startFrame, joined to any markup already filed there.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + sb.ToString();
            else
                annimatedFrames.Add(startFrame, sb.ToString());

            sb.Remove(0, sb.Length);

            if (System.IO.File.Exists(soundPath))
                sb.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");

            // After the clip, endFrame gets a plain rotated placement at the same center: hidden
            // for an exit, visible for an entry.
            if (isExit)
                sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                sb.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + sb.ToString();
            else
                annimatedFrames.Add(endFrame, sb.ToString());

            sb.Remove(0, sb.Length);

            sb = null;
        }

        /// <summary>
        /// Gathers the same inputs as the blind effect and reduces the box direction to "in" or
        /// "out" before calling boxMask.
        /// </summary>
        private static void CreateMMLForBoxEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect afterEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (afterEffect.soundEffectName.Length > 0)
                soundPath = afterEffect.soundEffectName.ToString();
            PositionObjects ModifiedClipPositions = tempAnim.positionForModifiedClip;

            double startX = ModifiedClipPositions.left;
            double startY = ModifiedClipPositions.top;

            double width = ModifiedClipPositions.width;
            double height = ModifiedClipPositions.height;
            double angle = tempAnim.rotation;
            string types = "";
            // A non-empty animation2000 is used as the direction name in place of the after-effect
            // parameter direction.
            if (animation2000.Length > 0)
                types = animation2000;
            else
            {
                AfterEffectParameters parameters = tempAnim.GetAfterEffectParamsValue;
                types = parameters.direction;
            }

            // There is no default case, so a name other than the four listed is passed to boxMask
            // unchanged.
            switch (types)
            {
                case "msoAnimDirectionIn":
                    types = "in";
                    break;
                case "msoAnimDirectionOut":
                    types = "out";
                    break;
                case "ppEffectBoxIn":
                    types = "in";
                    break;
                case "ppEffectBoxOut":
                    types = "out";
                    break;
            }

            boxMask(layer, startFrame, endFrame, startX, startY, width, height, types, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }
    }
}
