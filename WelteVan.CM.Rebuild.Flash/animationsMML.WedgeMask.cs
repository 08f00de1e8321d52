/*
 * Turns a clip's after-effect into per-frame movie markup, stored in a table keyed by frame
 * number. The wedge path copies the clip's box, rotation and sound name out of the animation
 * properties and passes them to wedgeMask. wedgeMask writes a masked MovieClip at the start frame
 * and a final placement of the clip at the end frame. The split path resolves a lowercase
 * direction token, taken either from an effect name or from the after-effect parameters, and
 * passes it with the same geometry to splitMask. Both paths append to any markup already stored
 * for a frame, and wedge masks draw on the shared MaskId counter for unique shape ids.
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
        /// To create MML slice masking effect for Wedge afterEffect.
        /// </summary>
        private static void CreateMMLForWedgeEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfEffect = tempAnim.afterEffectObject;
            string soundEffectName = "";
            // With no sound name the path stays empty, so File.Exists in wedgeMask returns false
            // and no Audio tags are written.
            if (tempAfEffect.soundEffectName.Length > 0)
                soundEffectName = tempAfEffect.soundEffectName.ToString();

            // The modified clip's box is passed as a top-left corner plus a size, and wedgeMask
            // derives the centre from it.
            PositionObjects positionOfClip = tempAnim.positionForModifiedClip;
            double left = positionOfClip.left;
            double top = positionOfClip.top;
            double width = positionOfClip.width;
            double height = positionOfClip.height;

            double angle = tempAnim.rotation;
            wedgeMask(layer, startFrame, endFrame, left, top, width, height, angle, tempAnim.isExit, ref annimatedFrames, soundEffectName, extraTags);
        }

        /// <summary>
        /// Replaced Slice Masking effect
        /// </summary>
        private static void wedgeMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, double angle, Boolean isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder mmlString = new StringBuilder();
            // The loop runs from 0 to noOfFrames inclusive, so start 10 and end 20 give 11 frames.
            // If endFrame is below startFrame the loop never runs and an empty string is stored at
            // startFrame.
            double noOfFrames = endFrame - startFrame;
            int slicecount = startFrame;
            // The full diagonal is twice the centre-to-corner distance, so a circle of this radius
            // around the centre covers the whole box. For example, a 300 by 400 box gives a radius
            // of 500.
            double radius = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2));
            double x = (Math.Round(startX + (width / 2), 2));
            double y = (Math.Round(startY + (height / 2), 2));
            double rx = (Math.Round(width / 2, 2));
            double ry = (Math.Round(height / 2, 2));
            // Each of the two slices moves this many degrees per frame, so together they sweep
            // 360. Ten frames give 18 degrees. The zero guard avoids dividing by zero when the
            // start and end frames are equal.
            double d = (double)(180.0 / ((noOfFrames == 0) ? 1 : noOfFrames));
            for (int i = 0; i <= noOfFrames; i++)
            {
                // Incrementing once per frame keeps each shape id unique across frames and across
                // calls on the same layer.
                MaskId++;
                // The first frame clears the depth and opens the MovieClip that holds every frame
                // up to the closing tag.
                if (i == 0)
                    mmlString.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                mmlString.Append("<frame>\r\n");
                // Sound starts only once, streamed from the first frame.
                if (i == 0 && File.Exists(soundPath))
                    mmlString.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                if (i != 0)
                    mmlString.Append("<Remove />\r\n");
                // The shape id must match the Mask id below so that this shape clips the placed
                // image.
                mmlString.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\">");
                mmlString.Append("<FillColor color=\"0xF00000\"/>");
                // For an exit both slices start as half circles (270 to 450 and 270 to 90) and
                // shrink as their start angles move towards 450 and 90. With d=18 at i=5 they
                // cover 360 to 450 and 180 to 90, which is half the circle, and at the last frame
                // they are empty.
                if (isExit)
                {
                    mmlString.Append("<Slice center=\"" + Convert.ToString(x, extraTags.Provider) + "," + Convert.ToString(y,extraTags.Provider) + "\" radius=\"" + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "," + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "\" startAngle=\"" + Convert.ToString((270 + (d) * i), extraTags.Provider) + "\" endAngle=\"" + 450 + "\" />");
                    mmlString.Append("<Slice center=\"" + Convert.ToString(x, extraTags.Provider) + "," + Convert.ToString(y, extraTags.Provider) + "\" radius=\"" + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "," + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "\" startAngle=\"" + Convert.ToString((270 - (d) * i), extraTags.Provider) + "\" endAngle=\"" + 90 + "\" />");
                }
                else
                {
                    // For an entry both slices grow out from 270 in opposite directions. With d=18
                    // at i=5 they reach 360 and 180, and at i=10 they reach 450 and 90, which
                    // closes the full circle.
                    mmlString.Append("<Slice center=\"" + Convert.ToString(x,extraTags.Provider) + "," + Convert.ToString(y, extraTags.Provider) + "\" radius=\"" + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "," + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "\" startAngle=\"" + 270 + "\" endAngle=\"" + Convert.ToString((270 + (d) * i), extraTags.Provider) + "\" />");
                    mmlString.Append("<Slice center=\"" + Convert.ToString(x,extraTags.Provider) + "," + Convert.ToString(y, extraTags.Provider) + "\" radius=\"" + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "," + Convert.ToString((Math.Round(radius, 2)), extraTags.Provider) + "\" startAngle=\"" + 270 + "\" endAngle=\"" + Convert.ToString((270 - (d) * i), extraTags.Provider) + "\" />");
                }
                mmlString.Append("</Shape>");
                mmlString.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\">");
                // The clip is centred on the box and rotated by the animation's angle, so only the
                // part under the slices shows.
                mmlString.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(((startY + (height / 2)) ), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />");
                mmlString.Append("</Mask>");
                // The last frame stops playback and closes the MovieClip. When noOfFrames is 0,
                // the single frame both opens and closes it.
                if (i == noOfFrames)
                    mmlString.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    mmlString.Append("</frame>\r\n");
            }
            // The Hashtable indexer returns null for a missing key. Existing markup is therefore
            // joined with a line break, because Add would throw on a duplicate key.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + mmlString.ToString();
            else
                annimatedFrames.Add(startFrame, mmlString.ToString());
            // The builder is cleared and reused for the markup at the end frame.
            mmlString.Remove(0, mmlString.Length);
            // Stops the sound stream started on the first frame.
            if (File.Exists(soundPath))
                mmlString.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // At the end frame the masked clip is replaced by a plain placement at the same
            // position and angle. An exit leaves it at alpha 0 and an entry leaves it fully
            // visible.
            if (isExit)
                mmlString.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(((startY + (height / 2)) ), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                mmlString.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(((startY + (height / 2))), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />");

            // When startFrame equals endFrame, both pieces land under the same key, with the
            // MovieClip first.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + mmlString.ToString();
            else
                annimatedFrames.Add(endFrame, mmlString.ToString());
            mmlString.Remove(0, mmlString.Length);
            mmlString = null;
        }

        /// <summary>
        /// To create MML slice masking effect for split afterEffect.
        /// </summary>
        private static void CreateMMLForSplitEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect tempAfEffect = tempAnim.afterEffectObject;
            // As with the wedge, an empty sound name leads to no audio.
            string soundEffectName = "";
            if (tempAfEffect.soundEffectName.Length > 0)
                soundEffectName = tempAfEffect.soundEffectName.ToString();
            PositionObjects positionOfClip = tempAnim.positionForModifiedClip;
            double left = positionOfClip.left;
            double top = positionOfClip.top;
            double width = positionOfClip.width;
            double height = positionOfClip.height;

            double angle = tempAnim.rotation;
            int duration = endFrame - startFrame;
            string direction = "";
            // An effect name is converted to the matching direction name. Any other value leaves
            // the direction empty.
            if (animation2000.Length > 0)
            {
                switch (animation2000)
                {
                    case "ppEffectSplitHorizontalIn":
                        direction = "msoAnimDirectionHorizontalIn";
                        break;
                    case "ppEffectSplitHorizontalOut":
                        direction = "msoAnimDirectionHorizontalOut";
                        break;
                    case "ppEffectSplitVerticalIn":
                        direction = "msoAnimDirectionVerticalIn";
                        break;
                    case "ppEffectSplitVerticalOut":
                        direction = "msoAnimDirectionVerticalOut";
                        break;
                }
            }
            else
            {
                // Without an effect name, the direction comes from the after-effect parameters.
                AfterEffectParameters afterEffectParam = tempAnim.GetAfterEffectParamsValue;
                direction = afterEffectParam.direction;
            }
            // Both name styles become lowercase tokens. The pp cases also catch parameter values
            // given in that style, and unmatched values pass through unchanged.
            switch (direction)
            {
                case "msoAnimDirectionHorizontalIn":
                    direction = "horizontalin";
                    break;
                case "msoAnimDirectionHorizontalOut":
                    direction = "horizontalout";
                    break;
                case "msoAnimDirectionVerticalIn":
                    direction = "verticalin";
                    break;
                case "msoAnimDirectionVerticalOut":
                    direction = "verticalout";
                    break;
                case "ppEffectSplitHorizontalIn":
                    direction = "horizontalin";
                    break;
                case "ppEffectSplitHorizontalOut":
                    direction = "horizontalout";
                    break;
                case "ppEffectSplitVerticalIn":
                    direction = "verticalin";
                    break;
                case "ppEffectSplitVerticalOut":
                    direction = "verticalout";
                    break;
            }
            splitMask(layer, startFrame, endFrame, left, top, width, height, direction, angle, tempAnim.isExit, ref annimatedFrames, soundEffectName, extraTags);
        }
    }
}
