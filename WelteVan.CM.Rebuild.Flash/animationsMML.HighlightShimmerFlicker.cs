/*
 * Turns emphasis animations into movie markup strings and stores them per frame in a shared
 * Hashtable keyed by frame number. Each CreateMMLFor entry point reads the clip box from
 * AnimationProperties and usually converts it to a centre point. Most also convert the
 * after-effect colour to hex, then hand off to a builder that writes span + 1 consecutive frames,
 * where span is endFrame minus startFrame. Builders either place the existing clip with a
 * per-frame angle, alpha or scale, or rewrite the layer's stored clip definition from clipInfo
 * through regexForEmphasis and store it again each frame. Every write appends to markup already
 * stored for that frame, so several layers and effects can share one frame.
 */
using System;
using System.Text;
using System.Collections;
using WelteVan.CM.Rebuild.Flash;

namespace WelteVan.CM.Rebuild.Flash
{
	internal partial class animationsMML
	{
        #region AFTER EFFECT ANIMATION METHODS
        # region VertialHighLight Animation
        /// <summary>
        /// Entry point for the vertical highlight: takes the centre of the clip box and the
        /// after-effect colour converted by GetHexaDecimal, then leaves all frame output to
        /// verticalHighLightMML.
        /// </summary>
        private static void CreateMMLForVerticalHighLightEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double width = posInfo.width;
            double height = posInfo.height;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            AfterEffectParameters afterEffects = tempAnim.GetAfterEffectParamsValue;
            verticalHighLightMML(
                layer,
                startFrame,
                endFrame,
                left, top,
                width, height, placePoint, angle,
                Flash.ExtraFunctions.GetHexaDecimal(afterEffects.afterColor),
                ref annimatedFrames, clipInfo,
                extraTags);
        }
        /// <summary>
        /// Defines a copy of the layer's clip with the id ClipVH_ plus layer, carrying a solid
        /// rectangle of the given colour and size, then places it with its vertical scale growing
        /// from 0 to 1 over the span. clipInfo must hold the key clipName + "Clip_" + layer, or
        /// ToString on the null lookup throws.
        /// </summary>
        private static void verticalHighLightMML(
            int layer,
            int startFrame,
            int endFrame,
            double startX, double startY,
            double width, double height,
            string placePoint,
            double angle,
            string color,
            ref Hashtable annimatedFrames,
            Hashtable clipInfo,
            ExtraTags extraTags
            )
        {
            StringBuilder MML = new StringBuilder();
            double tempEndFrame = endFrame - startFrame;
            // The span is treated as 1 when start equals end, to avoid dividing by zero. Example:
            // start 10, end 14 gives span 4 and step 0.25, so frames 10 to 14 get y-scales 0,
            // 0.25, 0.5, 0.75 and 1. For span 3 the step rounds to 0.3333, so the last frame ends
            // at 0.9999 rather than exactly 1.
            double scaleInterval = Math.Round(1 / (tempEndFrame == 0 ? 1 : tempEndFrame), 4);
            string MCDefinition;

            // The rectangle starts at 0,0 inside the clip and matches the clip box size; its depth
            // is named Shape_ plus layer so it can be removed by that name first.
            MML.Append("<Remove depth=\"Shape_"+layer+"\" /><Shape alpha=\""+100+"\" depth=\"Shape_"+layer+"\" >");
            MML.Append("<FillColor color=\"" + "#" + color + "\" />");
            MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
            MML.Append("</Shape></MovieClip>");
            // The shape markup ends with the closing MovieClip tag and is handed to
            // regexForEmphasis in MC mode with this layer's stored definition, giving the
            // definition used below.
            MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "MC");
            MML.Remove(0, MML.Length);

