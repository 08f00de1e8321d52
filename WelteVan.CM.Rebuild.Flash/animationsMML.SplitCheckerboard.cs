/*
 * Generates frame-by-frame movie markup for wipe-style reveals of one shape. Each effect becomes a
 * movie clip whose frames place the shape under a freshly drawn rectangle mask, so only the
 * covered part shows; the covered area grows for an entrance and shrinks for an exit.
 * CreateMMLForCheckerBoard reads position, rotation, sound and direction from an animation record
 * and passes them to checkerBoard, while splitMask takes the geometry directly. Both drawing
 * methods write two strings into the shared frame table: the whole clip under the start frame, and
 * under the end frame a closing block that stops the sound and leaves the shape shown or hidden at
 * its layer. Every frame bumps the shared MaskId counter to name its mask shape, and the shared
 * clipName prefix names the masked clip.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;

namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// converts powerpoint animations to mml animations and considered actions to animations
    /// </summary>
    partial class animationsMML
    {
        #region masking methods
        /// <summary>
        /// Draws a two-band split mask over the shape's box for endFrame - startFrame + 1 frames.
        /// The type is compared without case: horizontalin and horizontalout move the bands along
        /// the height, verticalin and verticalout along the width, and any other value leaves the
        /// mask shape with no rectangles. "in" moves the band edges toward the middle line and
        /// "out" moves them toward the box edges; isExit decides whether the covered area grows or
        /// shrinks and whether the shape ends hidden.
        /// </summary>
        private static void splitMask(int layer, int startFrame, int endFrame, double startX, double startY,
            double width, double height, string type, double angle, bool isExit,
            ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            // One builder is used twice: first for the clip stored at startFrame, then, after
            // clearing, for the closing block stored at endFrame.
            StringBuilder builder = new StringBuilder();
            double numOfframes = endFrame - startFrame;
            int frameCnt = startFrame;
            // Per-frame step of each band is half the box divided by the number of steps, rounded
            // to two decimals, and a zero-length span divides by 1. Example: width 300 over 10
            // frames gives masksplitH = 15, so at i = 4 a vertical band is 60 wide.
            double masksplitH = Math.Round(width / 2 / ((numOfframes == 0) ? 1 : numOfframes), 2);
            double masksplitV = Math.Round(height / 2 / ((numOfframes == 0) ? 1 : numOfframes), 2);

            //to draw fram with given no of frames
            for (int i = 0; i <= numOfframes; i++)
            {
                // Bumped before each frame so each mask shape id, built from layer and MaskId,
                // differs from the previous frame's and from other masks drawn through the same
                // counter.
                MaskId++;
                // The first frame clears whatever sits at this layer and opens the movie clip that
                // takes its place; the clip is closed after the last frame.
                if (i == 0)
                {
                    builder.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                        "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                builder.Append("<frame>\r\n");
                // The sound starts streaming on the first frame only, and only if a file exists at
                // soundPath; the closing block stops it.
                if (i == 0 && File.Exists(soundPath))
                    builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                // Each later frame first removes the previous frame's content before drawing the
                // next mask step.
                if (i != 0)
                    builder.Append("<Remove />\r\n");
                builder.Append("<Shape id=\"maskingShapeId_" + layer + "_" + 
                    MaskId + "\" flags=\"mask\" >\r\n");
                builder.Append("<FillColor color=\"0xF00000\"/>\r\n");
                // A band size that comes out exactly 0 is written as 0.1, as on the first entrance
                // frame or the last exit frame of an even split.
                if (type.ToLower() == "horizontalin")
                {
                    if (isExit)
                    {
                        // Every number goes through extraTags.Provider, so its decimal separator
                        // and digits follow that provider rather than the thread's culture. Exit:
                        // the upper band's top edge moves down by masksplitV*i while its bottom
                        // stays on the middle line, and the lower band starts on the middle line
                        // and shrinks from below. Example: height 100 over 10 frames (step 5), i =
                        // 4: upper band at startY+20, 30 tall; lower band at startY+50, 30 tall.
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY + masksplitV * i, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString((((height / 2) - (masksplitV * i)) == 0 ? 0.1 : (height / 2) - (masksplitV * i)), extraTags.Provider) + "\" />\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY + (height / 2), extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString((((height / 2) - (masksplitV * i)) == 0 ? 0.1 : (height / 2) - (masksplitV * i)), extraTags.Provider) + "\" />\r\n");
                    }
                    else
                    {
                        // Entrance: the upper band grows down from the top edge, masksplitV*i
                        // tall.
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString(((masksplitV * i) == 0 ? 0.1 : masksplitV * i), extraTags.Provider) + "\"/>\r\n");
                        // While masksplitV*i is under half the height, the lower band sits
                        // masksplitV*i above the bottom edge, drawn 4 wider and (masksplitV+2)*i
                        // tall, so it reaches past the bottom edge. Example: height 100, step 5, i
                        // = 4: band at startY+80, 28 tall. At i = 10 the else branch puts it on
                        // the middle line, 50 tall, and the two bands cover the box.
                        if ((startY + height / 2) < (startY + height - (masksplitV * i)))
                        {
                            builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                            Convert.ToString(startY + height - masksplitV * i, extraTags.Provider) + "\" size=\"" +
                            Convert.ToString(width + 4, extraTags.Provider) + "," + 
                                Convert.ToString((((masksplitV + 2) * i) == 0 ? 0.1 : (masksplitV + 2) * i), extraTags.Provider) + "\"/>\r\n");
                        }
                        else
                        {
                            builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                            Convert.ToString(startY + height / 2, extraTags.Provider) + "\" size=\"" +
                            Convert.ToString(width, extraTags.Provider) + "," +
                            Convert.ToString(((masksplitV * i) == 0 ? 0.1 : masksplitV * i), extraTags.Provider) + "\"/>\r\n");
                        }
                    }
                }
                else if (type.ToLower() == "horizontalout")
                {
                    // Exit: the upper band keeps its top at startY and the lower band keeps its
                    // bottom at startY+height, so a gap opens from the middle. Example: height
                    // 100, step 5, i = 4: bands cover 0 to 30 and 70 to 100.
                    if (isExit)
                    {
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY,extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString((((height / 2) - (masksplitV * i)) == 0 ? 0.1 : (height / 2) - (masksplitV * i)), extraTags.Provider) + "\" />\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY + (height / 2) + (masksplitV * i), extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString((((height / 2) - (masksplitV * i)) == 0 ? 0.1 : (height / 2) - (masksplitV * i)), extraTags.Provider) + "\" />\r\n");
                    }
                    else
                    {
                        // Entrance: both bands start on the middle line and grow outward, the
                        // upper one by moving its top edge up.
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY + (height / 2) - (masksplitV * i), extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString(((masksplitV * i) == 0 ? 0.1 : masksplitV * i), extraTags.Provider) + "\"/>\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY + height / 2, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(width, extraTags.Provider) + "," + 
                        Convert.ToString(((masksplitV * i) == 0 ? 0.1 : masksplitV * i), extraTags.Provider) + "\"/>\r\n");
                    }
                }
                else if (type.ToLower() == "verticalin")
                {
                    // Exit along the width: the left band's left edge moves right by masksplitH*i
                    // and the right band starts at the middle and narrows, so the visible part
                    // closes toward the vertical middle line.
                    if (isExit)
                    {
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + masksplitH * i, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((width / 2) - (masksplitH * i)) == 0 ? 0.1 : (width / 2) - (masksplitH * i), extraTags.Provider) + "," + 
                        Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((width / 2) - (masksplitH * i)) == 0 ? 0.1 : (width / 2) - (masksplitH * i), extraTags.Provider) + "," + 
                        Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entrance: the bands grow inward from the left and right edges, each
                        // masksplitH*i wide, meeting at the middle on the last frame when the step
                        // divides evenly.
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString((masksplitH * i) == 0 ? 0.1 : masksplitH * i, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + width - (masksplitH * i), extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString((masksplitH * i) == 0 ? 0.1 : masksplitH * i, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                    }
                }
                else if (type.ToLower() == "verticalout")
                {
                    // Exit: the left band keeps its left edge and the right band keeps its right
                    // edge, so the gap between them widens from the middle.
                    if (isExit)
                    {
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((width / 2) - (masksplitH * i)) == 0 ? 0.1 : (width / 2) - (masksplitH * i), extraTags.Provider) + "," +
                        Convert.ToString(height,extraTags.Provider) + "\"/>\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + width / 2 + (masksplitH * i), extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((width / 2) - (masksplitH * i)) == 0 ? 0.1 : (width / 2) - (masksplitH * i), extraTags.Provider) + "," +
                        Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                    }
                    else
                    {
                        // Entrance: both bands start at the vertical middle line and grow outward
                        // to left and right.
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + width / 2 - (masksplitH * i), extraTags.Provider) + "," +
                        Convert.ToString(startY,extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((masksplitH * i) == 0 ? 0.1 :masksplitH * i), extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                        builder.Append("<Rect pos=\"" + Convert.ToString(startX + width / 2, extraTags.Provider) + "," +
                        Convert.ToString(startY, extraTags.Provider) + "\" size=\"" +
                        Convert.ToString(((masksplitH * i) == 0 ? 0.1 : masksplitH * i), extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\"/>\r\n");
                    }
                }
                builder.Append("</Shape>\r\n");
                // The Mask element names the shape just closed by its id, so the clip placed
                // inside shows only where that frame's rectangles are.
                builder.Append("<Mask id=\"maskingShapeId_" + layer + "_" + 
                    MaskId + "\">\r\n");
                // The clip is placed by its center at the middle of the box with the same rotation
                // on every frame, so only the mask changes from frame to frame.
                builder.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" alpha=\"100\" angle=\"" + 
                    Convert.ToString(angle, extraTags.Provider) + "\"" + " placepoint=\"center\" />\r\n");
                builder.Append("</Mask>\r\n");
                
                // The last frame stops playback so the clip holds the finished mask instead of
                // looping, then closes the movie clip.
                if (i == numOfframes)
                    builder.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    builder.Append("</frame>\r\n");
            }

            //to set movie clip values to hashtable
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] += "\r\n" + builder.ToString();
            else
                annimatedFrames.Add(startFrame, builder.ToString());

            // The clip has been stored under startFrame, appended after a line break to any markup
            // already at that key. The builder is then emptied for the closing block.
            builder.Remove(0, builder.Length);

            //to set movie clip end values to hashtable
            if (File.Exists(soundPath))
                builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // The closing block swaps the masked clip at this layer for a plain placement of the
            // same clip at the same center and angle: alpha 0 after an exit and 100 after an
            // entrance, so the shape stays hidden or shown once the effect is over.
            if (isExit)
                builder.Append("<Remove depth=\"" + layer + "\" />" +
                    "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) +
                    "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                builder.Append("<Remove depth=\"" + layer + "\" />" +
                    "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) +
                    "\" placepoint=\"center\" alpha=\"100\" angle=\"" + Convert.ToString(angle,extraTags.Provider) + "\" />");
            // Same merge rule as for the start frame. With startFrame == endFrame both strings
            // land under one key, the clip first and then the closing block.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] += "\r\n" + builder.ToString();
            else
                annimatedFrames.Add(endFrame, builder.ToString());

            builder.Remove(0, builder.Length);

            builder = null;
        }

        /// <summary>
        /// Turns an animation record into a checkerboard reveal. Box position and size come from
        /// positionForModifiedClip, rotation from rotation, the sound path from the after-effect's
        /// soundEffectName, and isExit from the record. The frames are written into annimatedFrames
        /// by checkerBoard.
        /// </summary>
        private static void CreateMMLForCheckerBoard(AnimationProperties tempAnim, int layer, int startFrame, int endFrame,
            ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            AfterEffect post = tempAnim.afterEffectObject;

            // soundEffectName is passed on as a file path; checkerBoard plays it only if a file
            // exists there.
            string SE = "";
            if (post.soundEffectName.Length > 0)
                SE = post.soundEffectName.ToString();

            PositionObjects positionForModifiedClip = tempAnim.positionForModifiedClip;
            double x = positionForModifiedClip.left;
            double y = positionForModifiedClip.top;
            double width = positionForModifiedClip.width;
            double height = positionForModifiedClip.height;
            double angle = tempAnim.rotation;

            int frameCount = endFrame - startFrame;

            string FilterValue = "";

            // A non-empty animation2000 value takes precedence over the direction stored in the
            // after-effect parameters.
            if (animation2000.Length > 0)
                FilterValue = animation2000;
            else
            {
                AfterEffectParameters effectParamters = tempAnim.GetAfterEffectParamsValue;
                FilterValue = effectParamters.direction;
            }


            // Maps both naming schemes onto the two layouts checkerBoard draws. Values not listed
            // pass through unchanged, and checkerBoard draws anything other than "across" in the
            // vertical layout.
            switch (FilterValue)
            {
                case "msoAnimDirectionHorizontal":
                    FilterValue = "across";
                    break;

                case "msoAnimDirectionVertical":
                    FilterValue = "vertical";
                    break;

                case "ppEffectCheckerboardAcross":
                    FilterValue = "across";
                    break;

                case "ppEffectCheckerboardDown":
                    FilterValue = "vertical";
                    break;


            }

            checkerBoard(layer, startFrame, endFrame, x, y, width, height, FilterValue, angle, tempAnim.isExit, ref annimatedFrames, SE, extraTags);

        }

        /// <summary>
        /// Draws a checkerboard mask: the box is cut into cells in staggered rows or columns, and
        /// over endFrame - startFrame + 1 frames every cell grows from almost nothing for an
        /// entrance or shrinks from full size for an exit. Framing, sound, the centered clip
        /// placement and the two table entries follow the same rules as splitMask.
        /// </summary>
        private static void checkerBoard(int layer, int startFrame, int endFrame, double startX, double startY,
            double width, double height, string type, double angle, bool isExit,
            ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder builder = new StringBuilder();
            double numOfframes = endFrame - startFrame;
            int frameCnt = startFrame;
            int checkerBoardSplitCountInLine=0;

            // The across layout uses cells one eighth of the box wide and any other layout one
            // fourteenth; cells are always one sixth of the box tall. Example: an 800 by 600 box
            // gives 100 by 100 cells across, or 57.143 by 100 vertical.
            double widthSplit=0;
            if (type.ToLower() == "across")
                widthSplit = Math.Round(width / 8, 3);
            else
                widthSplit = Math.Round(width / 14, 3);

            double heightSplit = Math.Round(height / 6, 3);


            // Per-frame growth of one cell, rounded to two decimals, with a zero-length span
            // divided by 1. Example: a 100-wide cell over 10 frames grows 10 per frame.
            double widthSplitOverNumOfFrames = Math.Round(widthSplit / ((numOfframes == 0) ? 1 : numOfframes), 2);
            double heightSplitOverNumOfFrames = Math.Round(heightSplit / ((numOfframes == 0) ? 1 : numOfframes), 2);

            //to draw fram with given no of frames
            for (int i = 0; i <= numOfframes; i++)
            {
                MaskId++;
                if (i == 0)
                {
                    builder.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                        "<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                builder.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                    builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                if (i != 0)
                    builder.Append("<Remove />\r\n");
                builder.Append("<Shape id=\"maskingShapeId_" + layer + "_" +
               MaskId + "\" flags=\"mask\" >\r\n");
                builder.Append("<FillColor color=\"0xF00000\"/>\r\n");
                if (type.ToLower() == "across")
                {
                    

                    // Six rows stacked down from startY, each heightSplit tall.
                    for (int k = 1; k <= 6; k++)
                    {
                        checkerBoardSplitCountInLine = 0;
                        double startXFor = 0;
                        int maxSplits = 8;
                        bool isRunOnce = true;
                        // The loop condition reads maxSplits on every pass, so raising it to 9
                        // during an even row's first pass gives that row 10 cells instead of 9.
                        for (int j = 0; j <= maxSplits; j++)
                        {
                            // Even rows count from j - 1 starting at startX - widthSplit/2, so
                            // they sit half a cell off the odd rows. Example: startX 0, cell 100:
                            // odd rows have cells at 0, 100, …, 800; even rows at -150, -50, …,
                            // 750.
                            if (k % 2 == 0)
                            {
                                if (isRunOnce)
                                {
                                    maxSplits = 9;
                                    isRunOnce = false;
                                }
                                checkerBoardSplitCountInLine = j - 1;
                                startXFor = startX - widthSplit / 2;
                            }
                            else
                            {
                                checkerBoardSplitCountInLine = j;
                                startXFor = startX;
                            }
                            // Exit: each cell keeps its left edge and narrows by
                            // widthSplitOverNumOfFrames per frame. On the last frame of an even
                            // split it reaches 0 (100 - 10·10).
                            if (isExit)
                            {
                                builder.Append("\t<Rect pos=\"" + Convert.ToString(startXFor + checkerBoardSplitCountInLine * widthSplit, extraTags.Provider) + "," +
                                Convert.ToString(startY + (k - 1) * heightSplit, extraTags.Provider) + "\" size=\"" +
                              Convert.ToString(widthSplit - (widthSplitOverNumOfFrames * i), extraTags.Provider) + "," + Convert.ToString(heightSplit, extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {
                                // Entrance: the width grows from 0.1 at frame 0 to about one full
                                // cell on the last frame.
                                builder.Append("\t<Rect pos=\"" + Convert.ToString(startXFor + checkerBoardSplitCountInLine * widthSplit, extraTags.Provider) + "," +
                                Convert.ToString(startY + (k - 1) * heightSplit, extraTags.Provider) + "\" size=\"" +
                              Convert.ToString(((widthSplitOverNumOfFrames * i) == 0 ? 0.1 : widthSplitOverNumOfFrames * i), extraTags.Provider) + "," + Convert.ToString(heightSplit, extraTags.Provider) + "\" />\r\n");
                            }

                        }
                        // The blank line only separates rows in the output text.
                        builder.Append("\r\n");

                    }
                }
                else
                {

                    // Vertical layout: 7 rows of 15 columns, each cell heightSplit tall, counted
                    // down from startY.
                    for (int k = 1; k <= 7; k++)
                    {
                        checkerBoardSplitCountInLine = 0;
                        double startYFor = 0;
                        for (int j = 0; j <= 14; j++)
                        {
                            // Even columns are raised by half a cell against odd ones, which
                            // staggers the pattern; the k == 1 branch gives the same value as the
                            // general formula because (k - 1) is 0. Example: startY 0, cell height
                            // 100: even-column cells start at -50, 50, …; odd-column cells at 0,
                            // 100, ….
                            if (j % 2 == 0)
                            {
                                if (k == 1)
                                    startYFor = startY - heightSplit / 2;
                                else
                                    startYFor = startY - heightSplit / 2 + (k - 1) * heightSplit;
                            }
                            else
                            {
                                startYFor = startY + (k - 1) * heightSplit;
                            }
                            // Exit: each cell keeps its top edge and loses
                            // heightSplitOverNumOfFrames of height per frame.
                            if (isExit)
                            {
                                builder.Append("\t<Rect pos=\"" + Convert.ToString(startX + j * widthSplit, extraTags.Provider) + "," +
                                Convert.ToString(startYFor, extraTags.Provider) + "\" size=\"" +
                              Convert.ToString(widthSplit, extraTags.Provider) + "," + Convert.ToString(heightSplit - (heightSplitOverNumOfFrames * i), extraTags.Provider) + "\" />\r\n");
                            }
                            else
                            {
                                // Entrance: each cell keeps its top edge and its height grows from
                                // 0.1 at frame 0.
                                builder.Append("\t<Rect pos=\"" + Convert.ToString(startX + j * widthSplit, extraTags.Provider) + "," +
                                Convert.ToString(startYFor, extraTags.Provider) + "\" size=\"" +
                              Convert.ToString(widthSplit, extraTags.Provider) + "," + Convert.ToString(((heightSplitOverNumOfFrames * i) == 0 ? 0.1 : heightSplitOverNumOfFrames * i), extraTags.Provider) + "\" />\r\n");
                            }
                        }
                        builder.Append("\r\n");

                    }
                }
                builder.Append("</Shape>\r\n");
                // As in splitMask, the Mask names this frame's shape, so the centered, rotated
                // clip shows only through the cells.
                builder.Append("<Mask id=\"maskingShapeId_" + layer + "_" +
                    MaskId + "\">\r\n");
                builder.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) + "\" placepoint=\"center\" angle=\"" + 
                    Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
                builder.Append("</Mask>\r\n");

                // The last frame stops playback so the finished checkerboard is held, then closes
                // the movie clip.
                if (i == numOfframes)
                    builder.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    builder.Append("</frame>\r\n");
            }


            //to set movie clip values to hashtable
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] += "\r\n" + builder.ToString();
            else
                annimatedFrames.Add(startFrame, builder.ToString());

            // The clip is now stored under startFrame with the same append rule as splitMask, and
            // the builder is emptied for the closing block.
            builder.Remove(0, builder.Length);
            //to set movie clip end values to hashtable
            if (File.Exists(soundPath))
                builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // After an exit the clip is left in place at alpha 0 and after an entrance at alpha
            // 100, at the box center with the same angle.
            if (isExit)
                builder.Append("<Remove depth=\"" + layer + "\" />" +
                    "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) +
                    "\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");
            else
                builder.Append("<Remove depth=\"" + layer + "\" />" +
                    "<Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" +
                    Convert.ToString(startX + width / 2, extraTags.Provider) + "," + Convert.ToString(startY + height / 2, extraTags.Provider) +
                    "\" placepoint=\"center\" alpha=\"100\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
            // The closing block is appended after a line break to any markup already stored at
            // endFrame.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] += "\r\n" + builder.ToString();
            else
                annimatedFrames.Add(endFrame, builder.ToString());

            builder.Remove(0, builder.Length);

            builder = null;
        }
        #endregion

    }
}
