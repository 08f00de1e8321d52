/*
 * Turns each slide-show animation effect into Flash movie-clip markup and stores it in a Hashtable
 * keyed by frame number. Each CreateMMLFor… entry point reads the shape's box, rotation and
 * optional sound from the AnimationProperties. It then picks start and end points and hands them
 * to a shared generator: ascendMML, riseUpMML or spinnerMML here, or flyMML and fadeMML elsewhere
 * in the class. The generators first build one attribute string per step. They then wrap those
 * strings in a MovieClip written under startFrame, and a final placement (plus an audio stop)
 * under endFrame. Several effects that land on the same frame number are joined with line breaks
 * rather than overwritten.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WelteVan.CM.Rebuild.Flash;

namespace WelteVan.CM.Rebuild.Flash
{
    partial class animationsMML
    {
        #region CrawlEffects
        /// <summary>
        /// Crawl entrance or exit: works out a direction name, then has flyMML slide the shape
        /// between an off-slide point and (left, top). An entrance runs from off-slide to the
        /// shape's place, and an exit runs from the shape's place to off-slide. Unlike the other
        /// entry points, this one keeps endFrame as given and uses left/top unchanged rather than
        /// the shape's centre.
        /// </summary>
        private static void CreateCrawlEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, double left, double top, double width, double height, string placePoint, ref Hashtable annimatedFrames, string directionType, string soundPath, ExtraTags extraTags)
        {
            // The shape's own rotation is passed through unchanged, so the clip keeps its angle
            // while it moves.
            double rotation = tempAnim.Rotation;
            // a given direction type is used instead of the after effect's direction
            if (directionType.Length > 0)
            {
                // Maps the ppEffectCrawlFrom… names onto the msoAnimDirection… names used below.
                // Any other non-empty value passes through as it is, and is then only drawn if it
                // already matches one of the direction cases.
                switch (directionType)
                {
                    case "ppEffectCrawlFromRight":
                        directionType = "msoAnimDirectionRight";
                        break;
                    case "ppEffectCrawlFromDown":
                        directionType = "msoAnimDirectionDown";
                        break;
                    case "ppEffectCrawlFromUp":
                        directionType = "msoAnimDirectionUp";
                        break;
                    case "ppEffectCrawlFromLeft":
                        directionType = "msoAnimDirectionLeft";
                        break;
                }
            }
            else
            {
                // With no direction type given, the direction comes from the after-effect
                // parameters instead.
                AfterEffectParameters tempAfterEffectParams = tempAnim.GetAfterEffectParamsValue;
                directionType = tempAfterEffectParams.Direction;
            }

            // Each case gives one off-slide point, used as the start for an entrance and the end
            // for an exit. A direction that matches no case writes no markup at all.
            switch (directionType)
            {
                // Example for a slide 720 wide: an entrance starts at x = 720 and ends at left. An
                // exit ends at x = 734, so the shape finishes 14 units past the right edge.
                case "msoAnimDirectionRight":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, slideWidth + 14, top, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags); 
                    else
                        flyMML(layer, startFrame, endFrame, slideWidth, top, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags); 
                    break;
                // Diagonal cases move both coordinates at once. DownRight uses the bottom-right
                // corner (slideWidth, slideHeight) as the off-slide point.
                case "msoAnimDirectionDownRight":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, slideWidth, slideHeight, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags); 
                    else
                        flyMML(layer, startFrame, endFrame, slideWidth, slideHeight, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;
                case "msoAnimDirectionUpRight":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, slideWidth, -height, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, slideWidth, -height, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;
                // Down-left moves to x = -width, just off the left edge, and to slideHeight +
                // height below the bottom.
                case "msoAnimDirectionDownLeft":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, -width, slideHeight + Convert.ToDouble(height), width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, -width, slideHeight + Convert.ToDouble(height), left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;
                case "msoAnimDirectionUpLeft":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, -width, -height, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, -width, -height, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;
                case "msoAnimDirectionDown":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, left, slideHeight, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, left, slideHeight, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;
                // Up uses y = -height, which puts the whole shape just above the top edge while x
                // stays at left.
                case "msoAnimDirectionUp":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, left, -height, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, left, -height, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags) ;
                    break;
                // Left uses x = -width, so the shape sits just off the left edge while y stays at
                // top.
                case "msoAnimDirectionLeft":
                    if (tempAnim.isExit)
                        flyMML(layer, startFrame, endFrame, left, top, -width, top, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
                    else
                        flyMML(layer, startFrame, endFrame, -width, top, left, top, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
                    break;

            }
        }
        #endregion
        #region ascendEffect

        /// <summary>
        /// Ascend: moves the shape 54 units vertically around its centre while fading it in or out,
        /// through ascendMML.
        /// </summary>
        private static void CreateMMLForAscendEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            // soundPath stays empty unless a sound effect is named. The generator only writes
            // Audio tags when File.Exists finds the path.
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double rotation = tempAnim.Rotation;

            #region getCenterPoint for the shape
            //getting the width and height of the object
            double clipLeft = objPosition.left + (objPosition.width / 2.0);
            // Positions are taken at the shape's centre. For example, left 100 and width 200 give
            // clipLeft 200, and the same is done for top and height.
            double clipTop = objPosition.top + (objPosition.height / 2.0);
            
            double width = objPosition.width;
            double height = objPosition.height;

            #endregion getCenterPoint for the shape

            // "center" makes the placed clip use these centre coordinates as its anchor point.
            string placePoint = "center";
            // endFrame is an absolute frame number. With the default of 20 and a startFrame of 5,
            // the effect runs for 15 steps.
            if (endFrame == 0) endFrame = 20;
            // An entrance starts 54 units below the centre (a larger y) and rises to it. An exit
            // starts at the centre and sinks 54 units.
            if(tempAnim.isExit)
              ascendMML(layer, startFrame, endFrame, clipLeft, clipTop, clipLeft, clipTop + 54, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags); 
            else
                ascendMML(layer, startFrame, endFrame, clipLeft, clipTop + 54, clipLeft, clipTop, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
        }


        /// <summary>
        /// Moves a clip vertically from startY to endY at a fixed x (startX) while changing its
        /// alpha. First it builds one attribute string per step. Then it writes a MovieClip of
        /// those frames under startFrame, and a final placement under endFrame.
        /// </summary>
        private static void ascendMML(int layer, int startFrame, int endFrame, double startX, double startY, double endX, double endY, double width, double height, string placePoint, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            #region Declarations
            ArrayList effectClipMML = new ArrayList();
            StringBuilder frameData = new StringBuilder();
            // The step count is the gap between the two frame numbers. The loop below produces
            // noOfFrames + 1 frames, counting both ends.
            int noOfFrames = endFrame - startFrame;
            double transparency = 0;
            // This is integer division: 20 frames give a step of 5, while 30 frames give 3, so
            // alpha can fall short of 100 before the last frame.
            double fadeTransparency = 100 / (noOfFrames == 0 ? 1 : noOfFrames);
            double xPosition = startX;
            double yPosition = 0;
            // Example: 20 frames and endY - startY = -54 give -2.7 per frame, so frame 20 lands
            // exactly on endY.
            double speedPerFrame_Y = Math.Round(((endY - startY) / (noOfFrames == 0 ? 1 : noOfFrames)), 2);

            #endregion

            // The loop runs from i = 0 to noOfFrames inclusive, so both the start and the end
            // positions become frames.
            for (int i = 0; i <= noOfFrames; i++)
            {
                // With zero frames the single frame is placed at startY + (endY - startY), which
                // is the end point.
                if (noOfFrames == 0) yPosition = startY + speedPerFrame_Y; else
                    yPosition = startY + speedPerFrame_Y * i;

                // For an exit, alpha falls as 100 - i * step. It is 0 when the whole box is off
                // the slide, and 0 on the last frame.
                if (isExit)
                    if (xPosition + width < 0 || xPosition > slideWidth) transparency = 0; else
                        if (yPosition + height < 0 || yPosition > slideHeight) transparency = 0; else
                            if (i == noOfFrames) transparency = 0; else
                                transparency = 100 - (i * fadeTransparency);
                else
                    if (xPosition < 0 || xPosition > slideWidth) transparency = 0; else
                        if (yPosition < 0 || yPosition > slideHeight) transparency = 0; else
                        {
                            // For an entrance, alpha rises as i * step and is 0 while the anchor
                            // point lies outside the slide. With zero frames, the only frame is
                            // fully opaque.
                            transparency = i * fadeTransparency;
                            if (noOfFrames == 0) transparency = 100;
                        }
                // Numbers are formatted with extraTags.Provider rather than the current culture,
                // so the markup's number format follows that provider.
                frameData.Append(" pos=\"" + Convert.ToString(xPosition, extraTags.Provider) + "," + Convert.ToString(yPosition, extraTags.Provider) + "\" ");
                // The last frame is forced to alpha 0 for an exit or 100 for an entrance, whatever
                // the step arithmetic gave.
                if (i == noOfFrames)
                    if (isExit) frameData.Append("alpha=\"" + 0 + "\" "); else frameData.Append("alpha=\"" + 100 + "\" ");
                else
                    frameData.Append("alpha=\"" + Convert.ToString(transparency, extraTags.Provider) + "\" ");
                // Each step keeps only its pos and alpha attributes. The builder is cleared so it
                // can be reused for the next step.
                effectClipMML.Add(frameData.ToString());
                frameData.Remove(0, frameData.Length);
            }
            // Wraps the per-step attributes into one MovieClip at depth layer, with one <frame>
            // per step.
            for (int effectCounter = 0; effectCounter < effectClipMML.Count; effectCounter++)
            {
                // Removing whatever sits at this depth first means the new MovieClip replaces,
                // rather than stacks on, an earlier object at that layer.
                if (effectCounter == 0)
                    frameData.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");

                frameData.Append("<frame>\r\n");
                // The sound starts as a stream on the clip's first frame, and only when the file
                // exists on disk.
                if (effectCounter == 0 && File.Exists(soundPath))
                    frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");

                // From the second frame on, each frame clears the previous placement before
                // placing the clip in its new state.
                if (effectCounter != 0) frameData.Append("<Remove />\r\n");
                // The placed id is built from clipName and the layer, and the rotation angle is
                // appended to every frame.
                frameData.Append("<Remove depth=\"" + layer + "\" />" +
                                        "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                                        effectClipMML[effectCounter].ToString() + "depth=\"" + layer + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
                // The last frame stops the clip so it stays on its final state instead of looping
                // back.
                if (effectCounter == effectClipMML.Count - 1)
                    frameData.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    frameData.Append("</frame>\r\n");
            }
            // Hashtable.Add throws on an existing key, so markup already stored for this frame
            // number is extended with a line break instead.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + frameData.ToString();
            else annimatedFrames.Add(startFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);

            // The endFrame entry stops the streamed sound and re-places the clip in its last
            // state, so the object keeps that state once the effect's frame range is over.
            if (File.Exists(soundPath))
                frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            frameData.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                             effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
            // When startFrame equals endFrame, this appends to the very entry written above.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + frameData.ToString();
            else
                annimatedFrames.Add(endFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);
            if (effectClipMML != null) effectClipMML = null;
            if (frameData != null) frameData = null;
        }

        #endregion ascendEffect
        #region creditsEffect
        /// <summary>
        /// Credits: scrolls the shape vertically across twice the slide height through flyMML,
        /// keeping x at the centre.
        /// </summary>
        private static void CreateMMLForCreditsEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double rotation = tempAnim.Rotation;

            #region getCenterPoint for the shape
            //getting the width and height of the object
            double clipLeft = objPosition.left + (objPosition.width / 2.0);
            double clipTop = objPosition.top + (objPosition.height / 2.0);

            double width = objPosition.width;
            double height = objPosition.height;

            #endregion getCenterPoint for the shape

            string placePoint = "center";
            if (endFrame == 0) endFrame = 20;
            // Example with slideHeight 540 and clipTop 100: an entrance runs from y = 640 to y =
            // -440, moving up. An exit runs from -440 to 640, moving down. The midpoint of either
            // path is 100, the shape's own centre.
            if(tempAnim.IsExit)
                flyMML(layer, startFrame, endFrame, clipLeft, (-(slideHeight - clipTop)), clipLeft, (slideHeight + clipTop), width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);
            else
                flyMML(layer, startFrame, endFrame, clipLeft, (slideHeight + clipTop), clipLeft, (-(slideHeight - clipTop)), width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
        }
        #endregion creditsEffect
        #region riseUpEffect

        /// <summary>
        /// Rise up: the shape comes up from the bottom edge of the slide to its centre, overshoots
        /// and settles, animated by riseUpMML.
        /// </summary>
        private static void CreateMMLForRiseUpEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double rotation = tempAnim.Rotation;

            #region getCenterPoint for the shape
            //getting the width and height of the object
            double clipLeft = objPosition.left + (objPosition.width / 2.0);
            double clipTop = objPosition.top + (objPosition.height / 2.0);

            double width = objPosition.width;
            double height = objPosition.height;

            #endregion getCenterPoint for the shape

            string placePoint = "center";
            if (endFrame == 0) endFrame = 20;
            // Starting y is slideHeight, so the centre begins on the bottom edge. The isExit flag
            // is passed straight through and reverses the motion inside riseUpMML.
            riseUpMML(layer, startFrame, endFrame, clipLeft, slideHeight, clipLeft, clipTop, width, height, placePoint, rotation, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
            
        }

        /// <summary>
        /// Two-phase vertical motion with fading, at a fixed x. The first 75% of the steps, rounded
        /// up, are the opacity phase and the rest are the normal phase. Per-step attributes,
        /// including the angle, are built first and then wrapped into a MovieClip under startFrame,
        /// with a final placement under endFrame.
        /// </summary>
        private static void riseUpMML(int layer, int startFrame, int endFrame, double startX, double startY, double endX, double endY, double width, double height, string placePoint, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            #region Declarations
            ArrayList effectClipMML = new ArrayList();
            StringBuilder frameData = new StringBuilder();
            int counter = 0;
            double transparency = 0;
            double noOfFrames = endFrame - startFrame;
            // Example: 20 frames give ceil(15) = 15 opacity frames and 5 normal frames, and an
            // alpha step of 100 / 15, about 6.67.
            double noOfOppacityFrames = Math.Ceiling((75 * (noOfFrames == 0 ? 1 : noOfFrames)) / 100);
            double noOfNormalFrames = noOfFrames - noOfOppacityFrames;
            transparency = 100 / (noOfOppacityFrames == 0 ? 1 : noOfOppacityFrames);
            double signY_down_speed = 0;
            double signY_up_speed = 0;
            double xPosition = startX;
            double yPosition = 0;
            // The upward speed covers the full rise plus a 20-unit overshoot over the opacity
            // frames. The downward speed covers 18 units over the normal frames, 3.6 per frame in
            // the 20-frame example.
            signY_up_speed = Math.Round(((startY - endY + 20) / noOfOppacityFrames), 4);
            signY_down_speed = Math.Round((18 / (noOfNormalFrames == 0 ? 1 : noOfNormalFrames)), 4);
            double oppacity = 0;
            #endregion
            for (int i = 0; i <= noOfFrames; i++)
            {
                // Exit: for the first noOfNormalFrames steps the shape lifts above endY at the
                // downward speed. After that it drops below endY at the upward speed, with counter
                // counting the steps from 0.
                if (isExit)
                {
                    if (i <= noOfNormalFrames) yPosition = endY - signY_down_speed * i; else
                    {
                        yPosition = endY + signY_up_speed * counter;
                        counter++;
                    }
                    // During an exit, alpha falls by the step only in the first phase and is 100
                    // afterwards. It is 0 off the slide and on the last frame.
                    if (startX + width < 0 || startX >= slideWidth) oppacity = 0; else
                        if (yPosition + height < 0 || yPosition >= slideHeight) oppacity = 0; else
                            if (i == noOfFrames) oppacity = 0; else
                                if (i <= noOfNormalFrames) oppacity = 100 - Math.Round(transparency * i,2);
                                else oppacity = 100;
                }
                else
                {
                    // Entrance: y climbs from startY to about 20 above endY by the last opacity
                    // frame. It then moves back down 3.6 per step in the 20-frame example, ending
                    // near endY.
                    if (i <= noOfOppacityFrames)
                        yPosition = Math.Round(startY - signY_up_speed * i,2);
                    else
                        yPosition += signY_down_speed;
                    // During an entrance, alpha rises with the step through the opacity frames and
                    // stays at 100 afterwards, or 0 while the anchor lies off the slide.
                    if (startX < 0 || startX >= slideWidth) oppacity = 0; else
                        if (yPosition < 0 || yPosition >= slideHeight) oppacity = 0; else
                            if (i <= noOfOppacityFrames) oppacity = transparency * i;
                            else oppacity = 100;
                }
                frameData.Append(" pos=\"" + Convert.ToString(xPosition, extraTags.Provider) + "," + Convert.ToString(yPosition, extraTags.Provider) + "\"");
                frameData.Append(" alpha=\"" + Convert.ToString(oppacity, extraTags.Provider) + "\"");
                // Unlike ascendMML, the angle is part of each step's attribute string, so the
                // Place tags below do not add it again.
                frameData.Append(" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                effectClipMML.Add(frameData.ToString());
                frameData.Remove(0, frameData.Length);
            }
            for (int effectCounter = 0; effectCounter < effectClipMML.Count; effectCounter++)
            {
                if (effectCounter == 0)
                    frameData.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");

                frameData.Append("<frame>\r\n");
                if (effectCounter == 0 && File.Exists(soundPath)) 
                    frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (effectCounter != 0) frameData.Append("<Remove />\r\n");
                
                // The Place tag carries only id, anchor, the stored attributes and depth.
                // Position, alpha and angle all come from the step string.
                frameData.Append("<Remove depth=\"" + layer + "\" />" +
                                        "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                                        effectClipMML[effectCounter].ToString() + "depth=\"" + layer + "\" />");
                if (effectCounter == effectClipMML.Count - 1)
                    frameData.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    frameData.Append("</frame>\r\n");
            }
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + frameData.ToString();
            else annimatedFrames.Add(startFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);

            // As in ascendMML, the endFrame entry stops the sound and holds the last step's
            // placement.
            if (File.Exists(soundPath))
                frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            frameData.Append("<Remove depth=\"" + layer + "\" />" + 
                                    "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                                    effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + frameData.ToString();
            else
                annimatedFrames.Add(endFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);
            if (effectClipMML != null) effectClipMML = null;
            if (frameData != null) frameData = null;
        }
        #endregion
        #region descendEffect
        /// <summary>
        /// Descend reuses ascendMML with the offset reversed. An entrance starts 54 units above the
        /// centre and moves down to it, and an exit moves up 54 units from the centre.
        /// </summary>
        private static void CreateMMLForDescendEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double rotation = tempAnim.Rotation;

            #region getCenterPoint for the shape
            //getting the width and height of the object
            double clipLeft = objPosition.left + (objPosition.width / 2.0);
            double clipTop = objPosition.top + (objPosition.height / 2.0);

            double width = objPosition.width;
            double height = objPosition.height;

            #endregion getCenterPoint for the shape

            string placePoint = "center";
            if (endFrame == 0) endFrame = 20;
            if (tempAnim.isExit)
                ascendMML(layer, startFrame, endFrame, clipLeft, clipTop, clipLeft, clipTop-54, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags); 
            else
                ascendMML(layer, startFrame, endFrame, clipLeft, clipTop-54, clipLeft, clipTop, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);
        }
        #endregion descendEffect
        #region spinnerEffect

        /// <summary>
        /// Spinner: the shape turns one full turn (360) while scaling and fading around its centre,
        /// using spinnerMML.
        /// </summary>
        private static void CreateMMLForSpinnerEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double clipLeft = objPosition.Left + (objPosition.Width / 2.0);
            double clipTop = objPosition.Top + (objPosition.Height / 2.0);
            double clipWidth = objPosition.Width;
            double clipHeight = objPosition.Height;
            string placePoint = "center";
            double rotation = tempAnim.Rotation;
            if (endFrame == 0) endFrame = 20;
            // The type "spinner" selects the scale-and-fade branch in spinnerMML.
            spinnerMML(layer, startFrame, endFrame, clipLeft, clipTop, clipWidth, clipHeight, placePoint, rotation, 360, "spinner", tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        /// <summary>
        /// Rotates a clip in place at (startX, startY). For "spin" it only turns the clip, at full
        /// size and opacity. For any other type it also scales between 0 and 1 and fades. Per-step
        /// attributes go into effectClipMML and are then wrapped into a MovieClip under startFrame,
        /// with a final placement under endFrame.
        /// </summary>
        private static void spinnerMML(int layer, int startFrame, int endFrame, double startX, 
                                       double startY, double width, double height, string placePoint, 
                                       double angle, double rotationAngle, string type, bool isExit, 
                                       ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            // effectClipMML is a class-level field rather than a local, and it is set to null
            // again at the end of this method.
            effectClipMML = new ArrayList();
            StringBuilder frameData = new StringBuilder();
            int noOfFrames = endFrame - startFrame;
            double scaleFactor = 0;
            // Per-step increments, rounded to 4 decimals. For example, 360 degrees over 20 frames
            // gives 18 degrees, 0.05 scale and 5 alpha per frame.
            double rotationAngleByFrame = Math.Round((rotationAngle / (noOfFrames == 0 ? 1 : noOfFrames)), 4);
            double transparencyFactor = Math.Round((100.0 / (noOfFrames == 0 ? 1 : noOfFrames)), 4);
            double scaleFactorByFrame = Math.Round(1.0 / (noOfFrames == 0 ? 1 : noOfFrames), 4);
            double clipAngle = 0;
            double transparency = 0;
            for (int effectCounter = 0; effectCounter <= noOfFrames; effectCounter++)
            {
                //exit
                if (isExit)
                {
                    // Exit: turns the clip forward by the step while shrinking it from 1 toward 0
                    // and fading it from 100 to 0. The last frame is fully transparent.
                    clipAngle = rotationAngleByFrame * effectCounter;
                    scaleFactor = 1 - scaleFactorByFrame * effectCounter;
                    if (startX + width < 0 || startX > slideWidth) transparency = 0; else
                        if (startY + height < 0 || startY > slideHeight) transparency = 0; else
                            if (effectCounter == noOfFrames) transparency = 0; else
                                transparency = 100 - transparencyFactor * effectCounter;
                }
                else
                {
                    // Entrance: turns the clip the opposite way while growing it from 0 toward 1
                    // and fading it in. Alpha is 0 while the anchor lies off the slide.
                    clipAngle = -(rotationAngleByFrame * effectCounter);
                    scaleFactor = scaleFactorByFrame * effectCounter;
                    if (startX < 0 || startX > slideWidth) transparency = 0; else
                        if (startY < 0 || startY > slideHeight) transparency = 0; else
                            transparency = transparencyFactor * effectCounter;
                }

                frameData.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" ");

                // Spin keeps scale 1 and alpha 100. It writes angle - clipAngle, so with the
                // entrance sign (always chosen by CreateMMLForSpinEffect) an amount of 360 over 20
                // frames gives angle + 180 at step 10.
                if (type.ToLower().Trim().Equals("spin"))
                {
                    frameData.Append("scale=\"" + 1 + "\" ");
                    frameData.Append("alpha=\"" + 100 + "\" ");
                    frameData.Append("angle=\"" + Convert.ToString((angle - clipAngle), extraTags.Provider) + "\" ");
                }
                else
                {
                    frameData.Append("alpha=\"" + Convert.ToString(transparency, extraTags.Provider) + "\" ");
                    // A scale of exactly 0, on the first entrance frame or the last exit frame, is
                    // written as 0.01 instead.
                    frameData.Append("scale=\"" + Convert.ToString(scaleFactor == 0 ? 0.01 : scaleFactor, extraTags.Provider) + "\" ");
                    frameData.Append("angle=\"" + Convert.ToString((angle + clipAngle), extraTags.Provider) + "\" ");
                }
                effectClipMML.Add(frameData.ToString());
                frameData.Remove(0, frameData.Length);

            }
            for (int effectCounter = 0; effectCounter < effectClipMML.Count; effectCounter++)
            {
                if (effectCounter == 0)
                    frameData.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");

                frameData.Append("<frame>\r\n");
                if (effectCounter == 0 && File.Exists(soundPath))
                    frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                if (effectCounter != 0) frameData.Append("<Remove />\r\n");
                frameData.Append("<Remove depth=\"" + layer + "\" />" +
                                        "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                                        effectClipMML[effectCounter].ToString() + "depth=\"" + layer + "\" />");
                if (effectCounter == effectClipMML.Count - 1)
                    frameData.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                else
                    frameData.Append("</frame>\r\n");
            }
            // The same frame-number merge as the other generators: append to existing markup for
            // startFrame, or add a new entry.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + frameData.ToString();
            else annimatedFrames.Add(startFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);
            // The endFrame entry stops the sound and re-places the clip as it was on its last
            // step.
            if (File.Exists(soundPath))
                frameData.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            frameData.Append("<Remove depth=\"" + layer + "\" />" +
                                    "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" +
                                    effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");

            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + frameData.ToString();
            else
                annimatedFrames.Add(endFrame, frameData.ToString());
            frameData.Remove(0, frameData.Length);

            if (effectClipMML != null) effectClipMML = null;
            if (frameData != null) frameData = null;
        }
        #endregion spinnerEffect
        #region pinWheelEffect
        /// <summary>
        /// Pinwheel uses the spinner motion but with 720 degrees, two full turns. In the 20-frame
        /// example that is 36 degrees per frame.
        /// </summary>
        private static void CreateMMLForPinWheelEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            //pinwheel
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double clipLeft = objPosition.Left + (objPosition.Width / 2.0);
            double clipTop = objPosition.Top + (objPosition.Height / 2.0);
            double clipWidth = objPosition.Width;
            double clipHeight = objPosition.Height;
            string placePoint = "center";
            double rotation = tempAnim.Rotation;
            if (endFrame == 0) endFrame = 20;
            spinnerMML(layer, startFrame, endFrame, clipLeft, clipTop, clipWidth, clipHeight, placePoint, rotation, 720, "pinWheel", tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
        }

        #endregion pinWheelEffect
        #region spinEffect
        /// <summary>
        /// Spin: turns the shape by the amount given in the after-effect parameters, with no
        /// scaling or fading.
        /// </summary>
        private static void CreateMMLForSpinEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            
            double clipLeft = objPosition.Left + (objPosition.Width / 2.0);
            double clipTop = objPosition.Top + (objPosition.Height / 2.0);
            double clipWidth = objPosition.Width;
            double clipHeight = objPosition.Height;
            string placePoint = "center";
            double rotation = tempAnim.Rotation;
            AfterEffectParameters effParams = tempAnim.GetAfterEffectParamsValue;
            // Amount is the total rotation in degrees, which spinnerMML spreads evenly over the
            // frames.
            double amount = effParams.Amount;
            if (endFrame == 0) endFrame = 20;
            // isExit is always false here, so spinnerMML uses its entrance sign for the rotation.
            // For a spin, a positive amount adds to the shape's angle frame by frame.
            spinnerMML(layer, startFrame, endFrame, clipLeft, clipTop, clipWidth, clipHeight, placePoint, rotation, amount, "spin", false, ref annimatedFrames, soundPath, extraTags);
        }
        #endregion spinEffect
        #region fadeEffects
        /// <summary>
        /// Fade: passes the shape's centre, size and rotation to fadeMML, with the entrance or exit
        /// chosen by IsExit.
        /// </summary>
        private static void CreateMMLForFadeEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect tempAfterEffect = tempAnim.afterEffectObject;
            String soundPath = "";
            if (tempAfterEffect.soundEffectName.Length > 0)
            {
                soundPath = tempAfterEffect.soundEffectName.ToString();
            }
            PositionObjects objPosition = tempAnim.positionForModifiedClip;
            double rotation = tempAnim.Rotation;

            #region getCenterPoint for the shape
            //getting the width and height of the object
            double clipLeft = objPosition.left + (objPosition.width / 2.0);
            double clipTop = objPosition.top + (objPosition.height / 2.0);

            double width = objPosition.width;
            double height = objPosition.height;

            #endregion getCenterPoint for the shape
            string placePoint = "center";
            // Fade defaults to frame 10 rather than 20 when no end frame is given. With startFrame
            // 0, that means 10 steps.
            if (endFrame == 0) endFrame = 10;
            if (tempAnim.IsExit)
                fadeMML(layer, startFrame, endFrame, clipLeft, clipTop, width, height, placePoint, rotation, true, ref annimatedFrames, soundPath, extraTags);//exit
            else
                fadeMML(layer, startFrame, endFrame, clipLeft, clipTop, width, height, placePoint, rotation, false, ref annimatedFrames, soundPath, extraTags);//entrance
        }
        #endregion fadeEffects
    }
}
