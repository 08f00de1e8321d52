/*
 * Turns one slide object's circle or plus animation into MML markup and files it under frame
 * numbers in a shared Hashtable. CreateMMLForCircleEffect reads the object's position, rotation,
 * direction and sound, maps the direction to "in" or "out", and passes everything to circleMask.
 * circleMask stores a masked movie clip at startFrame and, at endFrame, a sound stop plus a plain
 * final placement of the object. Text already stored at either frame is kept, and the new text is
 * added after a line break. The class-level MaskId counter goes up once per frame, so each frame's
 * mask shape gets a new id.
 */
namespace WelteVan.CM.Rebuild.Flash
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;

    internal partial class animationsMML
    {
        private static void CreateMMLForCircleEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            // An empty sound name stays "", and File.Exists returns false for "", so circleMask
            // then writes no Audio tags.
            AfterEffect afterEffectObject = tempAnim.afterEffectObject;
            string soundEffectName = "";
            if (afterEffectObject.soundEffectName.Length > 0)
            {
                soundEffectName = afterEffectObject.soundEffectName.ToString();
            }
            PositionObjects positionForModifiedClip = tempAnim.positionForModifiedClip;
            double left = positionForModifiedClip.left;
            double top = positionForModifiedClip.top;
            double width = positionForModifiedClip.width;
            double height = positionForModifiedClip.height;
            double rotation = tempAnim.rotation;
            string str = tempAnim.GetAfterEffectParamsValue.direction;
            // Direction values other than these four are passed on unchanged; unless they
            // lower-case to "in" or "out", circleMask draws no ellipse into the mask.
            switch (str)
            {
                case "msoAnimDirectionIn":
                case "ppEffectBoxIn":
                    str = "in";
                    break;
                case "msoAnimDirectionOut":
                case "ppEffectBoxOut":
                    str = "out";
                    break;
            }
            circleMask(layer, startFrame, endFrame, left, top, width, height, str, rotation, tempAnim.isExit, ref annimatedFrames, soundEffectName, extraTags);
        }

        private static void circleMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string type, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
        {
            StringBuilder builder = new StringBuilder();
            // When endFrame equals startFrame, the loop runs once (i = 0), and the step divisions
            // below use 1 instead of 0.
            double frameCount = endFrame - startFrame;
            double centerX = startX + (width / 2.0);
            double centerY = startY + (height / 2.0);
            // Each half-side is padded by the half-diagonal minus half the shorter side, so the
            // ellipse reaches the rectangle's corners. Example: 100x50 gives halfDiagonal 55.902,
            // overflow 30.902, radiusX 80.902 and radiusY 55.902, which covers the corner (50,25).
            double halfDiagonal = Math.Round((double) (Math.Sqrt(Math.Pow(width, 2.0) + Math.Pow(height, 2.0)) / 2.0), 3);
            double overflow = 0.0;
            if (width < height)
            {
                overflow = halfDiagonal - (width / 2.0);
            }
            else
            {
                overflow = halfDiagonal - (height / 2.0);
            }
            double radiusX = (width / 2.0) + overflow;
            double radiusY = (height / 2.0) + overflow;
            // The per-frame step is rounded to two places. Example: a radius of 65.451 over 10
            // frames gives 6.55, so stepX * 10 = 65.5, which slightly exceeds the radius.
            double stepX = Math.Round((double) (radiusX / ((frameCount == 0.0) ? 1.0 : frameCount)), 2);
            double stepY = Math.Round((double) (radiusY / ((frameCount == 0.0) ? 1.0 : frameCount)), 2);
            string center = Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider);
            string angleText = Convert.ToString(angle, extraTags.Provider);
            string fullEllipse = "<Ellipse center=\"" + center + "\" radius=\"" + Convert.ToString(radiusX, extraTags.Provider) + "," + Convert.ToString(radiusY, extraTags.Provider) + "\"/>\r\n";
            // i runs from 0 up to frameCount inclusive, so frameCount + 1 frames are written.
            for (int i = 0; i <= frameCount; i++)
            {
                double innerRadiusX;
                double innerRadiusY;
                MaskId++;
                if (i == 0)
                {
                    // Only the first pass removes whatever is at the layer depth and opens the
                    // MovieClip; the clip is closed on the last pass.
                    builder.Append(string.Concat("<Remove depth=\"", layer, "\" />\r\n<MovieClip depth=\"", layer, "\" >\r\n"));
                }
                builder.Append("<frame>\r\n");
                // The sound starts streaming only on the clip's first frame.
                if ((i == 0) && File.Exists(soundPath))
                {
                    builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                }
                if (i != 0)
                {
                    // Later frames clear the previous frame's mask and placement before drawing
                    // new ones.
                    builder.Append("<Remove />\r\n");
                }
                builder.Append(string.Concat("<Shape id=\"maskingShapeId", layer, "_", MaskId, "\" flags=\"mask\">\r\n"));
                builder.Append("<FillColor color=\"0xF00000\"/>\r\n");
                // With "out", the ellipse grows from radius 0 at i = 0 to about the full radius on
                // the last frame. For an exit, the full-size ellipse goes first in the same shape.
                if (type.ToLower() == "out")
                {
                    if (isExit)
                    {
                        builder.Append(fullEllipse);
                    }
                    builder.Append("<Ellipse center=\"" + center + "\" radius=\"" + Convert.ToString((double) (stepX * i), extraTags.Provider) + "," + Convert.ToString((double) (stepY * i), extraTags.Provider) + "\"/>\r\n");
                }
                else if (type.ToLower() == "in")
                {
                    innerRadiusX = 0.0;
                    innerRadiusY = 0.0;
                    // With "in", the inner ellipse shrinks by one step per frame. If the rounded
                    // step overshoots (65.5 > 65.451 in the step example), the radius is held at
                    // 0.1 instead of becoming zero or negative.
                    if (radiusX > (stepX * i))
                    {
                        innerRadiusX = radiusX - (stepX * i);
                    }
                    else
                    {
                        innerRadiusX = 0.1;
                    }
                    if (radiusY > (stepY * i))
                    {
                        innerRadiusY = radiusY - (stepY * i);
                    }
                    else
                    {
                        innerRadiusY = 0.1;
                    }
                    // For an entrance, the full-size ellipse goes into the mask ahead of the
                    // shrinking one.
                    if (!isExit)
                    {
                        builder.Append(fullEllipse);
                    }
                    builder.Append("<Ellipse center=\"" + center + "\" radius=\"" + Convert.ToString(innerRadiusX, extraTags.Provider) + "," + Convert.ToString(innerRadiusY, extraTags.Provider) + "\"/>\r\n");
                }
                builder.Append("</Shape>\r\n");
                builder.Append(string.Concat("<Mask id=\"maskingShapeId", layer, "_", MaskId, "\">\r\n"));
                // Only an entrance's first frame shows the object at alpha 0; every other frame
                // uses 100.
                string alpha = ((i == 0) && !isExit) ? "0" : "100";
                builder.Append(string.Concat("<Place id=\"", clipName, "Clip_", layer, "\" pos=\"", center, "\" placepoint=\"center\" angle=\"", angleText, "\" alpha=\"", alpha, "\" />\r\n"));
                builder.Append("</Mask>");
                // The last frame stops the clip's timeline and closes the frame and the MovieClip
                // opened on the first pass.
                if (i == frameCount)
                {
                    builder.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
                }
                else
                {
                    builder.Append("</frame>\r\n");
                }
            }
            // The Hashtable indexer returns null for a missing key, while Add throws on a
            // duplicate key. This check therefore appends to another animation's markup at the
            // same frame instead of failing.
            if (annimatedFrames[startFrame] != null)
            {
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + builder.ToString();
            }
            else
            {
                annimatedFrames.Add(startFrame, builder.ToString());
            }
            // The builder is emptied so the endFrame markup starts fresh.
            builder.Remove(0, builder.Length);
            // At endFrame the sound is stopped and the clip is swapped for a plain placement:
            // alpha 0 leaves an exited object hidden, and alpha 100 leaves an entered one visible.
            if (File.Exists(soundPath))
            {
                builder.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
            }
            string endAlpha = isExit ? "0" : "100";
            builder.Append(string.Concat("<Remove depth=\"", layer, "\" /><Place id=\"", clipName, "Clip_", layer, "\" depth=\"", layer, "\" pos=\"", center, "\" placepoint=\"center\" angle=\"", angleText, "\" alpha=\"", endAlpha, "\" />"));
            if (annimatedFrames[endFrame] != null)
            {
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + builder.ToString();
            }
            else
            {
                annimatedFrames.Add(endFrame, builder.ToString());
            }
            builder.Remove(0, builder.Length);
            builder = null;
        }

        /// <summary>
        /// Collects the same inputs as the circle effect and maps the direction the same way, then
        /// hands them to plusMask.
        /// </summary>
        private static void CreateMMLForPlusEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            AfterEffect afterEffectObject = tempAnim.afterEffectObject;
            string soundEffectName = "";
            if (afterEffectObject.soundEffectName.Length > 0)
            {
                soundEffectName = afterEffectObject.soundEffectName.ToString();
            }
            PositionObjects positionForModifiedClip = tempAnim.positionForModifiedClip;
            double left = positionForModifiedClip.left;
            double top = positionForModifiedClip.top;
            double width = positionForModifiedClip.width;
            double height = positionForModifiedClip.height;
            double rotation = tempAnim.rotation;
            string str = tempAnim.GetAfterEffectParamsValue.direction;
            switch (str)
            {
                case "msoAnimDirectionIn":
                case "ppEffectBoxIn":
                    str = "in";
                    break;
                case "msoAnimDirectionOut":
                case "ppEffectBoxOut":
                    str = "out";
                    break;
            }
            plusMask(layer, startFrame, endFrame, left, top, width, height, str, rotation, tempAnim.isExit, ref annimatedFrames, soundEffectName, extraTags);
        }
    }
}
