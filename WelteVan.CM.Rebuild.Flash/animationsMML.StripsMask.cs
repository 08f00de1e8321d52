/*
 * Generates timeline markup text for a strip wipe. One method writes a movie clip holding a mask
 * made of stepped horizontal bars, then one frame per timeline step in which that mask slides
 * sideways over the placed clip, and finally the markup that leaves the clip opaque or transparent
 * once the effect ends. Output is merged into a caller-supplied Hashtable keyed by frame number
 * and appended to any markup already stored at that frame. Two static fields are shared across
 * calls: a counter that keeps mask ids distinct, and the clip name prefix that is read when clip
 * ids are built.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using WelteVan.CM.Rebuild;

namespace WelteVan.CM.Rebuild.Flash
{
    partial class animationsMML
    {

        /// <summary>
        /// Appends two markup blocks to annimatedFrames: the animated movie clip at startFrame and
        /// the final state at endFrame. type selects one of four directions, and an unknown value
        /// still produces frames but no mask rectangles and no mask placement. isExit picks the
        /// hide variant, which ends with the clip at alpha 0 instead of 100.
        /// </summary>
        private static void strips(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder temp = new StringBuilder();
            // Number of frame steps; the loop below emits delatFrame + 1 frames, so startFrame 10
            // and endFrame 30 give 21 frames.
            Double delatFrame = endFrame - startFrame;

            int aniFrame = startFrame;
            // Strip count: 12 bars, or 6 when the object is under 100 units tall, so short objects
            // keep thicker bars.
            short number = 12;
            if (height < 100)
                number = 6;
            // Twice the mask's movement per frame, and the horizontal step between bars up to the
            // cap below. The divisor
            // is forced to 1 when both frames are equal, to avoid dividing by zero. Example: width
            // 200 over 20 steps gives 600 / 20 = 30.
            Double delatWidth = 3 * width / (delatFrame == 0 ? 1 : delatFrame);
            // Step between bars, capped so every bar keeps a non-negative width.
            double stripWidth = Math.Min(delatWidth, 2 * width / number);
            // Bar thickness. Example: height 150 with 12 bars gives 12.5.
            double delatHeight = height / number;

            // A fresh id for this call, so the mask shape defined below does not collide with one
            // from an earlier wipe.
            MaskId++;
            // Inclusive bound, so the frame where i equals delatFrame is emitted and receives the
            // closing stop script.
            for (int i = 0; i <= delatFrame; i++)
            {
                // The movie clip and its mask shape are defined once, before the first frame;
                // later frames only reposition that shape.
                if (i == 0)
                {
                    // Clears whatever sits at this depth before the new movie clip takes it over.
                    temp.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");

                    // Builds the mask geometry. Each bar a is 2*width - stripWidth*a wide, so the
                    // bars form a staircase. With width 200 and step 30, the widths run 400, 370,
                    // ... down to 70.
                    switch (type)
                    {
                        #region Strip: Right Down
                        case "RightDown":
                            // The exit variants add one large rectangle, 4*width wide and full
                            // height, ahead of the bars.
                            if (isExit)
                            {
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX + width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                temp.Append("\t<Rect pos=\"" + Convert.ToString(-width, extraTags.Provider) + "," + 0 + "\" size=\"" + Convert.ToString(4 * width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                                // Bars are stacked from the bottom up. With height 150 and bar
                                // thickness 12.5, bar 0 sits at y 137.5, bar 1 at 125, and bar 11
                                // at 0.
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + Convert.ToString(stripWidth * a, extraTags.Provider) + "," + Convert.ToString(height - (a == 0 ? 1 : a + 1) * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * width - stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {

                                // The entry mask starts 2*width to the left of the object and is
                                // moved right frame by frame below.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX - 2 * width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                // Bars are stacked from the top down at y = a * delatHeight, and
                                // all are left-aligned at x 0.
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + 0 + "," + Convert.ToString(a * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString(2 * width - (stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }

                            break;
                        #endregion
                        #region Strip: Down Left
                        case "DownLeft":
                            if (isExit)
                            {
                                // The exit mask begins left of the object and moves right. Its
                                // large rectangle starts at local x 0, unlike the -width offset
                                // used by the other exit cases.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX - 2 * width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                temp.Append("\t<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(4 * width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + 0 + "," + Convert.ToString(height - (a == 0 ? 1 : a + 1) * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * width - stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {
                                // The entry mask begins at the object's right edge, and each bar
                                // shifts right by delatWidth per row.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX + width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + Convert.ToString(stripWidth * a, extraTags.Provider) + "," + Convert.ToString(a * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString(2 * width - (stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }


                            break;
                        #endregion
                        #region Strip: Up Left
                        case "UpLeft":
                            if (isExit)
                            {
                                // The exit mask begins 2*width left of the object, with bars
                                // stacked top down and left-aligned.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX - 2 * width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                temp.Append("\t<Rect pos=\"" + Convert.ToString(-width, extraTags.Provider) + "," + 0 + "\" size=\"" + Convert.ToString(4 * width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + Convert.ToString(0, extraTags.Provider) + "," + Convert.ToString(a * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * width - stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {
                                // The entry mask begins at the object's right edge, with bars
                                // stacked bottom up and shifted right per row.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX + width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + Convert.ToString(stripWidth * a, extraTags.Provider) + "," + Convert.ToString(height - (a == 0 ? 1 : a + 1) * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString(2 * width - (stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            break;
                        #endregion
                        #region Strip: Up Right
                        case "UpRight":
                            if (isExit)
                            {
                                // The exit mask begins at the object's right edge and moves left,
                                // with bars stacked top down and shifted right per row.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX + width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                temp.Append("\t<Rect pos=\"" + Convert.ToString(-width, extraTags.Provider) + "," + 0 + "\" size=\"" + Convert.ToString(4 * width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + Convert.ToString(stripWidth * a, extraTags.Provider) + "," + Convert.ToString(a * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString((2 * width - stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {
                                // The entry mask begins 2*width left of the object and moves
                                // right, with bars stacked bottom up and left-aligned.
                                temp.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\" pos=\"" + Convert.ToString(startX - 2 * width, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                                temp.Append("<FillColor color=\"#FF0000\"/>\r\n");
                                for (short a = 0; a < number; a++)
                                    temp.Append("\t<Rect pos=\"" + 0 + "," + Convert.ToString(height - (a == 0 ? 1 : a + 1) * delatHeight, extraTags.Provider) + "\" size=\"" + Convert.ToString(2 * width - (stripWidth * a), extraTags.Provider) + "," + Convert.ToString(delatHeight, extraTags.Provider) + "\" />\r\n");
                            }
                            break;
                        #endregion
                        // No shape content is written for an unknown type, but the Shape element
                        // is still closed below.
                        default:
                            break;
                    }
                    // Closes the mask shape for every type, including the unknown one.
                    temp.Append("</Shape>\r\n");
                }
                temp.Append("<frame>\r\n");
                // Sound starts only on the first frame. File.Exists is false for a null or empty
                // path, so no Audio element is written in that case.
                if(i==0 && File.Exists(soundPath))
                    temp.Append("<Audio  src=\""+ soundPath +"\" type=\"stream\" encoding=\"adpcm(med)\" />");
                // Every frame after the first opens with a Remove before the mask is placed again
                // at its new position.
                if (i != 0)
                    temp.Append("<Remove />\r\n");

                // Each frame places the same mask shape at a position that advances by delatWidth
                // / 2 per frame, with the clip inside it held still at the object's centre.
                switch (type)
                {
                    #region Strip: Right Down
                    case "RightDown":
                        if (isExit)
                        {
                            // Moves left from startX + width. With step 30, frame i sits 15*i to
                            // the left, so 20 steps move it 300, which is 1.5 * width.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX + width) - ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            // The clip is centred on the object's box and rotated by angle; only
                            // the mask moves between frames.
                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        else
                        {
                            // Moves right from startX - 2*width. Example: startX 0, width 200,
                            // step 30 puts frame 0 at -400 and frame 20 at -100.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX - (2 * width)) + ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        break;
                    #endregion
                    #region Strip: Down Left
                    case "DownLeft":
                        if (isExit)
                        {
                            // Uses the same rightward path as the RightDown entry, because this
                            // exit mask starts on the left.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX - (2 * width)) + ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        else
                        {
                            // Uses the same leftward path as the RightDown exit, because this
                            // entry mask starts at the right edge.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX + width) - ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString((startX + (width / 2)), extraTags.Provider) + "," + Convert.ToString((startY + (height / 2)), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        break;
                    #endregion
                    #region Strip: Up Left
                    case "UpLeft":
                        if (isExit)
                        {
                            // Moves right from 2*width left of the object, in step with where its
                            // shape was defined.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX - (2 * width)) + ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        else
                        {
                            // Moves left from the object's right edge, matching its shape's
                            // starting position.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX + width) - ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        break;
                    #endregion
                    #region Strip: Up Right
                    case "UpRight":
                        if (isExit)
                        {
                            // Moves left from the object's right edge.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX + width) - ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        else
                        {
                            // Moves right from 2*width left of the object.
                            temp.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\" pos=\"" + Convert.ToString((startX - (2 * width)) + ((delatWidth / 2) * i), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" >\r\n");

                            temp.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                            temp.Append("</Mask>\r\n");
                        }
                        break;
                    #endregion
                    // For an unknown type the frame holds no mask and no clip placement.
                    default:
                        break;
                }

                // The last frame stops the clip's own timeline and closes the MovieClip opened at
                // i == 0. When startFrame equals endFrame, the single frame is both first and
                // last.
                if (i == delatFrame)
                    temp.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    temp.Append("</frame>\r\n");

            }
            // The Hashtable indexer yields null for a missing key, so this either appends to
            // markup another effect already stored at startFrame or adds a new entry. Calling Add
            // on an existing key would throw instead.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] += "\r\n" + temp.ToString();
            else
                annimatedFrames.Add(startFrame, temp.ToString());

            // Empties the builder so it can be reused for the end-frame markup.
            temp.Remove(0, temp.Length);

            // Sends a stop audio instruction at the end frame, under the same file check used to
            // start the sound.
            if(File.Exists(soundPath))
                temp.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // Replaces the animated clip at this depth with a plain placement of the same clip:
            // alpha 0 after an exit so it stays hidden, alpha 100 after an entry so it stays
            // visible.
            if (isExit)
                temp.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                temp.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" alpha=\"100\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");

            // Merges the end-frame markup in the same way. When startFrame equals endFrame, this
            // key already exists from the add above, so the text is appended rather than added
            // twice.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] += "\r\n" + temp.ToString();
            else
                annimatedFrames.Add(endFrame, temp.ToString());

            temp.Remove(0, temp.Length);

            temp = null;
        }
    }
}
