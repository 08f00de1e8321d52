/*
 * Generates Flash animation markup for a clip's entry and exit effects and stores it in a
 * Hashtable keyed by frame number. When several effects land on the same frame, their markup is
 * joined with line breaks rather than replaced. Each CreateMMLFor... method reads the clip's final
 * position, rotation, sound name and path parameters from AnimationProperties, turns them into
 * centre or corner coordinates, and hands them to zoomMML, glideMML, flyMML or AnimationStarMML.
 * The static clipName, slideWidth and slideHeight are shared by every call and read at call time,
 * so they must hold the current clip's values before generation starts.
 */
using WelteVan.APException;
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace WelteVan.CM.Rebuild.Flash
{
    #region Animations
    partial class animationsMML
    {
        #region Fields
        /// <summary>
        /// Prefix of every placed symbol id, which is built as clipName + "Clip_" + layer; for
        /// example, clipName "intro" on layer 3 gives "introClip_3".
        /// </summary>
        internal static string clipName = string.Empty;
        #endregion

        #region Faded Zoom Effects
        /// <summary>
        /// Centres the zoom on the clip: with Left 100, Width 50, Top 40 and Height 20, the centre
        /// is (125, 50). Exit and entry differ only in the arguments handed to zoomMML: exit passes
        /// 0, "OUT" and true, while entry passes 0.4, "out" and false.
        /// </summary>
        private static void CreateMMLForFadedZoomEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref System.Collections.Hashtable annimatedFrames, string effectType, ExtraTags extraTags)
        {
            AfterEffect tempEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempEffect.soundEffectName.Length > 0)
                soundPath = tempEffect.soundEffectName.ToString();

            PositionObjects tempFinalPosition = tempAnim.positionForModifiedClip;
            double x = tempFinalPosition.Left + tempFinalPosition.Width / 2;
            double y = tempFinalPosition.Top + tempFinalPosition.Height / 2;
            double width = tempFinalPosition.Width;
            double height = tempFinalPosition.Height;
            double rotation = tempAnim.Rotation;

            if(tempAnim.isExit)
                zoomMML(layer, startFrame, endFrame, x, y, width, height, slideWidth, slideHeight, 0, 1, "OUT", true, ref annimatedFrames, rotation, 100, soundPath, extraTags);
            else
                zoomMML(layer, startFrame, endFrame, x, y, width, height, slideWidth, slideHeight, 0.4, 1, "out", false, ref annimatedFrames, rotation, 100, soundPath, extraTags);

        }
        #endregion
        #region Fade Effects

        /// <summary>
        /// Unlike the zoom, the glide is anchored at the clip's top-left corner (the left and top
        /// fields, with placepoint "left" in the markup) rather than at its centre.
        /// </summary>
        private static void CreateMMLForGlideEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref System.Collections.Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempEffect = tempAnim.afterEffectObject;
            // Stays empty when no sound is named. glideMML emits audio tags only when
            // File.Exists(soundPath) is true, so a name pointing at an absent file produces no
            // audio.
            string soundPath = "";
            if (tempEffect.soundEffectName.Length > 0)
                soundPath = tempEffect.soundEffectName.ToString();

            PositionObjects tempFinalPosition = tempAnim.positionForModifiedClip;
            double startX = tempFinalPosition.left;
            double startY = tempFinalPosition.top;
            double width = tempFinalPosition.width;
            double height = tempFinalPosition.height;
            double rotation = tempAnim.Rotation;

            glideMML(layer, startFrame, endFrame, startX, startY, width, height, tempAnim.isExit, rotation, ref annimatedFrames, soundPath, extraTags);

        }

        /// <summary>
        /// Emits a MovieClip with one frame per step from startFrame to endFrame, then a static
        /// placement at endFrame that holds the clip where the tween stopped. Over the steps the
        /// clip moves 20 units left, and its scale and alpha ramp up on entry and down on exit.
        /// With frames = 4 each step is 0.25 scale, 5 units and 25 alpha. Entry runs x = startX+20,
        /// +15, +10, +5 with alpha 0, 25, 50, 100; exit runs startX, -5, -10, -15 with alpha 100,
        /// 75, 50, 0.
        /// </summary>
        private static void glideMML(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, bool isExit, double angle, ref System.Collections.Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder mmlComplete = new StringBuilder();
            int frames = (endFrame - startFrame);
            // The three per-step amounts are rounded to three decimals, and a zero-length effect
            // divides by 1 instead of 0.
            double motionSpeed = System.Math.Round((1.00 / ((frames == 0) ? 1 : frames)), 3);
            double xFrameDifference = System.Math.Round(20.00 / ((frames == 0) ? 1 : frames), 3);
            double alphaSpeed = System.Math.Round(100.00 / ((frames == 0) ? 1 : frames), 3);
            // With frames 0 the loop does not run, so no MovieClip is opened and only an empty
            // string (or an extra line break) is stored at startFrame.
            for (ushort i = 0; i < frames; i++)
            {
                if (i == 0)
                {
                    // The first step clears whatever already sits at this depth before opening the
                    // clip, so the new MovieClip takes its place.
                    mmlComplete.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");
                }
                mmlComplete.Append("<frame>\r\n");

                // The sound starts once, on the first step, as an ADPCM stream.
                if (i == 0 && File.Exists(soundPath))
                {
                    mmlComplete.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                }
                if (i != 0)
                {
                    mmlComplete.Append("<Remove />\r\n");
                }
                if (isExit)
                {
                    // The last exit step forces alpha to 0 so the clip ends fully invisible; 100 -
                    // alphaSpeed*(frames-1) alone would still leave one step's alpha (25 for 4
                    // frames).
                    if (i == (frames - 1))
                    {
                        mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX - xFrameDifference * i, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + Convert.ToString(1 - (motionSpeed * i), extraTags.Provider) + "," + 1 + @""" alpha=""" + 0 + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
                    }
                    else
                    {
                        mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX - xFrameDifference * i, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + Convert.ToString(1 - (motionSpeed * i), extraTags.Provider) + "," + 1 + @""" alpha=""" + Convert.ToString(100 - (alphaSpeed * i), extraTags.Provider) + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
                    }
                }
                else
                {
                    // The last entry step snaps to full scale and alpha 100, because
                    // motionSpeed*(frames-1) stops one step short (0.75 for 4 frames).
                    if (i == (frames - 1))
                    {
                        mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX + 20 - xFrameDifference * i, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + 1 + "," + 1 + @""" alpha=""" + 100 + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
                    }
                    else
                    {
                        mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX + 20 - xFrameDifference * i, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + Convert.ToString(motionSpeed * i, extraTags.Provider) + "," + 1 + @""" alpha=""" + Convert.ToString(alphaSpeed * i, extraTags.Provider) + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
                    }

                }
                // Only the last step stops the timeline and closes the MovieClip, so the loop must
                // reach frames - 1 for the opened tags to be closed.
                if (i == (frames - 1))
                {
                    mmlComplete.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                {
                    mmlComplete.Append("</frame>\r\n");
                }
            }

            // Merges rather than overwrites, because other effects may already have written markup
            // for this frame and Add would throw on the duplicate key.
            if (annimatedFrames[startFrame] != null)
            {
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + mmlComplete.ToString();
            }
            else
                annimatedFrames.Add(startFrame, mmlComplete.ToString());
            mmlComplete.Remove(0, mmlComplete.Length);
            // At endFrame the sound is stopped and the clip is placed again at its step frames - 1
            // position, so it stays where the tween left it.
            if (File.Exists(soundPath))
            {
                mmlComplete.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            }
            if (isExit)
            {
                mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX - xFrameDifference * (frames - 1), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + Convert.ToString(1 - (motionSpeed * (frames - 1)), extraTags.Provider) + "," + 1 + @""" alpha=""" + 0 + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
            }
            else
            {
                mmlComplete.Append("<Remove depth=\"" + layer + "\" />" + @"<Place id=""" + clipName + "Clip_" + layer + @""" placepoint=""left"" pos=""" + Convert.ToString(startX + 20 - xFrameDifference * (frames - 1), extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + @""" scale=""" + 1 + "," + 1 + @""" alpha=""" + 100 + @""" depth=""" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
            }

           
            if(annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + mmlComplete.ToString();
            else
                annimatedFrames.Add(endFrame, mmlComplete.ToString());
            mmlComplete.Remove(0, mmlComplete.Length);
            if (mmlComplete != null)
                mmlComplete = null;

        }
        #endregion

        /// <summary>
        /// Flies the clip's centre from the first motion path point to the last, treating every
        /// point as an offset from the centre. Each later point overwrites xTemp2 and yTemp2, so
        /// only the last one reaches flyMML. If the path yields a single point, the destination
        /// stays at the centre (offset 0,0).
        /// </summary>
        private static void CreateMMLForDiagonalDownRightEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref System.Collections.Hashtable annimatedFrames, ExtraTags extraTags)
        {

            //Load the audio object
            AfterEffect tempEffect = tempAnim.afterEffectObject;
            string soundPath = "";
            if (tempEffect.soundEffectName.Length > 0)
                soundPath = tempEffect.soundEffectName.ToString();


            PositionObjects tempFinalPosition = tempAnim.positionForModifiedClip;
            double startX = tempFinalPosition.left;
            double startY = tempFinalPosition.top;
            double width = tempFinalPosition.width;
            double height = tempFinalPosition.height;
            double rotation = tempAnim.Rotation;
            double x = startX + width / 2;
            double y = startY + height / 2;
            double xTemp1 = 0, yTemp1 = 0, xTemp2 = 0, yTemp2 = 0;
            AfterEffectParameters aep = tempAnim.afterEffectParams;
            ArrayList cordinatesList = new ArrayList();
            int noOfPoints = endFrame - startFrame;
            string[] cordinates = GetMotionPathPoints(aep.motionPathPoints, noOfPoints, x, x);
            for (int i = 0; i < cordinates.Length; i++)
            {
                string motionCord = cordinates[i];
                // Each point is an "x,y" string parsed with Double.Parse under the current
                // culture, whereas the markup output is formatted with extraTags.Provider.
                string[] cord = motionCord.Split(',');
                if (i == 0)
                {
                    xTemp1 = Double.Parse(cord[0]);
                    yTemp1 = Double.Parse(cord[1]);
                }
                else
                {
                    xTemp2 = Double.Parse(cord[0]);
                    yTemp2 = Double.Parse(cord[1]);
                }
                cordinatesList.Add((x + Double.Parse(cord[0])) + "," + (y + Double.Parse(cord[1])));
            }

            flyMML(layer, startFrame, endFrame, x + xTemp1, y + yTemp1, x + xTemp2, y + yTemp2, width, height, "center", rotation, false, ref annimatedFrames, soundPath, extraTags);
        }

        #region Star effects
        /// <summary>
        /// Moves the clip along every segment of the motion path, measured from its horizontal
        /// centre and its top edge. Each segment after the first point is cut into 20 equal steps,
        /// so a path of 3 points gives 1 + 2 × 20 = 41 positions, which AnimationStarMML spreads
        /// over endFrame - startFrame frames.
        /// </summary>
        private static void CreateMMLForPathPointStarEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref System.Collections.Hashtable annimatedFrames, ExtraTags extraTags)
        {
            PositionObjects tempFinalPosition = tempAnim.positionForModifiedClip;
            double startX = tempFinalPosition.left;
            double startY = tempFinalPosition.top;
            double width = tempFinalPosition.width;
            double height = tempFinalPosition.height;
            double rotation = tempAnim.Rotation;
            double x = startX + width / 2;
            double y = startY;
            double xTemp1 = 0, yTemp1 = 0, xTemp2 = 0, yTemp2 = 0;
            AfterEffectParameters aep = tempAnim.afterEffectParams;
            ArrayList cordinatesList = new ArrayList();
            int noOfPoints = endFrame - startFrame;
            string[] cordinates = GetMotionPathPoints(aep.motionPathPoints, noOfPoints, x, y);
            for (int i = 0; i < cordinates.Length; i++)
            {
                string motionCord = cordinates[i];
                string[] cord = motionCord.Split(',');
                if (i == 0)
                {
                    xTemp1 = x + Double.Parse(cord[0]);
                    yTemp1 = y + Double.Parse(cord[1]);
                    cordinatesList.Add(xTemp1 + "," + yTemp1);
                    
                }
                else
                {
                    xTemp2 = x + Double.Parse(cord[0]);
                    yTemp2 = y + Double.Parse(cord[1]);
                    // The segment's start is not added again, so consecutive segments share no
                    // duplicate position; this segment's end becomes the next segment's start.
                    CreatePointsForStarAnimation(ref cordinatesList, 20, xTemp1, yTemp1, xTemp2, yTemp2, extraTags);
                    xTemp1 = xTemp2;
                    yTemp1 = yTemp2;
                }
                
            }
            AnimationStarMML(layer, startFrame, noOfPoints, "center", rotation, ref annimatedFrames, cordinatesList, extraTags);
        }

        /// <summary>
        /// Appends noOfPoints evenly spaced positions, from one step past the start up to and
        /// including the end. For example, (0,0) to (40,20) in 20 steps adds (2,1), (4,2) ...
        /// (40,20). A count of 0 adds nothing.
        /// </summary>
        private static void CreatePointsForStarAnimation(ref System.Collections.ArrayList positionXY, int noOfPoints, double startX, double startY, double endX, double endY, ExtraTags extraTags)
        {
            double remainingX = (endX - startX) / noOfPoints;
            double remainingY = (endY - startY) / noOfPoints;
            for (int i = 1; i <= noOfPoints; i++)
            {
                positionXY.Add(Convert.ToString(startX + remainingX * i, extraTags.Provider) + "," + Convert.ToString(startY + remainingY * i, extraTags.Provider));
            }
        }

        /// <summary>
        /// Distributes the positions across frames, writing a Remove and Place pair for each
        /// position into that frame's entry, so several positions can share one frame.
        /// startPosition is the number of positions per frame, rounded up. For 41 positions over 10
        /// frames it is ceil(4.1) = 5, so positions 1-5 go to startFrame, 6-10 to the next frame,
        /// and 36-40 to startFrame + 7.
        /// </summary>
        private static void AnimationStarMML(int layer, int startFrame, int totalFrames, string placePoint, double angle, ref System.Collections.Hashtable annimatedFrames, ArrayList positionXY, ExtraTags extraTags)
        {

            StringBuilder mmlComplete = new StringBuilder();
            double startPosition = Math.Ceiling(System.Convert.ToDouble(positionXY.Count) / ((totalFrames == 0) ? 1 : totalFrames));
            // Starts at index 1, so the first path position is never written; an empty list gives
            // startPosition 0 and no iterations.
            for (int i = 1; i < positionXY.Count; i++)
            {
                mmlComplete.Append("<Remove depth=\"" + layer + "\"" + " /><Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\" pos=\"" + positionXY[i].ToString() + "\" depth=\"" + layer + "\"" + @" angle=""" + Convert.ToString(angle, extraTags.Provider) + @""" />");
                if (annimatedFrames[startFrame] != null)
                {
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + mmlComplete.ToString();
                }
                else
                {
                    annimatedFrames.Add(startFrame, mmlComplete.ToString());
                }
                mmlComplete.Remove(0, mmlComplete.Length);
                // Moves to the next frame after each block of startPosition positions. A
                // totalFrames of 0 counts as 1, which makes startPosition equal to the position
                // count and keeps every position on startFrame.
                if ((i % startPosition) == 0) startFrame++;
            }
            if (mmlComplete != null)
                mmlComplete = null;
            if (positionXY != null)
                positionXY = null;
        }
        #endregion
    }
    #endregion
}
