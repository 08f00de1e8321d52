/*
 * InsertObjectMMLs hands one animation to the builder of its effect. The effect name is the
 * animation element's effect attribute (an msoAnimEffect name, with or without that prefix, in
 * any case); the direction and the other values the builders read come from the animation's
 * after-effect parameters, so the old-style effect name argument is passed empty. An effect
 * with no builder appears, so an object placed hidden still shows.
 */
using System;
using System.Collections;

namespace WelteVan.CM.Rebuild.Flash
{
	partial class animationsMML
	{
		/// <summary>
		/// Each builder receives annimatedFrames by reference and adds its markup under
		/// frame-number keys. When a key already holds markup, the new markup is appended after a
		/// line break, so several objects can share a frame. layer, startFrame and endFrame are
		/// passed by value, so a builder that turns an endFrame of 0 into 20 changes only its own
		/// copy. The clip-writing builders share class-level fields such as effectClipMML and
		/// clipName, so one call must return before the next begins.
		/// </summary>
		internal static void InsertObjectMMLs(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, Hashtable clipInfo, ExtraTags extraTags)
		{
			// A null EffectName throws a NullReferenceException here, before any builder runs.
			// With a name such as msoAnimEffectFly, effect becomes msoanimeffectfly.
			string effect = tempAnim.EffectName.ToLower();
			// The prefix is removed once and only from the start, so msoanimeffectfly becomes fly.
			// A name that carries the prefix anywhere else keeps it, matches no label and falls to
			// the default.
			if (effect.StartsWith("msoanimeffect"))
				effect = effect.Substring("msoanimeffect".Length);
			// After lowering, matching is exact. A name with spaces, another spelling or an extra
			// suffix matches no label, and the object simply appears. Every branch ends in break,
			// so exactly one builder runs per call.
			switch (effect)
			{
				case "flashonce": CreateMMLForFlashOnceEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "fly": CreateMMLForFlyEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "crawl": CreateMMLForCrawlEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "blinds": CreateMMLForBlindEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "box": CreateMMLForBoxEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "diamond": CreateMMLForDiamondEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "wheel": CreateMMLForWheelEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "wedge": CreateMMLForWedgeEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "split": CreateMMLForSplitEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "checkerboard": CreateMMLForCheckerBoard(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "circle": CreateMMLForCircleEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "plus": CreateMMLForPlusEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "dissolve": CreateMMLForDissolve(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "randombars": CreateMMLForRandomBar(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "strips": CreateMMLForStrips(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				// Faded zoom has its own builder and does not go through CreateMMLForZoomEffect or
				// its direction table.
				case "fadedzoom": CreateMMLForFadedZoomEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "glide": CreateMMLForGlideEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "diagonaldownright": CreateMMLForDiagonalDownRightEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "path5pointstar": CreateMMLForPathPointStarEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "ascend": CreateMMLForAscendEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "credits": CreateMMLForCreditsEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "riseup": CreateMMLForRiseUpEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "descend": CreateMMLForDescendEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "spinner": CreateMMLForSpinnerEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "pinwheel": CreateMMLForPinWheelEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "spin": CreateMMLForSpinEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "fade": CreateMMLForFadeEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				// With the empty string, CreateZoomEffect reads the direction from the effect
				// parameters and compares it case-sensitively against msoAnimDirection and
				// ppEffectZoom names. A direction that matches none of them writes no markup for
				// this object.
				case "zoom": CreateMMLForZoomEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				// The spiral builder stores the object's final state under endFrame + 1, so
				// annimatedFrames can gain a key one past endFrame. It takes its position from
				// PositionForClip, not positionForModifiedClip.
				case "spiral": CreateMMLForSpiralEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				// With the empty string, swivel takes its direction from the parameters. Only
				// msoanimdirectionhorizontal, in any case, turns the clip horizontally, and every
				// other direction gives a vertical swivel.
				case "swivel": CreateMMLForSwivelEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "fadedswivel": CreateMMLForFadedSwivelEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "compress": CreateMMLForCompressEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "expand": CreateMMLForExpandEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "thread": CreateMMLForThreadEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "stretch": CreateMMLForStretchEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "centerrevolve": CreateMMLForCenterRevolveEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "magnify": CreateMMLForMagnifyEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				// From here down, the font, colour and style builders, along with teeter and
				// flicker, also receive clipInfo. No other builder in this switch is passed it.
				case "changefont": CreateMMLForCahngeFontEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "changefontstyle": CreateMMLForChangeStyleEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "changefontcolor": CreateMMLForCahngeFontColorEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "styleemphasis": CreateMMLForStyleEmphasisEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "changefontsize": CreateMMLForCahngeFontSizeEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "transparency": CreateMMLForTransparencyEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "boldflash": CreateMMLForBoldFlashEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "brushonunderline": CreateMMLForBrushOnLineEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "flashbulb": CreateMMLForFlashBulbEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "lighten": CreateMMLForLightenEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "darken": CreateMMLForDarkenEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "complementarycolor": CreateMMLForComplementaryEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "colorblend": CreateMMLForColorBlendEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "verticalhighlight": CreateMMLForVerticalHighLightEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "shimmer": CreateMMLForShimmerEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "teeter": CreateMMLForTeeterEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "changefillcolor": CreateMMLForChangeFillColorEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "changelinecolor": CreateMMLForChangeLineColorEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "flicker": CreateMMLForFlickerEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, clipInfo, extraTags); break;
				case "blink": CreateMMLForBlinkEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				// The growshrink effect is handled by CreateMMLForEmphasisEffect, whose name does
				// not follow the effect's.
				case "growshrink": CreateMMLForEmphasisEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "wipe": CreateMMLForWipeEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				case "easein": CreateMMLForEaseInEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
				case "peek": CreateMMLForPeekInEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, "", extraTags); break;
				// Supporting another effect needs a new label above, because until one exists its
				// objects end up here with the appear treatment.
				default: CreateMMLForAppearEffect(tempAnim, layer, startFrame, endFrame, ref annimatedFrames, extraTags); break;
			}
		}
	}
}
