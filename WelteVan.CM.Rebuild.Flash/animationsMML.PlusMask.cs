/*
 * Turns a slide object's mask-style animation into movie markup, kept in a Hashtable that maps a
 * frame number to a markup string. plusMask writes one MovieClip at the layer's depth with a frame
 * for each step from startFrame to endFrame. Each frame masks the clip with rectangles whose sizes
 * change by a fixed step, and the method merges this markup into the table entry for startFrame.
 * It then writes a separate endFrame entry that stops the sound and places the clip directly,
 * shown or hidden. CreateMMLForDissolve gathers the box, rotation, sound and direction from the
 * animation properties and passes them to disolve. Both methods rely on the shared MaskId counter
 * and clipName.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms; 
 
using System.Runtime.InteropServices;
using System.IO;

namespace WelteVan.CM.Rebuild.Flash
{
    internal partial class animationsMML
    {
        /// <summary>
        /// Builds every in-between frame for one animated clip. type "out" uses rectangles that
        /// shrink and "in" uses rectangles that grow; any other type gives mask shapes with no
        /// rectangles. isExit picks whether the clip begins shown and ends hidden, or the reverse.
        /// </summary>
        private static void plusMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder tempMML = new StringBuilder();
            double frames = endFrame - startFrame;
            // A zero-length span is treated as one step so the divisions below cannot divide by
            // zero; the loop then writes two frames. If endFrame is less than startFrame, the loop
            // body never runs and an empty string is stored for startFrame.
            frames = (frames == 0) ? 1 : frames;
            // Per-frame step for half the box. Example: width 200, height 100 and 10 frames give
            // incrmntX = round(200/20, 2) = 10 and incrmntY = round(112/20, 2) = 5.6. At i = 10
            // the vertical shrink is 56, which is 6 more than height/2.
            double incrmntX = Math.Round((width / (2 * frames)), 2);
            double incrmntY = Math.Round((height + 12) / (2 * frames), 2);
            // The loop is inclusive, so a span of 10 writes 11 frames (i = 0 to 10), and the last
            // one is the frame that closes the clip.
            for (int i = 0; i <= frames; i++)
            {
                // Increments on every frame, so each mask shape id (layer plus counter) differs
                // from the ones earlier in this call and from those of earlier calls.
                MaskId++;
                if (i == 0)
                {
                    // Only the first frame clears the depth and opens the MovieClip; the last
                    // frame closes it with the stop script.
                    tempMML.Append("<Remove depth=\"" + layer + "\" />\r\n" + "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                tempMML.Append("<frame>\r\n");
                // The stream sound goes only on the first frame. An empty soundPath or a missing
                // file writes no audio.
                if (i == 0 && File.Exists(soundPath))
                    tempMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                // From the second frame on, the previous frame's shape and mask are removed before
                // the new ones are drawn.
                if (i != 0)
                    tempMML.Append("<Remove />\r\n");
                tempMML.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\">\r\n");
                tempMML.Append("<FillColor color=\"0xF00000\"/>\r\n");
                // type is compared in lower case, so "OUT" and "Out" also match.
                if (type.ToLower() == "out")
                {
              
                    if (isExit)
                    {
                        // Four quadrants, each keeping its outer corner fixed while it shrinks by
                        // (incrmntX*i, incrmntY*i). The visible area therefore pulls away from the
                        // centre toward the four corners.
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2 + incrmntX * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString((startY + height / 2 + incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2 + incrmntX * i), extraTags.Provider) + "," + Convert.ToString((startY + height / 2 + incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Each quadrant is written at full size and again as a shrinking copy that
                        // keeps its outer corner fixed, so the full-size rectangles cover the
                        // whole box on every frame.
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((width/ 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2 + incrmntX * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString((startY + height / 2 + incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" size=\"" + Convert.ToString((width/2), extraTags.Provider) + "," + Convert.ToString((height/2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2 + incrmntX * i), extraTags.Provider) + "," + Convert.ToString((startY + height / 2 + incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString(((width / 2) - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(((height / 2) - incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                    }

                }
                else if (type.ToLower() == "in")
                {
                    if (isExit)
                    {
                        // Full-size quadrants, plus one square per outer corner that grows inward
                        // by (incrmntX*i, incrmntY*i). At i = 0 the corner squares have size 0.
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width - incrmntX * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString((startY + height - incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" size=\"" + Convert.ToString((width / 2), extraTags.Provider) + "," + Convert.ToString((height / 2), extraTags.Provider) + "\"/>\r\n");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width - incrmntX * i), extraTags.Provider) + "," + Convert.ToString((startY + height - incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Only four corner rectangles, growing inward from the box corners. At i =
                        // 0 they have zero size, so the mask starts with no area.
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX), extraTags.Provider) + "," + Convert.ToString((startY), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX), extraTags.Provider) + "," + Convert.ToString((startY + height - incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width - incrmntX * i), extraTags.Provider) + "," + Convert.ToString((System.Convert.ToString(startY, extraTags.Provider)), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>");
                        tempMML.Append("<Rect pos=\"" + Convert.ToString((startX + width - incrmntX * i), extraTags.Provider) + "," + Convert.ToString((startY + height - incrmntY * i), extraTags.Provider) + "\" size=\"" + Convert.ToString((incrmntX * i), extraTags.Provider) + "," + Convert.ToString((incrmntY * i), extraTags.Provider) + "\"/>");
                    }
                }
                tempMML.Append("</Shape>\r\n");
                tempMML.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\">\r\n");
                // The masked clip is centred on the box with the given angle. On the first frame
                // an entrance places it with alpha 0 and an exit with alpha 100; every later frame
                // uses alpha 100.
                if (i == 0)
                {
                    if (isExit)
                        tempMML.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                    else
                        tempMML.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />\r\n");
                }
                else
                    tempMML.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                tempMML.Append("</Mask>");
                
                // i is compared with frames, a double, so this matches only on the final loop
                // pass. That pass adds stop() so the clip does not loop, then closes the frame and
                // the MovieClip.
                if (i == frames)
                    tempMML.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    tempMML.Append("</frame>\r\n");


            }
            // The Hashtable indexer gives null for a missing key. Markup already stored for this
            // frame by other animations is kept, and the new markup is appended after a line
            // break.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + tempMML.ToString();
            else
                annimatedFrames.Add(startFrame, tempMML.ToString());
            // The builder is emptied here and reused for the end-frame markup.
            tempMML.Remove(0, tempMML.Length);

            // The sound is stopped at endFrame under the same file check that started it.
            if (File.Exists(soundPath))
                tempMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // At endFrame the masked MovieClip is removed and the clip is placed directly at the
            // same depth and centre: alpha 0 after an exit so it stays hidden, alpha 100 after an
            // entrance.
            if (isExit)
                tempMML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                tempMML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString((startX + width / 2), extraTags.Provider) + "," + Convert.ToString((startY + height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />");
            // The same merge rule applies here. When startFrame equals endFrame, this markup goes
            // into the same entry, after the clip markup.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + tempMML.ToString();
            else
                annimatedFrames.Add(endFrame, tempMML.ToString());
            tempMML.Remove(0, tempMML.Length);
            tempMML = null;
        }
        /// <summary>
        /// Collects the inputs for one dissolve-type animation and hands them to disolve together
        /// with the shared frame table.
        /// </summary>
        private static void CreateMMLForDissolve(AnimationProperties tempAnim, int layer,int startFrame,int endFrame,ref System.Collections.Hashtable annimatedFrames,string animation2000, ExtraTags extraTags)
        {
            AfterEffect aft = tempAnim.afterEffectObject;
            string soundPath = "";
            // soundPath stays empty when no sound effect is named, which later skips every audio
            // tag.
            if (aft.soundEffectName.Length > 0)
                soundPath = aft.soundEffectName.ToString();
            // The box for the masks comes from the modified clip's position: left and top are the
            // corner, and width and height are the size.
            PositionObjects targetPosition = tempAnim.positionForModifiedClip;
            double left = targetPosition.left;
            double top = targetPosition.top;
            double width = targetPosition.width ;
            double height = targetPosition.height ;
            double rotation = tempAnim.rotation;

            // A non-empty animation2000 takes priority over the after-effect direction.
            string Type = animation2000.Length>0 ? animation2000 :tempAnim.GetAfterEffectParamsValue.direction;
            // Maps known direction names to short type words; "msoAnimDirectionHorizontal" and
            // "ppEffectDissolve" both become "across". Any other value is passed on unchanged.
            switch (Type)
            {
                case "msoAnimDirectionHorizontal":
                    Type = "across";
                    break;
                case "msoAnimDirectionVertical":
                    Type = "vertical";
                    break;
                case "ppEffectDissolve":
                    Type = "across";
                    break;
                default:
                    break;
            }
            disolve(layer, startFrame, endFrame, left, top, width, height, Type, rotation, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

    }
}