            // Replace the MovieClipDefinition Id with Actual Id
            MCDefinition = regexForEmphasis(MCDefinition, "id=\"ClipVH_" + layer + "\"", "mcID");
            // The definition is stored at startFrame before the loop, so within that frame it
            // comes ahead of the first Place that refers to ClipVH_. An existing entry is extended
            // after a line break rather than replaced, which keeps other layers' markup for the
            // same frame.
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n<Remove depth=\"" + layer + "\" />" + MCDefinition;
            else
                annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" />" + MCDefinition);
            // count is compared with the double span. If endFrame is before startFrame the span is
            // negative and no Place frames are written, though the definition above is still
            // stored.
            for (int count = 0; count <= tempEndFrame; count++)
            {
                // Each frame removes whatever sits at this depth and places ClipVH_ again with the
                // next scale; the x scale stays 1, so only the vertical scale changes.
                MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"ClipVH_" + layer + "\" placepoint=\""
                    + placePoint + "\" scale=\"" + 1 + ","
                    + Convert.ToString(scaleInterval * count, extraTags.Provider)
                    + "\" depth=\"" + layer + "\" />");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML;
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                // startFrame is a by-value parameter, so advancing it moves to the next frame key
                // without affecting the caller.
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            if (MML != null) MML = null;
        }
        #endregion
        #region Shimmer
        /// <summary>
        /// Shimmer entry point: unlike the other effects it keeps the box's top-left corner and
        /// uses a left place point instead of the centre.
        /// </summary>
        private static void CreateMMLForShimmerEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            double left = posInfo.left;
            double top = posInfo.top;
            double width = posInfo.width;
            double height = posInfo.height;
            double angle = tempAnim.rotation;
            string placePoint = "left";
            Shimmer(layer, startFrame, endFrame, left, top, width, height, placePoint, angle, ref annimatedFrames, extraTags);
        }

        /// <summary>
        /// Rocks the clip by changing its angle frame by frame while placing clipName + "Clip_" +
        /// layer at a fixed position. The attribute text for every frame is built first into
        /// animArr, then wrapped in Remove and Place tags and written to consecutive frames from
        /// startFrame. Shared by the shimmer and teeter entry points, which differ only in position
        /// and place point.
        /// </summary>
        private static void Shimmer(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height, string placePoint, double angle, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            StringBuilder MML = new StringBuilder();
            ArrayList animArr = new ArrayList();
            double tempEndFrame = endFrame - startFrame;
            // The angle moves by 8 divided by span for about half the frames and back for the
            // rest, so the deepest tilt is about 4 below the starting angle.
            double angleInterval = -(Math.Round(8 / tempEndFrame, 4));
            for (int count = 0; count <= tempEndFrame; count++)
            {
                // Example with span 4 and starting angle 0: the step is -2 and the half point is
                // ceil(2) = 2, so the angles run -2, -4, -2, 0 and then the last frame. With span
                // 5 the step is -1.6, and three frames descend to -4.8 before the angle climbs
                // back.
                if (count < Math.Ceiling(tempEndFrame / 2))
                    angle = angle + angleInterval;
                else
                    angle = angle - angleInterval;
                MML.Append("pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" ");
                MML.Append("alpha=\"" + 100 + "\" ");
                // The last frame always writes angle 0, not the rotation tempAnim started with.
                if (count != tempEndFrame)
                    MML.Append("angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" ");
                else
                    MML.Append("angle=\"" + 0 + "\" ");
                MML.Append("placePoint=\"" + placePoint + "\" ");
                // Only the attribute text is stored here; the second loop adds the Remove and
                // Place wrapper and the frame key.
                animArr.Add(MML.ToString());
                MML.Remove(0, MML.Length);
            }
            // animArr holds exactly span + 1 entries, so this loop writes the frames the first
            // loop counted, from startFrame on, appending to any markup already at each frame.
            for (int count = 0; count < animArr.Count; count++)
            {
                MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" "
                    + animArr[count].ToString() + " depth=\"" + layer + "\" />");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML.ToString();
                else
                    annimatedFrames.Add(startFrame, MML.ToString());
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            animArr.Clear();
            MML = null;
            animArr = null;
        }
        #endregion
        #region Teeter
        /// <summary>
        /// Teeter reuses Shimmer but passes the box centre and a center place point, so the same
        /// angle sequence is applied at the middle of the object rather than at its left side.
        /// </summary>
        private static void CreateMMLForTeeterEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double width = posInfo.width;
            double height = posInfo.height;
            string placePoint = "center";
            double angle = tempAnim.rotation;
            StringBuilder MML = new StringBuilder();
            // This lookup requires clipInfo to hold clipName + "Clip_" + layer; a missing key
            // makes ToString throw before any frame is written.
            MML.Append(clipInfo[clipName + "Clip_" + layer].ToString());
            Shimmer(layer, startFrame, endFrame, left, top, width, height, placePoint, angle, ref annimatedFrames, extraTags);
        }
        #endregion
        #region changeFillColor
        /// <summary>
        /// Fill colour entry point: animationOnObject is compared case-sensitively with "Text" to
        /// pick the text or image form, and the hex after-effect colour is passed on.
        /// </summary>
        private static void CreateMMLForChangeFillColorEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            bool bIsText = false;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double width = posInfo.width;
            double height = posInfo.height;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            AfterEffectParameters afterEffects = tempAnim.GetAfterEffectParamsValue;
            if (tempAnim.animationOnObject == "Text")
                bIsText = true;
            changeFillColorMML(
                layer,
                startFrame,
                endFrame,
                left, top,
                width, height, placePoint, angle,
                Flash.ExtraFunctions.GetHexaDecimal(afterEffects.afterColor),
                ref annimatedFrames, clipInfo,
                bIsText,
                extraTags);
        }
        /// <summary>
        /// Fades in a solid rectangle of the new colour by rewriting the layer's whole clip
        /// definition once per frame with a rising shape alpha. Each frame stores a Remove for the
        /// layer depth followed by the full definition, so each frame carries its own definition
        /// rather than placing an earlier one.
        /// </summary>
        private static void changeFillColorMML(
            int layer,
            int startFrame,
            int endFrame,
            double startX, double startY,
            double width, double height,
            string placePoint,
            double angle,
            string color,
            ref Hashtable annimatedFrames,
            Hashtable clipInfo,
            bool isText, ExtraTags extraTags
            )
        {
            StringBuilder MML = new StringBuilder();
            double tempEndFrame = endFrame - startFrame;
            // The alpha step reaches 100 on the last frame. Example: span 4 gives 25, so the
            // frames get 0, 25, 50, 75 and 100. When start equals end the span is treated as 1 and
            // the single frame gets alpha 0.
            double alphaInterval = 100 / (tempEndFrame == 0 ? 1 : tempEndFrame);
            string MCDefinition = "";
            for (int count = 0; count <= tempEndFrame; count++)
            {
                if (isText)
                {
                    // The shape markup ends with an opening Text fragment, and that whole string
                    // goes to regexForEmphasis with the text mode.
                    MML.Append("<Shape alpha=\"" + Convert.ToString(alphaInterval * count, extraTags.Provider) + "\" depth=\"" + "Shape_" + layer + "\" >");
                    MML.Append("<FillColor color=\"" + "#" + color + "\" />");
                    MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
                    MML.Append("</Shape><Text");
                    MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "text");
                }
                else
                {
                    // Same rectangle for every object whose animationOnObject is not "Text",
                    // ending with an Image fragment and using the image mode instead.
                    MML.Append("<Shape alpha=\"" + Convert.ToString(alphaInterval * count, extraTags.Provider) + "\" depth=\"" + "Shape_" + layer + "\" >");
                    MML.Append("<FillColor color=\"" + "#" + color + "\" />");
                    MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
                    MML.Append("</Shape><Image");
                    MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "image");
                }
                // Appends to an existing frame entry rather than replacing it, so several layers
                // can animate in the same frame.
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n<Remove depth=\"" + layer + "\" />" + MCDefinition;
                else
                    annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" />" + MCDefinition);
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            if (MML != null) MML = null;
        }
        #endregion
        #region changeLineColor
        /// <summary>
        /// Line colour entry point; the same as the fill version apart from the builder it calls.
        /// </summary>
        private static void CreateMMLForChangeLineColorEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            bool bIsText = false;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double width = posInfo.width;
            double height = posInfo.height;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            AfterEffectParameters afterEffects = tempAnim.GetAfterEffectParamsValue;
            if (tempAnim.animationOnObject == "Text")
                bIsText = true;
            changeLineColorMML(
                layer,
                startFrame,
                endFrame,
                left, top,
                width, height, placePoint, angle,
                Flash.ExtraFunctions.GetHexaDecimal(afterEffects.afterColor),
                ref annimatedFrames, clipInfo,
                bIsText,
                extraTags);
        }
        /// <summary>
        /// Works like changeFillColorMML but draws an outline in the new colour instead of a filled
        /// rectangle, fading its alpha from 0 to 100 across the span. Each frame again stores a
        /// Remove for the layer depth and a complete rewritten definition.
        /// </summary>
        private static void changeLineColorMML(
            int layer,
            int startFrame,
            int endFrame,
            double startX, double startY,
            double width, double height,
            string placePoint,
            double angle,
            string color,
            ref Hashtable annimatedFrames,
            Hashtable clipInfo,
            bool isText, ExtraTags extraTags
            )
        {
            StringBuilder MML = new StringBuilder();
            double tempEndFrame = endFrame - startFrame;
            // Same step as the fill version: span 5 gives 20, so the alphas are 0, 20, 40, 60, 80
            // and 100.
            double alphaInterval = 100 / (tempEndFrame == 0 ? 1 : tempEndFrame);
            string MCDefinition = "";
            for (int count = 0; count <= tempEndFrame; count++)
            {
                if (isText)
                {
                    MML.Append("<Shape alpha=\"" + Convert.ToString(alphaInterval * count, extraTags.Provider) + "\">");
                    // The stroke width is fixed at 1 whatever the object's size.
                    MML.Append("<LineStyle width=\"" + 1 + "\" color=\"#" + color + "\" />");
                    MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
                    MML.Append("</Shape><Text");
                    MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "text");
                }
                else
                {
                    MML.Append("<Shape alpha=\"" + Convert.ToString(alphaInterval * count, extraTags.Provider) + "\">");
                    MML.Append("<LineStyle width=\"" + 1 + "\" color=\"#" + color + "\" />");
                    MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />");
                    MML.Append("</Shape><Image");
                    MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "image");
                }
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n<Remove depth=\"" + layer + "\" />" + MCDefinition;
                else
                    annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" />" + MCDefinition);
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            if (MML != null) MML = null;
        }
        #endregion
        #region Flicker
        /// <summary>
        /// Flicker entry point: like the colour changes, it uses the box centre, the hex
        /// after-effect colour and the "Text" check on animationOnObject.
        /// </summary>
        private static void CreateMMLForFlickerEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            bool isTextAnim = false;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double width = posInfo.width;
            double height = posInfo.height;
            double angle = tempAnim.rotation;
            string placePoint = "center";
            AfterEffectParameters afterEffects = tempAnim.GetAfterEffectParamsValue;
            if (tempAnim.animationOnObject == "Text")
                isTextAnim = true;
            flickerMML(layer, startFrame, endFrame, left, top, width, height, placePoint, angle, Flash.ExtraFunctions.GetHexaDecimal(afterEffects.afterColor), isTextAnim
                , ref annimatedFrames, clipInfo, extraTags);
        }
        /// <summary>
        /// Text objects get a recoloured copy of the clip that fades out and back in. Other objects
        /// get a coloured overlay whose alpha rises and then falls. In both cases the last frame
        /// shows the plain clip again.
        /// </summary>
        private static void flickerMML(int layer,
            int startFrame,
            int endFrame,
            double startX, double startY,
            double width, double height,
            string placePoint,
            double angle,
            string color, bool isTextAnim,
            ref Hashtable annimatedFrames,
            Hashtable clipInfo, ExtraTags extraTags)
        {
            StringBuilder MML = new StringBuilder();
            double tempEndFrame = endFrame - startFrame;
            // Ten percent of the span; text frames up to this count still place the original clip
            // before switching to the recoloured copy.
            double tempPercentDur = 0.1 * tempEndFrame;
            double alphaInterval = 0;
            string MCDefinition = "";
            double prevAlpha = 0;
            int countFlicker = 0;
            if (isTextAnim)
            {
                // For text, the stored definition is rewritten with the new colour and renamed
                // ClipFlicker_ plus layer. It is stored at startFrame before the loop, so it
                // precedes every Place of that id.
                MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), "color=\"" + color + "\"", "color");
                MCDefinition = regexForEmphasis(MCDefinition, "id=\"ClipFlicker_" + layer + "\"", "mcID");
                if (annimatedFrames[startFrame] != null)
                    annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MCDefinition;
                else
                    annimatedFrames.Add(startFrame, MCDefinition);
                MCDefinition = "";
                // The text step is 200 divided by span, so alpha falls from 100 to 0 by the
                // midpoint and climbs back by the end. The non-text step is 80 divided by span, so
                // the overlay peaks near 40 at the midpoint.
                alphaInterval = 200 / (tempEndFrame == 0 ? 1 : tempEndFrame);
            }
            else
                alphaInterval = 80 / (tempEndFrame == 0 ? 1 : tempEndFrame);
            for (int count = 0; count <= tempEndFrame; count++)
            {
                if (isTextAnim)
                {
                    // Example, text with span 10: the step is 20 and ten percent is 1. Frames 0
                    // and 1 place the original clip at alpha 100 and 80. Frames 2 to 4 place
                    // ClipFlicker_ at 60, 40 and 20. Frame 5 fails count < 5 and reaches the third
                    // branch at 0. Frames 6 to 9 climb from 20 to 80, and frame 10 returns the
                    // original clip at 100.
                    if (count <= tempPercentDur)
                    {
                        MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_"
                            + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placePoint=\""
                            + placePoint + "\" alpha=\"" + Convert.ToString((100 - (alphaInterval * count)), extraTags.Provider)
                            + "\" depth=\"" + layer + "\" />");
                    }
                    else if (count < tempEndFrame / 2)
                    {
                        MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"ClipFlicker_"
                            + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placePoint=\""
                            + placePoint + "\" alpha=\"" + Convert.ToString((100 - (alphaInterval * count)), extraTags.Provider)
                            + "\" depth=\"" + layer + "\" />");
                    }
                    else if (count != tempEndFrame)
                    {
                        // Measures from the end of the span, so the alpha climbs back toward 100
                        // as a mirror of the descent.
                        MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"ClipFlicker_"
                            + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placePoint=\""
                            + placePoint + "\" alpha=\"" + Convert.ToString((100 - (alphaInterval * (tempEndFrame - count))), extraTags.Provider)
                            + "\" depth=\"" + layer + "\" />");
                    }
                    else
                    {
                        // The final frame switches back to the original clip id at full alpha.
                        MML.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_"
                            + layer + "\" pos=\"" + Convert.ToString(startX, extraTags.Provider) + "," + Convert.ToString(startY, extraTags.Provider) + "\" placePoint=\""
                            + placePoint + "\" alpha=\"" + 100
                            + "\" depth=\"" + layer + "\" />");
                    }
                    if (annimatedFrames[startFrame] != null)
                        annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + MML;
                    else
                        annimatedFrames.Add(startFrame, MML.ToString());
                }
                else
                {
                    // Example, non-text with span 10: the step is 8, so frames 0 to 5 get overlay
                    // alpha 0 to 40 and prevAlpha ends at 40. Frame 6 repeats 40 because
                    // countFlicker starts at 0, then come 32, 24 and 16. The value computed for
                    // the last frame is discarded below.
                    if (count <= tempEndFrame / 2)
                    {
                        MML.Append("<Shape alpha=\"" + Convert.ToString((alphaInterval * count), extraTags.Provider) + "\">\r\n");
                        // Holds the alpha of the latest rising frame; the falling half counts down
                        // from it.
                        prevAlpha = (alphaInterval * count);
                    }
                    else
                    {
                        MML.Append("<Shape alpha=\"" + Convert.ToString(prevAlpha - (alphaInterval * countFlicker), extraTags.Provider) + "\">\r\n");
                        countFlicker++;
                    }
                    MML.Append("<FillColor color=\"#" + color + "\" />\r\n");
                    MML.Append("<Rect pos=\"" + 0 + "," + 0 + "\" size=\"" + Convert.ToString(width, extraTags.Provider) + "," + Convert.ToString(height, extraTags.Provider) + "\" />\r\n");
                    MML.Append("</Shape>\r\n</MovieClip>\r\n");

                    MCDefinition = regexForEmphasis(clipInfo[clipName + "Clip_" + layer].ToString(), MML.ToString(), "MC");
                    // On the last frame the overlay definition is replaced by the unmodified
                    // stored definition for this layer.
                    if (count == tempEndFrame)
                        MCDefinition = clipInfo[clipName + "Clip_" + layer].ToString();
                    if (annimatedFrames[startFrame] != null)
                        annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n<Remove depth=\"" + layer + "\" />" + MCDefinition;
                    else
                        annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" />" + MCDefinition);
                }
                startFrame++;
                MML.Remove(0, MML.Length);
            }
            if (MML != null) MML = null;
        }
        #endregion
        #region Blink
        /// <summary>
        /// Blink writes only two frames: the clip placed at its box centre with alpha 0 at
        /// startFrame, and with alpha 100 at endFrame. Frames in between get nothing from this
        /// method.
        /// </summary>
        private static void CreateMMLForBlinkEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double angle = tempAnim.rotation;
            if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame]
                + "\r\n<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer
                + "\" pos=\"" + Convert.ToString(left, extraTags.Provider) + "," + Convert.ToString(top, extraTags.Provider) + "\" alpha=\"0\" placepoint=\"center\" depth=\"" + layer + "\" />\r\n";
            else
                annimatedFrames.Add(startFrame, "<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(left, extraTags.Provider) + "," + Convert.ToString(top, extraTags.Provider) + "\" alpha=\"0\" placepoint=\"center\" depth=\"" + layer + "\" />\r\n");

            // If endFrame equals startFrame, the entry added above already exists, so the alpha
            // 100 placement is appended after the alpha 0 one in the same frame.
            if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame]
                + "\r\n<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer
                + "\" pos=\"" + Convert.ToString(left, extraTags.Provider) + "," + Convert.ToString(top, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" depth=\"" + layer + "\" />\r\n";
            else
                annimatedFrames.Add(endFrame, "<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(left, extraTags.Provider) + "," + Convert.ToString(top, extraTags.Provider) + "\" alpha=\"100\" placepoint=\"center\" depth=\"" + layer + "\" />\r\n");
        }

        #endregion
        #region Emphasis
        /// <summary>
        /// Emphasis entry point: centres on the clip box and passes the fixed values 1 and 1.4 to
        /// emphasisMML, so every object gets the same pair whatever its properties.
        /// </summary>
        private static void CreateMMLForEmphasisEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
        {
            PositionObjects posInfo = tempAnim.PositionForClip;
            double left = posInfo.left + posInfo.width / 2;
            double top = posInfo.top + posInfo.height / 2;
            double angle = tempAnim.rotation;

            string placePoint = "center";
            emphasisMML(layer, startFrame, endFrame, left, top, angle, placePoint, 1, 1.4, ref annimatedFrames, extraTags);
        }
        #endregion
        #endregion
    }
}
