/*
 * Turns slide dissolve, random-bar and strip effects into movie markup and stores it in a shared
 * Hashtable keyed by frame number. The CreateMMLFor methods read the clip box, rotation, sound
 * file and direction from an AnimationProperties object and reduce the direction names to a short
 * form. They then call a renderer. Each renderer writes one MovieClip with framecount+1 frames, in
 * which the clip is seen through a mask that grows with each frame, and stores it under
 * startFrame. It also stores a final placement of the clip under endFrame. All renderers share the
 * static MaskId counter and clipName, which together make each mask id unique.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using WelteVan.CM.Rebuild.Flash;
using System.IO;

namespace WelteVan.CM.Rebuild.Flash
{
    partial class animationsMML
    {
        /// <summary>
        /// Builds the dissolve effect. Each of the framecount+1 frames gets a mask shape made of
        /// 15-by-15 squares at random points in the box. Every frame repeats all squares from
        /// earlier frames and adds step+1 new ones, so the visible area grows until the last frame.
        /// The type argument is not read here; randomBlock and reduceFrameCount are filled or set
        /// but never read.
        /// </summary>
        private static void disolve(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, String soundPath, ExtraTags extraTags)
        {
            // A zero width or height is raised to 1 so the square count and the random ranges work
            // from a non-empty box.
            if (width == 0) width = 1;
            if (height == 0) height = 1;

            // The seed comes from the width, so two dissolves whose widths round to the same tenth
            // draw the same square positions. Convert.ToInt32 rounds half to even; for example,
            // width 300 gives seed 30.
            Random r = new Random(Convert.ToInt32(width / 10));
            double x = 0;
            double y = 0;
            // Sets the total square count at one square per 30 square units of area. Example: a
            // 300 by 150 box gives 1500; with startFrame 10 and endFrame 40, framecount is 30,
            // step is 50, and each frame adds 51 squares.
            double tempStorage = (width * height) / 30;

            StringBuilder aniSb = new StringBuilder();
            double framecount = endFrame - startFrame;
            int startframe = startFrame;

            double reduceFrameCount = width / 15; ;

            double endX = startX + width;
            double endY = startY + height;

            ArrayList arr = new ArrayList();
            ArrayList randomBlock = new ArrayList();
            StringBuilder aniDisolveSb = new StringBuilder();
            // A zero-length effect divides by 1 instead of 0, so the whole square count goes into
            // a single frame.
            int step = Convert.ToInt32((tempStorage / ((framecount) == 0 ? (1.0) : (framecount))));
            try
            {
                // The upper bound is inclusive, so a span of 30 frames writes 31 frame elements;
                // the last one stops playback and closes the clip.
                for (int i = 0; i <= framecount; i++)
                {
                    // MaskId is incremented before use, so the Shape and the Mask that refers to
                    // it share a new id. Ids therefore differ across frames and across effects
                    // built through this counter.
                    MaskId++;

                    // Only the first frame removes whatever sits at this depth and opens the
                    // MovieClip. All later frames belong to this clip until the last one closes
                    // it.
                    if (i == 0)
                    {
                        aniSb.Append("<Remove depth=\"");
                        aniSb.Append(layer);
                        aniSb.Append("\" />\r\n<MovieClip depth=\"");
                        aniSb.Append(layer);
                        aniSb.Append("\" >\r\n");
                    }
                    aniSb.Append("<frame>\r\n");

                    // Sound starts as a stream on the first frame only, and only if the file
                    // exists on disk. An empty soundPath fails File.Exists, so no audio is
                    // written. The matching stop tag goes into the endFrame entry.
                    if (i == 0 && File.Exists(soundPath))
                        aniSb.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");

                    // From the second frame on, the previous frame's mask shape is removed before
                    // the larger one is drawn.
                    if (i != 0)
                        aniSb.Append("<Remove />\r\n");

                    aniSb.Append("<Shape id=\"maskingShapeId_");
                    aniSb.Append(layer);
                    aniSb.Append("_");
                    aniSb.Append(MaskId);
                    aniSb.Append("\" flags=\"mask\" >\r\n");
                    aniSb.Append("<FillColor color=\"0xF00000\"/>\r\n");
                    // Exit and entry differ only here. An exit mask starts with a rectangle over
                    // the whole box before the squares are added. An entry mask is made of the
                    // squares alone.
                    if (isExit)
                    {
                        aniSb.Append("	<Rect pos=\"");
                        aniSb.Append(Convert.ToString(startX, extraTags.Provider));
                        aniSb.Append(",");
                        aniSb.Append(Convert.ToString(startY, extraTags.Provider));
                        aniSb.Append("\" size=\"");
                        aniSb.Append(Convert.ToString(width, extraTags.Provider));
                        aniSb.Append(",");
                        aniSb.Append(Convert.ToString(height, extraTags.Provider));
                        aniSb.Append("\" />\r\n");
                        // Runs step+1 times, so each frame adds at least one square even when step
                        // rounds to 0. r.Next includes the lower bound and excludes the upper, so
                        // a square starts inside the box but can reach up to 14 units past its
                        // right or bottom edge.
                        for (int j = 0; j <= step; j++)
                        {
                            x = r.Next(Convert.ToInt32(startX), Convert.ToInt32(endX));
                            y = r.Next(Convert.ToInt32(startY), Convert.ToInt32(endY));
                            // On the first pass, the squares collected over all earlier frames are
                            // copied into this frame's shape and into the new collector. arr holds
                            // at most one entry, because it is emptied here and filled once at the
                            // end of each frame.
                            if (j == 0 && arr.Count > 0)
                            {
                                aniSb.Append(arr[j].ToString());
                                aniDisolveSb.Append(arr[j].ToString());
                                arr.RemoveAt(0);
                            }
                            aniDisolveSb.Append("	<Rect pos=\"");
                            // Coordinates are written through extraTags.Provider, so their number
                            // format follows that provider rather than the current thread culture.
                            aniDisolveSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                            aniDisolveSb.Append(15);
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(15);
                            aniDisolveSb.Append("\" />\r\n");


                            // The same square goes into the frame markup, so this frame shows the
                            // old squares and the new ones together.
                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(15);
                            aniSb.Append(",");
                            aniSb.Append(15);
                            aniSb.Append("\" />\r\n");
                            randomBlock.Add(x);
                        }
                        // Saving the collected squares and clearing the builder passes them to the
                        // next frame. After the last frame the saved entry is never read.
                        arr.Add(aniDisolveSb.ToString());
                        aniDisolveSb.Remove(0, aniDisolveSb.Length);
                    }//isexit
                    else
                    {
                        // Same square generation as the exit branch, without the rectangle over
                        // the whole box, so an entry begins almost fully hidden.
                        for (int j = 0; j <= step; j++)
                        {
                            x = r.Next(Convert.ToInt32(startX), Convert.ToInt32(endX));
                            y = r.Next(Convert.ToInt32(startY), Convert.ToInt32(endY));
                            if (j == 0 && arr.Count > 0)
                            {
                                aniSb.Append(arr[j].ToString());
                                aniDisolveSb.Append(arr[j].ToString());
                                arr.RemoveAt(0);
                            }
                            aniDisolveSb.Append("	<Rect pos=\"");
                        aniDisolveSb.Append(Convert.ToString(x, extraTags.Provider));
                        aniDisolveSb.Append(",");
                        aniDisolveSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                        aniDisolveSb.Append(15);
                        aniDisolveSb.Append(",");
                        aniDisolveSb.Append(15);
                        aniDisolveSb.Append("\" />\r\n");


                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(15);
                            aniSb.Append(",");
                            aniSb.Append(15);
                            aniSb.Append("\" />\r\n");
                            randomBlock.Add(x);
                        }
                        arr.Add(aniDisolveSb.ToString());
                        aniDisolveSb.Remove(0, aniDisolveSb.Length);
                    }

                    // The Mask refers to the shape id just closed and places the clip beneath it.
                    // startX + width / 2 and startY + height / 2 turn the top-left corner into the
                    // centre point that placepoint center expects.
                    aniSb.Append("</Shape>\r\n");
                        aniSb.Append("<Mask id=\"maskingShapeId_");
                        aniSb.Append(layer);
                        aniSb.Append("_");
                        aniSb.Append(MaskId);
                        aniSb.Append("\">\r\n");
                        aniSb.Append("<Place id=\"");
                        aniSb.Append(clipName);
                        aniSb.Append("Clip_");
                        aniSb.Append(layer);
                        aniSb.Append("\" pos=\"");
                    aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                    aniSb.Append(",");
                    aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                        aniSb.Append("\" placepoint=\"center\" angle=\"");
                    aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                    aniSb.Append("\" alpha=\"100\" />\r\n");
                        aniSb.Append("</Mask>\r\n");
                        // The last frame runs stop() so the clip does not loop back to the first
                        // frame, and it closes the MovieClip opened when i was 0.
                        if (i == (framecount))
                            aniSb.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                        else
                            aniSb.Append("</frame>\r\n");
                }
            }
            catch (Exception crp)
            {
                // Any exception ends frame generation and is discarded. The markup built up to
                // that point is still stored below.
                crp = null;
            }
            // Other effects may already have written to this frame. The Hashtable indexer returns
            // null for a missing key, so new markup is added after a line break when the key
            // exists, and Add, which throws on an existing key, is used only when it does not.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + aniSb;
            else
                annimatedFrames.Add(startFrame, aniSb.ToString());
            // The builder is cleared and reused for the markup stored at endFrame.
            aniSb.Remove(0, aniSb.Length);
            // The stop tag for the sound begins the endFrame markup, under the same File.Exists
            // check that started it.
            if (File.Exists(soundPath))
                aniSb.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");


            // At endFrame the animated clip is replaced by a plain placement of the same clip at
            // the same centre and angle. After an exit it is fully transparent so it stays hidden;
            // after an entry it is fully opaque so it stays shown.
            if (isExit)
            {
                aniSb.Append("<Remove depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" /><Place id=\"");
                aniSb.Append(clipName);
                aniSb.Append("Clip_");
                aniSb.Append(layer);
                aniSb.Append("\" depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" pos=\"");
                aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                aniSb.Append(",");
                aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                aniSb.Append("\" placepoint=\"center\" angle=\"");
                    aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                    aniSb.Append("\" alpha=\"0\" />");
                }
                else
                {
                    aniSb.Append("<Remove depth=\"");
                    aniSb.Append(layer);
                    aniSb.Append("\" /><Place id=\"");
                    aniSb.Append(clipName);
                    aniSb.Append("Clip_");
                    aniSb.Append(layer);
                    aniSb.Append("\" depth=\"");
                    aniSb.Append(layer);
                    aniSb.Append("\" pos=\"");
                aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                aniSb.Append(",");
                aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                aniSb.Append("\" placepoint=\"center\" alpha=\"100\" angle=\"");
                aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                    aniSb.Append("\" />");
                }
                // Uses the same merge rule as at startFrame, keyed by endFrame. When startFrame
                // equals endFrame, both pieces go into one entry, the clip first.
                if (annimatedFrames[endFrame] != null)
                    annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + aniSb;
                else
                    annimatedFrames.Add(endFrame, aniSb.ToString());
            aniSb.Remove(0, aniSb.Length);
            if (aniSb != null)
                aniSb = null;
        }

        /// <summary>
        /// Collects the clip box, rotation, sound file and bar direction for a random-bars effect
        /// and passes them to randomBar, which does all the drawing.
        /// </summary>
        private static void CreateMMLForRandomBar(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect effect = tempAnim.afterEffectObject;
            String soundPath = "";
            // soundPath stays empty when no sound name is set, and randomBar then writes no audio
            // tags.
            if (effect.soundEffectName.Length > 0)
                soundPath = effect.soundEffectName.ToString();
            PositionObjects objpo = tempAnim.positionForModifiedClip;
            double left = objpo.left;
            double top = objpo.top;
            double width = objpo.width;
            double height = objpo.height;
            double angle = tempAnim.rotation;
            // This framecount is not used; randomBar works out its own from the same two frames.
            int framecount = endFrame - startFrame;

            string type = "";
            // A non-empty animation2000 value takes priority over the direction in the
            // after-effect parameters.
            if (animation2000.Length > 0)
                type = animation2000;
            else
            {
                AfterEffectParameters afteffect = tempAnim.GetAfterEffectParamsValue;
                type = afteffect.direction;
            }

            // Both naming schemes reduce to "across" or "vertical". Any other value passes through
            // unchanged, and randomBar draws vertical bars for every value except "across".
            switch (type)
            {
                case "msoAnimDirectionHorizontal":
                    type = "across";
                    break;

                case "msoAnimDirectionVertical":
                    type = "vertical";
                    break;

                case "ppEffectRandomBarsHorizontal":
                    type = "across";
                    break;

                case "ppEffectRandomBarsVertical":
                    type = "vertical";
                    break;
            }

            randomBar(layer, startFrame, endFrame, left, top, width, height, type, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        /// <summary>
        /// Uses the same frame, mask and merge structure as disolve, but each mask piece is a bar 5
        /// units thick that spans the box. "across" draws full-width bars at a random y; any other
        /// type draws full-height bars at a random x. There is no try/catch here, so an exception
        /// propagates before anything is stored.
        /// </summary>
        private static void randomBar(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, String soundPath, ExtraTags extraTags)
        {
            // The generator is seeded before the width check, so a zero width seeds with 0 and
            // only then becomes 1.
            Random r = new Random(Convert.ToInt32(width / 10));
            double x = 0;
            double y = 0;
            double tempStorage = 0;
            if (width == 0) width = 1;
            if (height == 0) height = 1;
            // Sets the number of 5-unit bars that would fill the box edge to edge: height/5 for
            // across and width/5 otherwise. Example: across with height 100 gives 20; with
            // framecount 10, step is 2, so each frame adds 3 bars.
            if (type == "across")
                tempStorage = (width * height) / (width * 5);
            else
                tempStorage = (width * height) / (height * 5);

            StringBuilder aniSb = new StringBuilder();
            double framecount = endFrame - startFrame;
            int startframe = startFrame;

            double reduceFrameCount = width / 10;

            double endX = startX + width;
            double endY = startY + height;

            ArrayList arr = new ArrayList();
            StringBuilder aniDisolveSb = new StringBuilder();
            // A zero-length effect divides by 1, putting every bar into one frame.
            int step = Convert.ToInt32(tempStorage / ((framecount) == 0 ? (1.0) : (framecount)));
            // The inclusive bound writes framecount+1 frames, as in disolve.
            for (int i = 0; i <= framecount; i++)
            {
                // A new mask id for each frame keeps this frame's Shape and Mask paired.
                MaskId++;

                if (i == 0)
                {
                    aniSb.Append("<Remove depth=\"");
                    aniSb.Append(layer);
                    aniSb.Append("\" />\r\n<MovieClip depth=\"");
                    aniSb.Append(layer);
                    aniSb.Append("\" >\r\n");
                }
                aniSb.Append("<frame>\r\n");

                if (i == 0 && File.Exists(soundPath))
                    aniSb.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");

                // From the second frame on, the previous mask is removed before the larger one is
                // drawn.
                if (i != 0)
                    aniSb.Append("<Remove />\r\n");

                aniSb.Append("<Shape id=\"maskingShapeId_");
                aniSb.Append(layer);
                aniSb.Append("_");
                aniSb.Append(MaskId);
                aniSb.Append("\" flags=\"mask\" >\r\n");
                aniSb.Append("<FillColor color=\"0xF00000\"/>\r\n");
                // An exit starts each mask with a rectangle over the whole box; an entry uses the
                // bars alone.
                if (isExit)
                {
                    aniSb.Append("	<Rect pos=\"");
                    aniSb.Append(Convert.ToString(startX, extraTags.Provider));
                    aniSb.Append(",");
                    aniSb.Append(Convert.ToString(startY, extraTags.Provider));
                    aniSb.Append("\" size=\"");
                    aniSb.Append(Convert.ToString(width, extraTags.Provider));
                    aniSb.Append(",");
                    aniSb.Append(Convert.ToString(height, extraTags.Provider));
                    aniSb.Append("\" />\r\n");
                    // Adds step+1 bars per frame, so at least one bar is added even when step is
                    // 0.
                    for (int j = 0; j <= step; j++)
                    {
                        // Replays all earlier bars first, so the covered area only grows. arr
                        // again holds at most one entry.
                        if (j == 0 && arr.Count > 0)
                        {
                            aniSb.Append(arr[j].ToString());
                            aniDisolveSb.Append(arr[j].ToString());
                            arr.RemoveAt(0);
                        }
                        if (type == "across")
                        {
                            // The y value comes from startY inclusive to endY exclusive, so a bar
                            // can reach up to 4 units below the box.
                            y = r.Next(Convert.ToInt32(startY), Convert.ToInt32(endY));
                            aniDisolveSb.Append("	<Rect pos=\"");
                            aniDisolveSb.Append(Convert.ToString(startX, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                            aniDisolveSb.Append(Convert.ToString(width, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(5);
                            aniDisolveSb.Append("\" />\r\n");


                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(startX, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(Convert.ToString(width, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(5);
                            aniSb.Append("\" />\r\n");
                        }
                        else
                        {
                            // Only x is random for vertical bars; every bar starts at startY and
                            // spans the full height.
                            x = r.Next(Convert.ToInt32(startX), Convert.ToInt32(endX));
                            aniDisolveSb.Append("	<Rect pos=\"");
                            aniDisolveSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(startY, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                            aniDisolveSb.Append(5);
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(height, extraTags.Provider));
                            aniDisolveSb.Append("\" />\r\n");


                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(startY, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(5);
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(height, extraTags.Provider));
                            aniSb.Append("\" />\r\n");
                        }
                    }
                    // Saves this frame's collected bars for the next frame and clears the
                    // collector.
                    arr.Add(aniDisolveSb.ToString());
                    aniDisolveSb.Remove(0, aniDisolveSb.Length);
                }//isexit
                else
                {
                    // Uses the same bar generation as the exit branch, without the rectangle over
                    // the whole box.
                    for (int j = 0; j <= step; j++)
                    {

                        if (j == 0 && arr.Count > 0)
                        {
                            aniSb.Append(arr[j].ToString());
                            aniDisolveSb.Append(arr[j].ToString());
                            arr.RemoveAt(0);
                        }
                        if (type == "across")
                        {
                            y = r.Next(Convert.ToInt32(startY), Convert.ToInt32(endY));
                            aniDisolveSb.Append("	<Rect pos=\"");
                            aniDisolveSb.Append(Convert.ToString(startX, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                            aniDisolveSb.Append(Convert.ToString(width, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(5);
                            aniDisolveSb.Append("\" />\r\n");


                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(startX, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(y, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(Convert.ToString(width, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(5);
                            aniSb.Append("\" />\r\n");
                        }
                        else
                        {
                            x = r.Next(Convert.ToInt32(startX), Convert.ToInt32(endX));
                            aniDisolveSb.Append("	<Rect pos=\"");
                            aniDisolveSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(startY, extraTags.Provider));
                            aniDisolveSb.Append("\" size=\"");
                            aniDisolveSb.Append(5);
                            aniDisolveSb.Append(",");
                            aniDisolveSb.Append(Convert.ToString(height, extraTags.Provider));
                            aniDisolveSb.Append("\" />\r\n");


                            aniSb.Append("	<Rect pos=\"");
                            aniSb.Append(Convert.ToString(x, extraTags.Provider));
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(startY, extraTags.Provider));
                            aniSb.Append("\" size=\"");
                            aniSb.Append(5);
                            aniSb.Append(",");
                            aniSb.Append(Convert.ToString(height, extraTags.Provider));
                            aniSb.Append("\" />\r\n");
                        }
                    }
                    arr.Add(aniDisolveSb.ToString());
                    aniDisolveSb.Remove(0, aniDisolveSb.Length);
                }

                // Closes the shape and places the clip under a Mask with the same id, centred on
                // the box.
                aniSb.Append("</Shape>\r\n");
                aniSb.Append("<Mask id=\"maskingShapeId_");
                aniSb.Append(layer);
                aniSb.Append("_");
                aniSb.Append(MaskId);
                aniSb.Append("\">\r\n");
                aniSb.Append("<Place id=\"");
                aniSb.Append(clipName);
                aniSb.Append("Clip_");
                aniSb.Append(layer);
                aniSb.Append("\" pos=\"");
                aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                aniSb.Append(",");
                aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                aniSb.Append("\" placepoint=\"center\" angle=\"");
                aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                aniSb.Append("\" alpha=\"100\" />\r\n");
                aniSb.Append("</Mask>\r\n");
                // The last frame stops playback and closes the MovieClip.
                if (i == (framecount))
                    aniSb.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    aniSb.Append("</frame>\r\n");
            }
            // Appends to any markup already stored at startFrame, or adds a new entry.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + aniSb;
            else
                annimatedFrames.Add(startFrame, aniSb.ToString());
            aniSb.Remove(0, aniSb.Length);
            // Stops the sound at endFrame when the file exists.
            if (File.Exists(soundPath))
                aniSb.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // The final placement after the effect: transparent after an exit, opaque after an
            // entry.
            if (isExit)
            {
                aniSb.Append("<Remove depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" /><Place id=\"");
                aniSb.Append(clipName);
                aniSb.Append("Clip_");
                aniSb.Append(layer);
                aniSb.Append("\" depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" pos=\"");
                aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                aniSb.Append(",");
                aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                aniSb.Append("\" placepoint=\"center\" angle=\"");
                aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                aniSb.Append("\" alpha=\"0\" />");
            }
            else
            {
                aniSb.Append("<Remove depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" /><Place id=\"");
                aniSb.Append(clipName);
                aniSb.Append("Clip_");
                aniSb.Append(layer);
                aniSb.Append("\" depth=\"");
                aniSb.Append(layer);
                aniSb.Append("\" pos=\"");
                aniSb.Append(Convert.ToString(startX + width / 2, extraTags.Provider));
                aniSb.Append(",");
                aniSb.Append(Convert.ToString(startY + height / 2, extraTags.Provider));
                aniSb.Append("\" placepoint=\"center\" alpha=\"100\" angle=\"");
                aniSb.Append(Convert.ToString(angle, extraTags.Provider));
                aniSb.Append("\" />");
            }
            // Merges the final placement into endFrame, using the same rule as at startFrame.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + aniSb;
            else
                annimatedFrames.Add(endFrame, aniSb.ToString());
            aniSb.Remove(0, aniSb.Length);
            if (aniSb != null)
                aniSb = null;
        }

        /// <summary>
        /// Collects the same inputs as CreateMMLForRandomBar for a strips effect, reduces the
        /// direction to one of four short names, and passes everything to strips.
        /// </summary>
        private static void CreateMMLForStrips(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect effect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (effect.soundEffectName.Length > 0)
                soundPath = effect.soundEffectName.ToString();
            PositionObjects objpo = tempAnim.positionForModifiedClip;
            double left = objpo.left;
            double top = objpo.top;
            double width = objpo.width;
            double height = objpo.height;
            double angle = tempAnim.rotation;
            // This framecount is not passed on or used.
            int framecount = endFrame - startFrame;

            string type = "";
            // animation2000 names are first turned into the direction names, so both sources reach
            // the second switch in one scheme. If animation2000 is set but not one of these four,
            // type stays empty and the after-effect direction is not read.
            if (animation2000.Length > 0)
            {
                switch (animation2000)
                {
                    case "ppEffectStripsRightDown":
                        type = "msoAnimDirectionDownRight";
                        break;

                    case "ppEffectStripsLeftDown":
                        type = "msoAnimDirectionDownLeft";
                        break;

                    case "ppEffectStripsLeftUp":
                        type = "msoAnimDirectionUpLeft";
                        break;

                    case "ppEffectStripsRightUp":
                        type = "msoAnimDirectionUpRight";
                        break;
                }
            }
            else
            {
                AfterEffectParameters afteffect = tempAnim.GetAfterEffectParamsValue;
                type = afteffect.direction;
            }

            // Maps the four diagonal directions to short names; DownRight becomes "RightDown",
            // while the other three keep their order. Unmatched values, including an empty string,
            // pass to strips unchanged.
            switch (type)
            {
                case "msoAnimDirectionDownRight":
                    type = "RightDown";
                    break;

                case "msoAnimDirectionDownLeft":
                    type = "DownLeft";
                    break;

                case "msoAnimDirectionUpLeft":
                    type = "UpLeft";
                    break;

                case "msoAnimDirectionUpRight":
                    type = "UpRight";
                    break;
            }
            strips(layer, startFrame, endFrame, left, top, width, height, type, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }
    }
}
