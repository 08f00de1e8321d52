/*
 * Turns one animated slide object into per-frame markup for a fade, zoom, spiral or swivel effect
 * and files it in a Hashtable keyed by frame number. The CreateMMLFor methods read the object's
 * centre, size, rotation, exit flag and sound file from AnimationProperties, replace an endFrame
 * of 0 with 20, and pass plain numbers to fadeMML, zoomMML, SpiralMML or swivel. Each of those
 * fills the class-level effectClipMML list with one attribute fragment per frame and wraps the
 * fragments in a MovieClip whose last frame stops itself. It appends that clip to the start-frame
 * entry, then stores a final-state placement under the end frame. All of them share the
 * class-level clipName, slideWidth and slideHeight; because effectClipMML is replaced at the start
 * of each call and set to null at the end, one call must finish before the next begins.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using WelteVan.CM.Rebuild;
namespace WelteVan.CM.Rebuild.Flash
{
    #region Main Class
    partial class animationsMML
    {
        #region fadeMML Function
        /// <summary>
        /// Fade animation function to generate mml for fade animation of particular clip
        /// </summary>
        private static void fadeMML(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint, double angle, bool isExit, ref Hashtable annimatedFrames,string soundPath, ExtraTags extraTags)
        {
            // ArrayList to store every frame's effect values in a string format 
            // specified by Macromedia for Effects.
            effectClipMML = new ArrayList();

            // We will be concating the values
            // into this StringBuilder
            StringBuilder effectsXML = new StringBuilder();

            // Calculates how much frames are going to run
            // Start frame could be zero while End frame could be
            // some non-zero value
            int timeframes = endFrame - startFrame;
            // A zero-length span is widened to one frame, so the loop below writes both a start
            // pose and an end pose and the division below never sees zero. The span is not
            // otherwise adjusted, and endFrame is expected to be at least startFrame, because the
            // last list entry is read after the loop.
            if (timeframes == 0) timeframes = 1;    

            // Calculate how much the fade will be per frame
            double alpha_percentage_per_frame = Math.Round((100.0 / (timeframes == 0 ? 1 : timeframes)), 4);
            double current_frame_alpha = 0.0;

            // Go through all the frames and prepare respective XML for
            // every frame
            for (int i = 0; i <= timeframes; i++)
            {
                // Calculate the increase or decrease in alpha
                // for the current frame
                if (isExit)
                {
                    // An exiting object whose box lies wholly off the slide stays at alpha 0.
                    // Otherwise alpha falls by one step per frame, and the last frame is forced to
                    // 0 so that rounding of the step cannot leave a trace: 3 frames give a step of
                    // 33.3333, and 100 - 99.9999 would otherwise leave 0.0001.
                    if (startX + width < 0 || startX > slideWidth)
                        current_frame_alpha = 0;
                    else if (startY + height < 0 || startY > slideHeight)
                        current_frame_alpha = 0;
                    else if (i == timeframes)
                        current_frame_alpha = 0;
                    else
                        current_frame_alpha = (100.0 - (alpha_percentage_per_frame * i));
                }
                else
                {
                    // An entering object is tested only by its start corner, not its whole box.
                    // Alpha rises from 0 at i = 0 to 100 at i = timeframes; with 10 frames that is
                    // 0, 10, ..., 100, eleven values in all.
                    if (startX < 0 || startX > slideWidth)
                        current_frame_alpha = 0;
                    else if (startY < 0 || startY > slideHeight)
                        current_frame_alpha = 0;
                    else
                        current_frame_alpha = (alpha_percentage_per_frame * i);
                }

                // Position and angle stay fixed for the whole fade, so only alpha changes between
                // frames. Every number is written with extraTags.Provider, so the decimal
                // separator follows that format provider.
                effectsXML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");

                effectsXML.Append(" alpha=\"" + Convert.ToString(current_frame_alpha, extraTags.Provider) + "\"");

                // The leading space on each attribute and the trailing space here are needed. The
                // fragment is spliced between placepoint and depth in the Place tag below, with no
                // other separator.
                effectsXML.Append(" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");

                // Add this string into our array for
                // further refarences
                effectClipMML.Add(effectsXML.ToString());

                // Clear the StringBuilder object as we would be
                // reusing it
                effectsXML.Remove(0, effectsXML.Length);

            }


            // Concat all the string generated for all frame 
            // into this string builder for overall effect
            for (int i = 0; i < effectClipMML.Count; i++)
            {

                // The first frame removes whatever sat at this layer's depth and opens a MovieClip
                // there, so the whole effect plays inside one nested clip.
                if (i == 0)
                {
                    effectsXML.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                                      "<MovieClip depth=\"" + layer + "\" >\r\n");

                }

                effectsXML.Append("<frame>\r\n");
                // The sound starts streaming only with the first frame, and only if its file
                // exists on disk. An empty soundPath fails File.Exists, so no Audio tag is added.
                if (i == 0 && File.Exists(soundPath))
                {
                    effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }
                // Every later frame clears the previous frame's content before the clip is placed
                // again with that frame's attributes.
                if (i != 0)
                    effectsXML.Append("<Remove />\r\n");
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");
                // The last frame stops the clip so it holds its final pose instead of looping, and
                // it closes the MovieClip.
                if (i == effectClipMML.Count - 1)
                {
                    effectsXML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                    effectsXML.Append("</frame>\r\n");
            }

            // Add the generated MML string to our 
            // Hashtable
            if (annimatedFrames[startFrame] != null)
            {
                // Several objects may start on the same frame, so existing markup under that key
                // is kept and the new clip is appended after a line break.
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(startFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);
            // Outside the clip, the end frame stops the sound and places the object with the last
            // frame's attributes, so the main timeline keeps the final state after the effect.
            // When startFrame equals endFrame, both pieces are appended under the same key.
            if(File.Exists(soundPath))
                effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");
            if (annimatedFrames[endFrame] != null)
            {
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(endFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);

            // Releases the class-level list so it is not held until the next effect call.
            if (effectClipMML != null) effectClipMML = null;
            if (effectsXML != null) effectsXML = null;

        }
        #endregion

        #region CreateMMLForZoomEffect Function
        /// <summary>
        /// Zoom animation function to generate xml for zoom animation of particular clip
        /// </summary>
        private static void CreateMMLForZoomEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string effectType, ExtraTags extraTags)
        {
            #region get sound path
            // The object's sound file name, if it has one, becomes soundPath. Otherwise soundPath
            // stays empty, and the writers treat that as no sound because File.Exists is false for
            // it.
            AfterEffect effectObj = tempAnim.afterEffectObject;
            string soundPath = "";
            if (effectObj.soundEffectName.Length > 0)
            {
                soundPath = effectObj.soundEffectName.ToString();
            }
            


            #endregion

            #region Variable declaration
            PositionObjects newPositionForModifiedClip = tempAnim.positionForModifiedClip;
            // Zoom works from the object's centre, read from positionForModifiedClip: with Left
            // 100 and Width 200, gotX is 200.
            double gotX = newPositionForModifiedClip.Left + (newPositionForModifiedClip.Width / 2);
            double gotY = newPositionForModifiedClip.Top + (newPositionForModifiedClip.Height / 2);
            double widthObj = newPositionForModifiedClip.Width;
            double heightObj = newPositionForModifiedClip.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            #endregion

            #region check for 0 endFrame
            // An endFrame of 0 becomes frame 20, so the span is then 20 minus startFrame.
            if (endFrame == 0)
                endFrame = 20;
            #endregion

            CreateZoomEffect(tempAnim, layer, startFrame, endFrame, gotX, gotY, widthObj, heightObj, placePoint, ref annimatedFrames, effectType, angle, soundPath, extraTags);
        }
        #endregion

        #region CreateZoomEffect Function
        /// <summary>
        /// Zoom animation function to generate xml for zoom animation of particular clip
        /// </summary>
        private static void CreateZoomEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, double left, double top, double width, double height, string placePoint, ref Hashtable annimatedFrames, string effectType, double angle, string soundPath, ExtraTags extraTags)
        {
            #region Intial Variables declaration
            // A non-empty effectType passed in takes precedence; otherwise the direction comes
            // from the object's effect parameters. The matching below is exact and case-sensitive,
            // and a value that matches no branch writes no markup at all.
            string finalEffectType = "";

            if (effectType != null && effectType.Length > 0)
                finalEffectType = effectType;
            else
            {
                AfterEffectParameters vals = tempAnim.GetAfterEffectParamsValue;
                finalEffectType = vals.Direction;
            }

            #endregion

            #region case 1 for msoAnimDirectionIn or ppEffectZoomIn
            // For Zoom In, an entering object grows from scale 0 to 1 in place. An exiting object
            // grows from 1 to 4 and disappears on its last frame. The stage size passed here is
            // not used by type "IN", which keeps the object at its own centre.
            if ((finalEffectType == "msoAnimDirectionIn") || (finalEffectType == "ppEffectZoomIn")) // check for direction type "In"
            {
                if (tempAnim.isExit)
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 4, 1, "IN", true, ref annimatedFrames, angle, 0.0, soundPath, extraTags);// put transparent // isnerton msoAnimDirectionIn
                else
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 0, 1, "IN", false, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
            }
            #endregion

            #region case 2 for msoAnimDirectionInSlightly or ppEffectZoomInSlightly
            else if ((finalEffectType == "msoAnimDirectionInSlightly") || (finalEffectType == "ppEffectZoomInSlightly")) // check for direction type "InSlightly"
            {
                // For In Slightly, an entering object goes from 0.4 to 1 and an exiting one from 1
                // to 1.4. Type "out" also falls to zoomMML's default branch, so the object does
                // not move.
                if (tempAnim.isExit)
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 1.4, 1, "out", true, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
                else
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 0.4, 1, "out", false, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
            }
            #endregion

            #region case 3 for msoAnimDirectionOutCenter or ppEffectZoomCenter
            else if ((finalEffectType == "msoAnimDirectionOutCenter") || (finalEffectType == "ppEffectZoomCenter")) // check for direction type "OutCenter"
            {
                // Centre types pass half the slide size. zoomMML then moves the object between a
                // point near the slide centre and its own centre, scaling 0 to 1 when entering or
                // 1 to 0 when exiting.
                zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth / 2, slideHeight / 2, 0, 1, "center", tempAnim.isExit, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
            }
            #endregion

            #region case 4 for msoAnimDirectionInCenter or ppEffectZoomCenter
            else if ((finalEffectType == "msoAnimDirectionInCenter") || (finalEffectType == "ppEffectZoomCenter")) // check for direction type "InCenter"
            {
                // Reached for msoAnimDirectionInCenter, and passes the same values as the branch
                // above.
                zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth / 2, slideHeight / 2, 0, 1, "center", tempAnim.isExit, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
            }
            #endregion

            #region case 5 for msoAnimDirectionOutSlightly or ppEffectZoomOutSlightly
            else if ((finalEffectType == "msoAnimDirectionOutSlightly") || (finalEffectType == "ppEffectZoomOutSlightly")) // check for direction type "OutSlightly"
            {
                // For Out Slightly, an entering object shrinks from 1.4 to 1 and an exiting one
                // from 1 to 0.6. The halved stage size is not used, because type "out" keeps the
                // object in place.
                if (tempAnim.isExit)
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth / 2, slideHeight / 2, 0.6, 1, "out", true, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
                else
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth / 2, slideHeight / 2, 1.4, 1, "out", false, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
            }
            #endregion

            #region case 6 for msoAnimDirectionOutBottom or ppEffectZoomBottom
            else if ((finalEffectType == "msoAnimDirectionOutBottom") || (finalEffectType == "ppEffectZoomBottom")) // check for direction type "OutBottom"
            {
                // Bottom types pass the full slide size; zoomMML halves the width itself and puts
                // the far point half an object height past slideHeight. An entering object
                // therefore shrinks from 4 to 1 as it moves into place, and an exiting one grows
                // back to 4 as it moves away.
                zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 4, 1, "bottom", tempAnim.isExit, ref annimatedFrames, angle, 0.0, soundPath, extraTags); // put transparent
            }
            #endregion

            #region case 7 for msoAnimDirectionInBottom or ppEffectZoomBottom
            else if ((finalEffectType == "msoAnimDirectionInBottom") || (finalEffectType == "ppEffectZoomBottom")) // check for direction type "InBottom"
            {
                // Passes the same values as the branch above, and is reached for
                // msoAnimDirectionInBottom.
                zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 4, 1, "bottom", tempAnim.isExit, ref annimatedFrames, angle, 0.0, soundPath, extraTags); // put transparent
            }
            #endregion

            #region case 8 for msoAnimDirectionOut or ppEffectZoomOut
            else if ((finalEffectType == "msoAnimDirectionOut") || (finalEffectType == "ppEffectZoomOut")) // check for direction type "Out"
            {
                // For Zoom Out, an entering object shrinks from 4 to 1 in place. An exiting object
                // shrinks from 1 to 0, which is written as 0.01 on the last frame.
                if (tempAnim.isExit)
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 0.0, 1, "OUT", true, ref annimatedFrames, angle, 0.0, soundPath, extraTags);
                else
                    zoomMML(layer, startFrame, endFrame, left, top, width, height, slideWidth, slideHeight, 4, 1, "OUT", false, ref annimatedFrames, angle, 0.0, soundPath, extraTags); // put transparent
            }
            #endregion
        }

        #endregion

        #region zoomMML Function
        /// <summary>
        /// Zoom animation function to generate mml for zoom animation of particular clip
        /// </summary>
        private static void zoomMML(int layer, int startFrame, int endFrame, double centerX, double centerY, double width, double height, double stageWC, double stageHC, double startScale, double endScale, string type, bool isExit, ref Hashtable annimatedFrames, double angle, double alphaVal, string soundPath, ExtraTags extraTags)
        {

            // ArrayList to store every frame's effect values in a string format specified by MacromMML for Effects
            effectClipMML = new ArrayList();

            // We will be concating the values
            // into this StringBuilder
            StringBuilder effectsXML = new StringBuilder();

            // Calculates how much frames are going to run
            int timeframes = endFrame - startFrame;

            // temporary variable to calculate difference between start & end value
            double temp = 0.0;

            // specify total scaling rate for whole animation
            temp = Math.Round(((endScale - startScale) / (timeframes == 0 ? 1 : timeframes)), 4);

            // variable to find absolute diff between axis and center of ellipse
            double xchange = 0.0;
            double ychange = 0.0;
            // stageCenterX and stageCenterY hold the far point of the motion: where an entering
            // object starts and where an exiting one ends.
            double stageCenterX = 0.0;
            double stageCenterY = 0.0;


            // variable to calculate scaling rate per frame
            double currentScale = 0.0;

            // hold positions of object per frame
            double currentX = 0.0;
            // When endFrame equals startFrame, the loop runs once at i = 0. An exiting object then
            // gets alpha 0 on that only frame, and both the clip and the final state land under
            // the same key.
            double currentY = 0.0;
            // total alpha used
            double totalAlpha = Math.Round(alphaVal / (timeframes == 0 ? 1 : timeframes), 2);
            // totalAlpha is the per-frame alpha step derived from alphaVal. Every call shown here
            // passes 0.0, so the step is 0: entering objects are fully opaque, and exiting objects
            // stay at 100 until their last frame.
            double current_alpha = 0.0;


            #region  here we are assigning different scaling and alpha values for each type
            // Only "center" and "bottom" move the object; every other type keeps it at its own
            // centre and only scales it. The type is trimmed and lowered first, so "IN" and "in"
            // behave alike.
            switch (type.ToLower().Trim())
            {
                case "center": /* set  source at center of stage */
                    // With slideWidth 720, stageWC is 360, so for width 100 the far X is 410. With
                    // centerX 210 over 20 frames, xchange is (410 - 210) / 20 = 10 per frame.
                    stageCenterX = stageWC + width / 2;
                    stageCenterY = stageHC + height / 2;
                    xchange = Math.Round((stageCenterX - centerX) / (timeframes == 0 ? 1 : timeframes), 2);
                    ychange = Math.Round((stageCenterY - centerY) / (timeframes == 0 ? 1 : timeframes), 2);
                    break;
                case "bottom": /* set  source at middle of X axis - horizontally and Y axis - vertically */
                    // Here stageWC is the full slide width, so the far X is the slide's horizontal
                    // middle, and the far Y lies half an object height past slideHeight.
                    stageCenterX = stageWC / 2;
                    stageCenterY = stageHC + height / 2;
                    xchange = Math.Round((stageCenterX - centerX) / (timeframes == 0 ? 1 : timeframes), 2);
                    ychange = Math.Round((stageCenterY - centerY) / (timeframes == 0 ? 1 : timeframes), 2);
                    break;
                default: /* set center of source at the location specified */
                    // The far point is the object's own centre, and xchange and ychange stay 0.
                    stageCenterX = centerX;
                    stageCenterY = centerY;
                    break;
            }
            #endregion

            // Go through all the frames and prepare relevant xml for every frame
            for (int i = 0; i <= timeframes; i++)
            {
                //Calculate the increase in scaling and alpha for the current frame 
                if (isExit)
                {
                    // temp is (endScale - startScale) / timeframes, so endScale - temp * i runs
                    // from endScale at i = 0 to startScale at the last frame. For a Zoom In exit,
                    // startScale 4 over 20 frames gives temp -0.15 and scales of 1, 1.15, ..., 4.
                    switch (type.ToLower().Trim())
                    {
                        case "center":
                            currentScale = endScale - (temp * i);
                            // An exiting object moves from its own centre toward the far point by
                            // xchange per frame; with the numbers above, X goes 210, 220, ...,
                            // 410. Both steps are rounded to two places, so the last frame can
                            // miss the far point slightly.
                            currentX = (centerX + (xchange * i));
                            currentY = (centerY + (ychange * i));
                            break;
                        case "bottom":
                            currentScale = endScale - (temp * i);
                            currentX = (centerX + (xchange * i));
                            currentY = (centerY + (ychange * i));
                            break;
                        default:
                            currentScale = (endScale - (temp * i));
                            currentX = centerX;
                            currentY = centerY;
                            break;
                    }

                    // Visibility is judged from the object's starting centre and size, not from
                    // the moving per-frame position. The last frame is forced to alpha 0 so the
                    // object is gone when the exit ends.
                    if ((centerX + width < 0) || (centerX > slideWidth))
                        current_alpha = 0;
                    else if ((centerY + height < 0) || (centerY > slideHeight))
                        current_alpha = 0;
                    else if (i == timeframes)
                        current_alpha = 0;
                    else
                        current_alpha = (100.0 - (totalAlpha * i));
                }
                else
                {
                    // Entering runs the other way: scale goes from startScale to endScale, for
                    // example 0, 0.05, ..., 1 for Zoom In over 20 frames.
                    switch (type.ToLower().Trim())
                    {
                        case "center":
                            currentScale = (startScale + (temp * i));
                            // The object starts at the far point and moves back by xchange per
                            // frame; in the example above, X goes 410, 400, ..., 210.
                            currentX = (stageCenterX - (xchange * i));
                            currentY = (stageCenterY - (ychange * i));
                            break;
                        case "bottom":
                            currentScale = (startScale + (temp * i));
                            currentX = (stageCenterX - (xchange * i));
                            currentY = (stageCenterY - (ychange * i));
                            break;
                        default:
                            currentScale = (startScale + (temp * i));
                            currentX = centerX;
                            currentY = centerY;
                            break;
                    }
                    // An entering object whose centre starts off the slide is hidden. Otherwise,
                    // with alphaVal 0 it is fully opaque from the first frame; any other alphaVal
                    // fades it in by totalAlpha per frame.
                    if ((centerX < 0) || (centerX > slideWidth))
                        current_alpha = 0;
                    else if ((centerY < 0) || (centerY > slideHeight))
                        current_alpha = 0;
                    else if (alphaVal == 0)
                        current_alpha = 100.0;
                    else
                        current_alpha = (totalAlpha * i);
                }


                // Each attribute ends with a space so the fragment can sit between placepoint and
                // depth in the Place tag.
                effectsXML.Append("pos=\"" + Convert.ToString(currentX, extraTags.Provider) + "," + Convert.ToString(currentY, extraTags.Provider) + "\" ");

                // A scale of exactly 0 is written as 0.01, so the first frame of a zoom from 0
                // still places a tiny clip.
                effectsXML.Append("scale=\"" + Convert.ToString(currentScale == 0 ? 0.01 : currentScale, extraTags.Provider) + "\" ");
                effectsXML.Append("alpha=\"" + Convert.ToString(current_alpha, extraTags.Provider) + "\" ");
                effectsXML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                // Add this string into our array for
                // further refarences
                effectClipMML.Add(effectsXML.ToString());

                // Clear the StringBuilder object as we would be
                // reusing it
                effectsXML.Remove(0, effectsXML.Length);

            }

            // Concat all the string generated for all frame 
            // into this string builder for overall effect
            for (int i = 0; i < effectClipMML.Count; i++)
            {

                // Assembly works as in fadeMML: the MovieClip opens on the first frame, and the
                // sound plays on the first frame only. A bare Remove comes before every later
                // frame, and the last frame gets the stop script. The placement point here is
                // center for every type.
                if (i == 0)
                {
                    effectsXML.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                                      "<MovieClip depth=\"" + layer + "\" >\r\n");

                }

                effectsXML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                {
                    effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }
                if (i != 0)
                    effectsXML.Append("<Remove />\r\n");
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" " + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");
                if (i == effectClipMML.Count - 1)
                {
                    effectsXML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                    effectsXML.Append("</frame>\r\n");
            }

            // Add the generated MML string to our Hashtable
            if (annimatedFrames[startFrame] != null)
            {
                // The new clip is appended rather than replacing the entry, so other objects
                // starting on this frame keep their markup.
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(startFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);
            // The end frame gets the final state: a sound stop if a sound file exists, then the
            // last frame's position, scale and alpha. For an exit, that alpha is 0.
            if(File.Exists(soundPath))
                effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\" " + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");
            if (annimatedFrames[endFrame] != null)
            {
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(endFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);

            // Releases the class-level list so it is not held until the next effect call.
            if (effectClipMML != null) effectClipMML = null;
            if (effectsXML != null) effectsXML = null;
        }

        #endregion

        #region CreateMMLForSpiralEffect Function
        /// <summary>
        /// Spiral animation function to generate mml for spiral animation of particular clip
        /// </summary>
        private static void CreateMMLForSpiralEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            #region get sound path
            // The object's sound file name, if it has one, becomes soundPath; otherwise soundPath
            // stays empty, which the writer treats as no sound.
            AfterEffect effectObj = tempAnim.afterEffectObject;
            string soundPath = "";
            if (effectObj.soundEffectName.Length > 0)
            {
                soundPath = effectObj.soundEffectName.ToString();
            }
            


            #endregion

            #region Variable declaration
            // Unlike zoom and swivel, the position here is read from PositionForClip; the centre
            // is again Left plus half the Width.
            PositionObjects newPositionForModifiedClip = tempAnim.PositionForClip;
            double gotX = newPositionForModifiedClip.Left + (newPositionForModifiedClip.Width / 2);
            double gotY = newPositionForModifiedClip.Top + (newPositionForModifiedClip.Height / 2);
            double widthObj = newPositionForModifiedClip.Width;
            double heightObj = newPositionForModifiedClip.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";

            #endregion

            #region check for 0 endFrame
            // An endFrame of 0 becomes frame 20, so the span is then 20 minus startFrame.
            if (endFrame == 0)
                endFrame = 20;
            #endregion

            #region
            // The ellipse is centred on the object's centre. gotX is passed as xLength and 540 -
            // gotY as yLength, and SpiralMML uses both as radii.
            SpiralMML(layer, startFrame, endFrame, gotX, gotY, gotX, 540 - gotY, widthObj, heightObj, placePoint, angle, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);

            #endregion
        }
        #endregion

        #region SpiralMML Function
        /// <summary>
        /// Spiral animation function to generate mml for spiral animation of particular clip
        /// </summary>
        private static void SpiralMML(int layer, int startFrame, int endFrame, double centerEllipseX, double centerEllipseY, double xLength, double yLength, double width, double height, string placePoint, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            // ArrayList to store every frame's effect values in a string format specified by MacromMML for Effects
            effectClipMML = new ArrayList();

            // We will be concating the values
            // into this StringBuilder
            StringBuilder effectsXML = new StringBuilder();

            // Calculates how much frames are going to run
            int timeframes = endFrame - startFrame;

            // variable to calculate rotation of clip per frame for clock direction
            double changeX = 0.0;
            // changeX and changeY hold each frame's position on the spiral.
            double changeY = 0.0;

            // temp variable to calculate angle deg rotation per frame
            double rotationDeg = 0.0;
            // The spiral sweeps 450 degrees in all, one and a quarter turns; over 20 frames that
            // is 22.5 degrees per frame.
            rotationDeg = Math.Round((450.0 / (timeframes == 0 ? 1 : timeframes)), 4);

            // temp - to calulate x & y axis change of clip
            double xChange, yChange;
            // The radii are stretched to 1.25 times xLength and 1.2 times yLength, then divided
            // into equal per-frame steps. With xLength 200 and 20 frames, xChange is 250 / 20 =
            // 12.5.
            xChange = Math.Round((xLength + xLength / 4) / (timeframes == 0 ? 1 : timeframes), 4);
            yChange = Math.Round((yLength + yLength / 5) / (timeframes == 0 ? 1 : timeframes), 4);

            // variable to find alpha change per frame
            double totalAlpha = Math.Round(100.0 / (timeframes == 0 ? 1 : timeframes), 4);

            // variable to find scaling change per frame
            double totalAxes = Math.Round(1.0 / (timeframes == 0 ? 1 : timeframes), 4);
            // Alpha changes by 100 / timeframes per frame and scale by 1 / timeframes; 20 frames
            // give 5 and 0.05.
            double currentScale = 0.0;
            double current_alpha = 0.0;

            // Go through all the frames and prepare relevant MML for every frame
            for (int i = 1; i <= timeframes; i++)
            {
                // The loop starts at i = 1, so there are timeframes entries rather than timeframes
                // + 1, and the pose at i = 0 is never written. When exiting, the radius grows by
                // xChange per frame while the angle runs from 450 down to 0, so the object spirals
                // outward from the ellipse centre.
                if (isExit)
                {

                    changeX = centerEllipseX - (xChange * i) * Math.Cos(ExtraFunctions.convertDegree2Radian(450 - (rotationDeg * i)));
                    changeY = centerEllipseY + (yChange * i) * Math.Sin(ExtraFunctions.convertDegree2Radian(450 - (rotationDeg * i)));
                    // Scale shrinks from 1 minus one step at i = 1 to 0 on the last frame, which
                    // is written as 0.01.
                    currentScale = 1 - (totalAxes * i);

                    // The off-slide tests here use the per-frame spiral position and use >= at the
                    // far edges. The last frame is forced to alpha 0.
                    if (changeX + width < 0 || changeX >= slideWidth)
                        current_alpha = 0;
                    else if (changeY + height < 0 || changeY >= slideHeight)
                        current_alpha = 0;
                    else if (i == timeframes)
                        current_alpha = 0;
                    else
                        current_alpha = (100.0 - (totalAlpha * i));
                }
                else
                {
                    // When entering, the radius shrinks from its full stretched length while the
                    // angle grows toward 450, so on the last frame the radius is about 0 and the
                    // object lands on the ellipse centre. With xLength 200 over 20 frames, i = 10
                    // gives an X radius of 250 - 125 = 125 at 225 degrees.
                    changeX = centerEllipseX - (xLength + xLength / 4 - (xChange * i)) * Math.Cos(ExtraFunctions.convertDegree2Radian((rotationDeg * i)));
                    changeY = centerEllipseY - (yLength + yLength / 5 - (yChange * i)) * Math.Sin(ExtraFunctions.convertDegree2Radian((rotationDeg * i)));
                    currentScale = (totalAxes * i);
                    if (changeX < 0 || changeX > slideWidth)
                        current_alpha = 0;
                    else if (changeY < 0 || changeY > slideHeight)
                        current_alpha = 0;
                    else
                        current_alpha = (totalAlpha * i);
                }

                // The attributes here are ordered pos, alpha, angle, scale, and each ends in a
                // space.
                effectsXML.Append("pos=\"" + Convert.ToString(changeX, extraTags.Provider) + "," + Convert.ToString(changeY, extraTags.Provider) + "\" ");
                effectsXML.Append("alpha=\"" + Convert.ToString(current_alpha, extraTags.Provider) + "\" ");
                effectsXML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                effectsXML.Append("scale=\"" + Convert.ToString(currentScale == 0 ? 0.01 : currentScale, extraTags.Provider) + "\" ");
                // Add this string into our array for
                // further refarences
                effectClipMML.Add(effectsXML.ToString());

                // Clear the StringBuilder object as we would be
                // reusing it
                effectsXML.Remove(0, effectsXML.Length);
            }

            // Concat all the string generated for all frame 
            // into this string builder for overall effect
            for (int i = 0; i < effectClipMML.Count; i++)
            {

                // If endFrame does not exceed startFrame, the list is empty and this loop writes
                // nothing, so the start-frame entry receives only an empty string after its line
                // break.
                if (i == 0)
                {
                    effectsXML.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                                      "<MovieClip depth=\"" + layer + "\" >\r\n");

                }

                effectsXML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                {
                    effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }
                if (i != 0)
                    effectsXML.Append("<Remove />\r\n");
                // This Place tag also carries an instance name built from the layer, and a space
                // is added after the fragment before depth.
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place instance=\"Inst_" + layer + "\" placePoint=\"" + placePoint + "\" id=\"" + clipName + "Clip_" + layer + "\" " + effectClipMML[i].ToString() + " depth=\"" + layer + "\" />");
                if (i == effectClipMML.Count - 1)
                {
                    effectsXML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                    effectsXML.Append("</frame>\r\n");
            }

            // Add the generated MML string to our Hashtable
            if (annimatedFrames[startFrame] != null)
            {
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(startFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);
            if(File.Exists(soundPath))
                effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // The final state is fixed rather than copied from the last frame. An exit ends at
            // scale 0 and alpha 0 and an entry at scale 1 and alpha 100, both at the ellipse
            // centre.
            if (isExit)
            {
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\"" + " scale=\"" + 0 + "\" alpha=\"0\" pos=\"" + Convert.ToString(centerEllipseX, extraTags.Provider) + "," + Convert.ToString(centerEllipseY, extraTags.Provider) + "\" depth=\"" + layer + "\"/>");

            }
            else
            {
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\"" + " scale=\"" + 1 + "\" alpha=\"100\" pos=\"" + Convert.ToString(centerEllipseX, extraTags.Provider) + "," + Convert.ToString(centerEllipseY, extraTags.Provider) + "\" depth=\"" + layer + "\"/>");
            }
            // The key is endFrame + 1, so a spiral's final state is stored one frame after the end
            // frame used by fade, zoom and swivel.
            if (annimatedFrames[endFrame + 1] != null)
            {
                annimatedFrames[endFrame + 1] = annimatedFrames[endFrame + 1] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(endFrame + 1, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);

            // Releases the class-level list so it is not held until the next effect call.
            if (effectClipMML != null) effectClipMML = null;
            if (effectsXML != null) effectsXML = null;

        }
        #endregion

        #region CreateMMLForSwivelEffect Function
        /// <summary>
        /// Swivel animation function to generate mml for swivel animation of particular clip
        /// </summary>
        private static void CreateMMLForSwivelEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, string animation2000, ExtraTags extraTags)
        {
            #region get sound path
            // The object's sound file name, if it has one, becomes soundPath; otherwise soundPath
            // stays empty, which the writer treats as no sound.
            AfterEffect effectObj = tempAnim.afterEffectObject;
            string soundPath = "";
            if (effectObj.soundEffectName.Length > 0)
            {
                soundPath = effectObj.soundEffectName.ToString();
            }
            


            #endregion

            #region Variable declaration
            // The swivel turns about the object's centre, taken from positionForModifiedClip.
            PositionObjects newPositionForModifiedClip = tempAnim.positionForModifiedClip;
            double gotX = newPositionForModifiedClip.Left + (newPositionForModifiedClip.Width / 2);
            double gotY = newPositionForModifiedClip.Top + (newPositionForModifiedClip.Height / 2);
            double widthObj = newPositionForModifiedClip.Width;
            double heightObj = newPositionForModifiedClip.Height;
            double angle = tempAnim.Rotation;
            string placePoint = "center";
            #endregion

            #region check for 0 endFrame
            // An endFrame of 0 becomes frame 20, so the span is then 20 minus startFrame.
            if (endFrame == 0)
                endFrame = 20;
            #endregion

            #region assign value of direction type
            string direction;
            // Any non-empty animation2000 forces a horizontal swivel; otherwise the direction
            // comes from the effect parameters. swivel compares it to msoanimdirectionhorizontal
            // without regard to case and treats any other value as vertical.
            if (animation2000.Length > 0)
            {
                direction = "msoanimdirectionhorizontal";
            }
            else
            {
                AfterEffectParameters vals = tempAnim.GetAfterEffectParamsValue;
                direction = vals.Direction;
            }
            #endregion

            #region 
            swivel(layer, startFrame, endFrame, gotX, gotY, widthObj, heightObj, placePoint, angle, direction, tempAnim.isExit, ref annimatedFrames, soundPath, extraTags);
            #endregion


        }
        #endregion

        #region swivel Function
        /// <summary>
        /// Swivel animation function to generate mml for swivel animation of particular clip
        /// </summary>
        private static void swivel(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint, double angle, string type, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            // ArrayList to store every frame's effect values in a string format specified by MacromMML for Effects
            effectClipMML = new ArrayList();

            // We will be concating the values
            // into this StringBuilder
            StringBuilder effectsXML = new StringBuilder();

            // Calculates how much frames are going to run
            int timeframes = endFrame - startFrame;

            // temp variable to calculate x and y axis scaling change per frame
            // swivel effect is totally based on angle (initial, increasing and returning angle)

            double changingAngle = Math.Round((Convert.ToDouble(timeframes) * 20 / 100), 4);  // rotation of clip for first 20 % time
            // changingAngle is 20 percent of the span, and angleToChangeAxes is the scale step
            // that covers one unit in that many frames; 20 frames give 4 and 0.25.
            double angleToChangeAxes = 0.0;
            angleToChangeAxes = Math.Round(1 / (changingAngle == 0 ? 1 : changingAngle), 4);

            // variable to find scaling change per frame
            double currentScaleX = 0.0;
            // Only the scale on the swivel axis changes, and the other axis is held at 1. Scales
            // carry over from frame to frame, so each step adds to the previous frame's value.
            double currentScaleY = 0.0;

            // variable to find alpha change per frame
            double current_alpha = 0.0;

            // set type 
            string fromAnimValues = "msoanimdirectionhorizontal";

            // Go through all the frames and prepare relevant MML for every frame
            for (int i = 0; i <= timeframes; i++)
            {
                // For an exiting horizontal swivel over 20 frames, X starts at 1 and is stepped
                // before the first write. Frames 0 to 8 go from 0.75 down to -1.25, frames 9 to 16
                // rise back to 0.75, and frames 17 to 20 fall to 0, clamped there. A negative
                // scale draws the clip mirrored, which makes it look turned.
                if (isExit)
                {
                    if (i == 0)
                    {
                        currentScaleX = 1;
                        currentScaleY = 1;
                    }
                    // Exit phases are measured in multiples of changingAngle: the scale shrinks up
                    // to 2 times it, grows up to 4 times it, and shrinks to the 0 clamp for the
                    // rest.
                    if (i <= 2 * changingAngle)
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                        {
                            currentScaleX -= angleToChangeAxes;
                            currentScaleY = 1;
                        }
                        else
                        {
                            currentScaleY -= angleToChangeAxes;
                            currentScaleX = 1;
                        }
                    }
                    else if (i <= 4 * changingAngle)
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                            currentScaleX += angleToChangeAxes;
                        else
                            currentScaleY += angleToChangeAxes;
                    }
                    else
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                        {
                            currentScaleX -= angleToChangeAxes;
                            if (currentScaleX <= 0)
                                currentScaleX = 0;
                        }
                        else
                        {
                            currentScaleY -= angleToChangeAxes;
                            if (currentScaleY <= 0) currentScaleY = 0;
                        }

                    }


                    // Alpha does not fade. It is 100 while the start position is on the slide, and
                    // 0 when the object starts off the slide or on the last frame of an exit.
                    if ((startX + width < 0) || (startX > slideWidth))
                        current_alpha = 0;
                    else if ((startY + height < 0) || (startY > slideHeight))
                        current_alpha = 0;
                    else if (i == timeframes)
                        current_alpha = 0;
                    else
                        current_alpha = 100;
                }
                else
                {
                    // For an entering horizontal swivel over 20 frames, X starts at 0. Frames 0 to
                    // 4 give 0.25 to 1.25, frames 5 to 12 fall to -0.75, and frames 13 to 20 rise
                    // again, held at 1 from frame 19.
                    if (i == 0)
                    {
                        currentScaleX = 0;
                        currentScaleY = 0;
                    }
                    // Entry phases: the scale grows up to changingAngle, shrinks up to 3 times it,
                    // and grows to the cap of 1 for the rest.
                    if (i <= changingAngle)
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                        {
                            currentScaleX += angleToChangeAxes;
                            currentScaleY = 1;
                        }
                        else
                        {
                            currentScaleY += angleToChangeAxes;
                            currentScaleX = 1;
                        }
                    }
                    else if (i <= 3 * changingAngle)
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                            currentScaleX -= angleToChangeAxes;
                        else
                            currentScaleY -= angleToChangeAxes;
                    }
                    else
                    {
                        if (String.Compare(type, fromAnimValues, true) == 0)
                        {
                            currentScaleX += angleToChangeAxes;
                            if (currentScaleX > 1)
                                currentScaleX = 1;
                        }
                        else
                        {
                            currentScaleY += angleToChangeAxes;
                            if (currentScaleY > 1)
                                currentScaleY = 1;
                        }
                    }

                    // An entering object that starts off the slide is hidden for the whole effect;
                    // otherwise it is fully opaque on every frame.
                    if ((startX < 0) || (startX > slideWidth))
                        current_alpha = 0;
                    else if ((startY < 0) || (startY > slideHeight))
                        current_alpha = 0;
                    else
                        current_alpha = 100;
                }

                effectsXML.Append(" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\"");
                effectsXML.Append(" alpha=\"" + Convert.ToString(current_alpha, extraTags.Provider) + "\"");
                effectsXML.Append(" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                // Scale is written as an X,Y pair, unlike the single value used by zoom and
                // spiral.
                effectsXML.Append(" scale=\"" + Convert.ToString(currentScaleX, extraTags.Provider) + "," + Convert.ToString(currentScaleY, extraTags.Provider) + "\" ");

                // Add this string into our array for
                // further refarences
                effectClipMML.Add(effectsXML.ToString());

                // Clear the StringBuilder object as we would be
                // reusing it
                effectsXML.Remove(0, effectsXML.Length);
            }


            // Concat all the string generated for all frame 
            // into this string builder for overall effect
            for (int i = 0; i < effectClipMML.Count; i++)
            {

                // Assembly works as in fadeMML: the MovieClip opens on the first frame, and the
                // sound plays on the first frame only. A bare Remove comes before every later
                // frame, and the last frame gets the stop script.
                if (i == 0)
                {
                    effectsXML.Append("<Remove depth=\"" + layer + "\" />\r\n" +
                                      "<MovieClip depth=\"" + layer + "\" >\r\n");

                }

                effectsXML.Append("<frame>\r\n");
                if (i == 0 && File.Exists(soundPath))
                {
                    effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />\r\n");
                }
                if (i != 0)
                    effectsXML.Append("<Remove />\r\n");
                effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"" + placePoint + "\"" + effectClipMML[i].ToString() + "depth=\"" + layer + "\" />");
                if (i == effectClipMML.Count - 1)
                {
                    effectsXML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                    effectsXML.Append("</frame>\r\n");
            }

            // Add the generated MML string to our Hashtable
            if (annimatedFrames[startFrame] != null)
            {
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(startFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);
            if(File.Exists(soundPath))
                effectsXML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            // The end-frame final state reuses the last frame's fragment. In the traces above, an
            // exit ends at scale 0 on the swivel axis with alpha 0, and an entry ends at scale
            // 1,1.
            effectsXML.Append("<Remove depth=\"" + layer + "\" />" + "<Place id=\"" + clipName + "Clip_" + layer + "\" placepoint=\"center\"" + effectClipMML[effectClipMML.Count - 1].ToString() + "depth=\"" + layer + "\" />");
            if (annimatedFrames[endFrame] != null)
            {
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + effectsXML.ToString();
            }
            else
            {
                annimatedFrames.Add(endFrame, effectsXML.ToString());
            }
            effectsXML.Remove(0, effectsXML.Length);

            // Releases the class-level list so it is not held until the next effect call.
            if (effectClipMML != null) effectClipMML = null;
            if (effectsXML != null) effectsXML = null;
        }


        #endregion
    }
    #endregion
}
