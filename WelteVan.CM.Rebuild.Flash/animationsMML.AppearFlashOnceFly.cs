/*
 * Generates movie markup strings for appear, flash-once, fly and crawl effects and stores them in
 * a per-slide Hashtable keyed by frame number. Each CreateMMLFor method reads the clip's position,
 * rotation, exit flag and optional sound from AnimationProperties, turns the top-left position
 * into a centre point, fills in a default end frame, then hands off to a builder: appearMML,
 * flashOnceMML, CreateFlyEffect with flyMML, or CreateCrawlEffect. The builders either emit one
 * MovieClip block keyed at the start frame plus a closing placement keyed at the end frame, or one
 * placement per frame key. When a key already holds markup, the new text is appended after a line
 * break, so several clips can share a frame. The builders rely on the class-level clipName,
 * slideWidth and slideHeight, and flyMML also uses the class-level effectClipMML list.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;  

namespace WelteVan.CM.Rebuild.Flash
{
	internal partial class animationsMML
	{
		/// <summary>
		/// CreateMMLForAppearEffect: CreateMMLForAppearEffect method is used to create MML scripts for 'PP_APPEAR' effect for MediaClips.
		///	<param name="tempAnim">Stores the Animation properties</param>
		///	<param name="layer">Stores the order change animation</param>
		///	<param name="startFrame">Stores the starting frame</param>
		///	<param name="endFrame">Stores the end frame</param>
		///	<param name="annimatedFrames">Stores the MML scripts for appear animation</param>
		/// </summary>
		private static void CreateMMLForAppearEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
		{
			// Sound comes from the after-effect. When its name is empty, SoundPath stays empty,
			// and the File.Exists checks in the builders then emit no Audio tags.
			AfterEffect aftEfect = tempAnim.afterEffectObject;
			string SoundPath = "";
			if(aftEfect.soundEffectName.Length>0)
				SoundPath = aftEfect.soundEffectName.ToString();
			// The clip is placed with placepoint center, so the stored top-left corner is shifted
			// by half the size. For example, left 100 and width 50 give x 125, and top 40 and
			// height 30 give y 55.
			PositionObjects tempPost= tempAnim.positionForModifiedClip;
			double rotation = tempAnim.Rotation;
			double LeftPosition=tempPost.left+ tempPost.width/2;
			double TopPosition=tempPost.top + tempPost.height/2;
			string PlacePoint = "center";
			// An end frame of 0 means no length was given, so 2 is used. With startFrame 0 the
			// appear MovieClip then holds frames 0, 1 and 2.
			if(endFrame == 0)
				endFrame = 2;
			appearMML(layer, startFrame,endFrame, LeftPosition, TopPosition, PlacePoint, tempAnim.Rotation, 
				tempAnim.IsExit, ref annimatedFrames, SoundPath, extraTags);
		}

		/// <summary>
		///appearMML: appearMML method is used to Create MML scripts for "PP_APPEAR" effect for glpImport objects 
		///				in the Insert menu.
		/// </summary>
		/// <param name="layer">layer specifies the depth of the clip</param>
		/// <param name="startFrame">startFrame specifies the starting frame of the selected effect</param>
		/// <param name="endFrame">endFrame specifies the endingframe of the selected effect</param>
		/// <param name="startY">startY specifies the Top position of the selected effect</param>
		/// <param name="startX">startX specifies the left position of the selected effect</param>
		/// <param name="placePoint">placePoint specifies the placepoint of the shape corner</param>
		/// <param name="isExit">isExist specifies whether the effect is exit or not</param>
		/// <param name="annimatedFrames">hashtable for the current slide</param>
		private static void appearMML(int layer, int startFrame, int endFrame, double startX, 
			double startY, string placePoint, 
			double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
		{
			// Builds one MovieClip covering startFrame through endFrame inclusive, where every
			// frame places the clip at the same spot. Only alpha differs between an exit (0) and
			// an entry (100), so the clip simply vanishes or shows without motion.
			StringBuilder rotateMML = new StringBuilder();			
			for(int count = startFrame;count <= endFrame;count++)
			{
				// The MovieClip opens only once. The Remove before it clears whatever already sits
				// at this depth, so the new clip takes its place.
				if (count == startFrame)
				{
					rotateMML.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\""  
						+ layer + "\" >\r\n");
                    // The sound starts as a stream on the clip's first frame. File.Exists returns
                    // false for an empty path, which is how an absent sound is skipped.
                    if (File.Exists(soundPath))
                        rotateMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
				}

				rotateMML.Append("<frame>\r\n");
				
				// From the second frame on, a bare Remove clears the placement made by the clip's
				// previous frame before the next one is placed.
				if (count != startFrame)				
					rotateMML.Append("<Remove />\r\n");	
				
				if(isExit)
				{
					rotateMML.Append("<Remove depth=\"" + layer
						+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
						+ "," + Convert.ToString(startY, extraTags.Provider)
						+ "\" alpha=\"" + 0 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint
						+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
				}
				else
				{	
					rotateMML.Append("<Remove depth=\"" + layer
						+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
						+ "," + Convert.ToString(startY, extraTags.Provider)
						+ "\" alpha=\"" + 100 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
						+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
				}
				
				// Only the last frame stops playback and closes both the frame and the MovieClip;
				// the other frames close only themselves. The closing tags therefore depend on the
				// loop reaching endFrame, so endFrame must not be below startFrame.
				if (count == endFrame)				
					rotateMML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");				
				else							
					rotateMML.Append("</frame>\r\n");
			}
			
												
			// The whole block is keyed by startFrame. Markup already stored for that frame, such
			// as another clip's effect, is kept, and the block is appended after a line break; Add
			// is used only for a new key.
			if(annimatedFrames[startFrame] != null)
				annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + rotateMML.ToString();
			else				
				annimatedFrames.Add(startFrame, rotateMML.ToString());

			// The builder is cleared and reused for a second fragment keyed at endFrame. That
			// fragment stops the stream sound and places the clip again in its final state: alpha
			// 0 after an exit and 100 after an entry.
			rotateMML.Remove(0,rotateMML.Length);	
            if(File.Exists(soundPath))
                rotateMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
			if(isExit)
			{
				// This end fragment writes placepoint center whatever placePoint holds.
				// CreateMMLForAppearEffect passes center, so both placements agree.
				rotateMML.Append("<Remove depth=\"" + layer
					+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\" depth=\"" + layer  
					+ "\" pos=\"" + Convert.ToString(startX, extraTags.Provider)
					+ "," + Convert.ToString(startY, extraTags.Provider)
					+ "\" placepoint=\"" + "center" + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider)
					+ "\" alpha=\"" + 0 + "\" />");
			}
			else
			{
				rotateMML.Append("<Remove depth=\"" + layer
					+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\" depth=\"" + layer  
					+ "\" pos=\"" + Convert.ToString(startX, extraTags.Provider)
					+ "," + Convert.ToString(startY, extraTags.Provider)
					+ "\" placepoint=\"" + "center" + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider)
					+ "\" alpha=\"" + 100 + "\" />");
			}
			
			// Merged into endFrame the same way as the start block. If startFrame equals endFrame,
			// both fragments end up under one key, with the end fragment after the block.
			if(annimatedFrames[endFrame] != null)
				annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + rotateMML.ToString();
			else				
				annimatedFrames.Add(endFrame, rotateMML.ToString());
			rotateMML.Remove(0,rotateMML.Length);	
			rotateMML = null;
		}

		/// <summary>
		/// CreateMMLForFlashOnceEffect: CreateMMLForFlashOnceEffect method is used to create MML scripts for 'PP_FLASHONCE' effect for MediaClips.
		///	<param name="tempAnim">Stores the Animation properties</param>
		///	<param name="layer">Stores the order change animation</param>
		///	<param name="startFrame">Stores the starting frame</param>
		///	<param name="endFrame">Stores the end frame</param>
		///	<param name="annimatedFrames">Stores the MML scripts for flashonce animation</param>
		/// </summary>
		private static void CreateMMLForFlashOnceEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames, ExtraTags extraTags)
		{
			// Flash once uses the same centre-point conversion as appear but reads no sound, so no
			// Audio tags are written for this effect.
			PositionObjects tempPos= tempAnim.positionForModifiedClip;
			double rotation = tempAnim.Rotation;
			double LeftPosition=tempPos.left+ tempPos.width/2;
			double TopPosition=tempPos.top + tempPos.height/2;
			string PlacePoint = "center";
			// The default length is 2 frames, so with startFrame 5 the effect covers frames 5, 6
			// and 7.
			if(endFrame == 0)
				endFrame = startFrame + 2;
			flashOnceMML(layer, startFrame, endFrame, LeftPosition, TopPosition, PlacePoint,
				tempAnim.Rotation, tempAnim.IsExit, ref annimatedFrames, extraTags);
		}

		/// <summary>
		/// flashOnceMML: flashOnceMML method is used to Create MML scripts for "PP_FLASHONCE" effect for glpImport objects 
		///				in the Insert menu.
		/// </summary>
		/// <param name="layer">layer specifies the depth of the clip</param>
		/// <param name="startFrame">startFrame specifies the starting frame of the selected effect</param>
		/// <param name="endFrame">endFrame specifies the endingframe of the selected effect</param>
		/// <param name="startY">startY specifies the Top position of the selected effect</param>
		/// <param name="startX">startX specifies the left position of the selected effect</param>
		/// <param name="placePoint">placePoint specifies the placepoint of the shape corner</param>
		/// <param name="isExit">isExist specifies whether the effect is exit or not</param>
		/// <param name="annimatedFrames">hashtable for the current slide</param>
		private static void flashOnceMML(int layer, int startFrame, int endFrame, double startX, 
			double startY, string placePoint, 
			double angle, bool isExit, ref Hashtable annimatedFrames, ExtraTags extraTags)
		{
			// Unlike appearMML, no MovieClip is built here. Each frame's single placement is
			// stored under its own frame key, with startFrame advanced by one on each pass, so
			// totalFrames + 1 keys are touched.
			StringBuilder rotateMML = new StringBuilder();
			int totalFrames = endFrame - startFrame;

			for(int index = 0; index <= totalFrames; index++)
			{
				if(isExit)
				{
					// An exit blinks by quarters using integer division. With totalFrames 8 the
					// quarter is 2, so indexes 0 and 1 show at alpha 100, 2 and 3 hide, 4 to 7
					// show, and 8 hides. Below 4 frames the quarter is 0, so the first two
					// branches never match; totalFrames 2 gives alpha 100, 100, 0.
					if(index < totalFrames/4)
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 100 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
					else if(index < 2*(totalFrames/4))
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 0 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
					else if(index != totalFrames)
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 100 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
					else
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 0 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
				}
				else
				{
					// An entry stays visible on every frame except the last, which places the clip
					// at alpha 0.
					if(index != totalFrames)
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 100 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
					else
					{
						rotateMML.Append("<Remove depth=\"" + layer
							+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\"  pos=\"" + Convert.ToString(startX, extraTags.Provider)
							+ "," + Convert.ToString(startY, extraTags.Provider)
							+ "\" alpha=\"" + 0 + "\" depth=\"" + layer  + "\" placepoint=\"" + placePoint 
							+"\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
					}
				}

				// startFrame acts as the running frame number here, so each placement merges into
				// its own key. Earlier markup at that key is kept, and this placement is appended
				// after a line break.
				if(annimatedFrames[startFrame] != null)
					annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + rotateMML.ToString();
				else				
					annimatedFrames.Add(startFrame, rotateMML.ToString());
				// Clearing the builder makes each key receive only the current frame's placement
				// instead of every placement built so far.
				rotateMML.Remove(0,rotateMML.Length);	
				startFrame++;
			}
			rotateMML = null;
		}


		/// <summary>
		/// CreateMMLForFlyEffect: CreateMMLForFlyEffect method is used to create MML scripts for 'PP_FLY' effect for MediaClips.
		///	<param name="tempAnim">Stores the Animation properties</param>
		///	<param name="layer">Stores the order change animation</param>
		///	<param name="startFrame">Stores the starting frame</param>
		///	<param name="endFrame">Stores the end frame</param>
		///	<param name="annimatedFrames">Stores the MML scripts for fly animation</param>
		///	<param name="directionType">stores the direction of effect</param>
		/// </summary>
		private static void CreateMMLForFlyEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, 
			ref Hashtable annimatedFrames, string directionType, ExtraTags extraTags)
		{
			// The fly setup reads the sound and converts the stored corner to a centre point as
			// appear does. It also passes width and height so that off-slide start or end points
			// can be computed.
			AfterEffect aftEfect = tempAnim.afterEffectObject;
			string SoundPath = "";
			if(aftEfect.soundEffectName.Length>0)
				SoundPath = aftEfect.soundEffectName.ToString();

			PositionObjects tempPos= tempAnim.positionForModifiedClip;
			double rotation = tempAnim.Rotation;
			double LeftPosition=tempPos.left+ tempPos.width/2;
			double TopPosition=tempPos.top + tempPos.height/2;
			double Width = tempPos.width;
			double Height = tempPos.height;
			string PlacePoint = "center";
			// A fly with no given end frame ends at frame 20.
			if(endFrame == 0)
				endFrame = 20;
			// An empty direction is replaced by XP, which CreateFlyEffect treats as a request to
			// take the direction from the animation's after-effect parameters.
			if(directionType.Length > 0)
					CreateFlyEffect(tempAnim, layer, startFrame, endFrame, LeftPosition, TopPosition, Width, 
						Height, PlacePoint, ref annimatedFrames, directionType, SoundPath, extraTags);	
			else
				CreateFlyEffect(tempAnim, layer, startFrame, endFrame, LeftPosition, TopPosition, Width, 
					Height, PlacePoint, ref annimatedFrames, "XP", SoundPath, extraTags);
		}
		
		/// <summary>
		/// CreateFlyEffect: method is used to Create MML scripts for "PP_FLY" effect for glpImport objects 
		///				in the Insert menu.
		/// </summary>
		/// <param name="layer">layer specifies the depth of the clip</param>
		/// <param name="left">left specifies the left position of the selected effect</param>
		/// <param name="top">top specifies the Top position of the selected effect</param>
		/// <param name="width">width specifies the Width of the selcted effect</param>
		/// <param name="height">height specifies the Height of the selected effect</param>
		/// <param name="placePoint">placePoint specifies the placepoint of the shape corner</param>
		/// <param name="annimatedFrames">stores the Mediaclips of the selected slide</param>
		/// <param name="directionType">directionType specifies the fly effect direction</param>
		private static void CreateFlyEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, 
			double left,double top,double width, double height, string placePoint, ref Hashtable annimatedFrames,
			string directionType, string soundPath, ExtraTags extraTags)
		{       
			// The comparison ignores case, so XP or xp from any caller is replaced by the
			// Direction string of tempAnim.GetAfterEffectParamsValue before the switch.
			double rotation = tempAnim.Rotation;
			if (directionType.ToLower() == "xp")
			{
                AfterEffectParameters AfterEffectParamsValue = tempAnim.GetAfterEffectParamsValue;
                directionType = AfterEffectParamsValue.Direction;
			}
			// Each direction name picks an off-slide point. An entry flies from that point to the
			// clip's centre (left, top), and an exit flies from the centre to that point. Matching
			// is exact and case sensitive, and the msoAnimDirection and ppEffectFlyFrom names for
			// one direction share the same coordinates.
			switch (directionType)
			{
				case "msoAnimDirectionRight":
					{
						// Right: an entry starts at x slideWidth on the clip's own row, and an
						// exit ends at slideWidth + 5 on that row.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								top, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,slideWidth, 
								top, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);							
						// Each case returns, so the shared fallback after the switch runs only for
						// direction names that match no case.
						return;
					}
				case "ppEffectFlyFromRight":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								top, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, slideWidth, 
								top, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);

						return;
					}
				case "msoAnimDirectionDownRight":
					{
						// Down right uses the slide's bottom-right corner, (slideWidth,
						// slideHeight), as the entry start. The exit ends at x slideWidth + 5 and
						// y slideHeight.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								(slideHeight), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,(slideWidth), 
								(slideHeight), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromBottomRight":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								(slideHeight), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,(slideWidth), 
								(slideHeight), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionUpRight":
					{
						// Up right starts an entry at x slideWidth and y -height, one clip height
						// above the top edge. The exit ends at x slideWidth + 5 and y -height.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								-height, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,(slideWidth), 
								-height, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromTopRight":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (slideWidth + 5), 
								-height, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,(slideWidth), 
								-height, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionDownLeft":
					{
						// Down left places the off-slide point at x -width and below the bottom
						// edge by the clip's height, plus 5 more for an exit. With width 80,
						// height 60 and slideHeight 540, an entry starts at (-80, 600).
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width), 
								(slideHeight)+Convert.ToDouble(height)+5, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,-(width), 
								(slideHeight)+Convert.ToDouble(height), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromBottomLeft":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width), 
								(slideHeight)+Convert.ToDouble(height)+5, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame,-(width), 
								(slideHeight)+Convert.ToDouble(height), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionUpLeft":
					{
						// Up left uses (-width, -height). With the centre placepoint and width 80,
						// x -80 puts the clip's span at -120 to -40, fully outside the left edge.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width),
								-(height), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else 
							flyMML(layer, startFrame, endFrame,-(width), 
								-(height), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromTopLeft":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width),
								-(height), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else 
							flyMML(layer, startFrame, endFrame,-(width), 
								-(height), left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionDown":
					{
						// Down keeps x at the clip's centre. An entry starts at y slideHeight, and
						// an exit ends 5 below it.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (left), 
								(slideHeight) + 5, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, left, 
								slideHeight, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromBottom":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (left), 
								(slideHeight) + 5, width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, left, 
								slideHeight, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionUp":
					{
						// Up keeps x and uses a point above the slide: y -height for an entry and
						// -(height + 5) for an exit.
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (left), 
								-(height + 5), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, left,-height, 
								left, top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "ppEffectFlyFromTop":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, (left), 
								-(height + 5), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, left,-height, 
								left, top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				case "msoAnimDirectionLeft":
					{
						// Left keeps the clip's row. An entry starts at x -width, and an exit ends
						// at -(width + 5).
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width+5), 
								(top), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, -(width), top, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
				// Only the exact string pEffectFlyFromLeft reaches this case. Any other name not
				// listed falls to the default below, which uses the same coordinates.
				case "pEffectFlyFromLeft":
					{
						if (tempAnim.IsExit)
							flyMML(layer, startFrame, endFrame, left, top, -(width+5), 
								(top), width, height, placePoint,
								rotation, true, ref annimatedFrames, soundPath, extraTags);
						else
							flyMML(layer, startFrame, endFrame, -(width), top, left, 
								top, width, height, placePoint,
								rotation, false, ref annimatedFrames, soundPath, extraTags);
						return;
					}
			}
			// Any direction not matched above flies from or to the left edge, using the same
			// points as the Left case.
			if (tempAnim.IsExit)
				flyMML(layer, startFrame, endFrame, left, top, -(width+5), 
					(top), width, height, placePoint,
					rotation, true, ref annimatedFrames, soundPath, extraTags);
			else
				flyMML(layer, startFrame, endFrame, -(width), 
					top, left, top, width, height, placePoint,
					rotation, false, ref annimatedFrames, soundPath, extraTags);
		}
		
		/// <summary>
		///flyMML: flyMML method is used to Create fly MML scripts for "PP_FLY" effect for glpImport objects 
		///				in the Insert menu.
		/// </summary>
		/// <param name="annimatedFrames">annimatedFrames stores the Mediaclips of the selected slide.</param>
		/// <param name="layer">layer specifies the depth of the clip.</param>
		/// <param name="startFrame">startFrame specifies the starting frame of the selected effect.</param>
		/// <param name="startX">startX specifies the starting left position of the selected effect.</param>
		/// <param name="startY">startY specifies the starting Top position of the selected effect.</param>
		/// <param name="endX">endX specifies the ending left position of the selected effect.</param>
		/// <param name="endY">endY specifies the ending Top position of the selected effect.</param>
		/// <param name="placePoint">placePoint specifies the placepoint of the shape corner.</param>
		/// <param name="isExit">isExit specifies whether the effect is exit effect or not.</param>
		private static void flyMML(int layer, int startFrame,int endFrame,double startX, double startY, 
			double endX, double endY, double width, double height, string placePoint,
			double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)		   
		{
			// effectClipMML is a class-level list that is replaced here and set to null at the
			// end. It holds this call's per-frame attribute fragments only while the method runs,
			// so two flyMML calls must not overlap.
			effectClipMML = new ArrayList();

			StringBuilder flyMML = new StringBuilder();
			// totalFrames is the number of steps. The loops below produce totalFrames + 1 frames,
			// from the start point to the end point inclusive.
			int totalFrames = endFrame - startFrame;
			double distPerFrameX = 0, distPerFrameY = 0;
			double startX1 = 0, startY1 = 0;
			// Both branches of each test give the same absolute distance. The step is that
			// distance divided by totalFrames and rounded to 3 decimals; for example, startX -80,
			// endX 320 and totalFrames 20 give 400 / 20 = 20 per frame.
			if(startX < 0) 
				distPerFrameX = Math.Abs(endX - startX);
			else
				distPerFrameX = Math.Abs(startX - endX);
			distPerFrameX = Math.Round(distPerFrameX/totalFrames, 3);
			if(startY < 0) 
				distPerFrameY = Math.Abs(endY - startY);
			else
				distPerFrameY = Math.Abs(startY - endY);
			distPerFrameY = Math.Round(distPerFrameY/totalFrames, 3);

			// The step is made negative when the end lies left of or above the start, so the sign
			// sets the direction of travel.
			if(startX > endX)
				distPerFrameX = - distPerFrameX;
			if(startY > endY)
				distPerFrameY = - distPerFrameY;
			int alpha = 0;
			for(int iCount = 0;iCount <= totalFrames; iCount++)
			{
				// Each position is computed from the start plus the step times the frame index,
				// not by repeated addition, so error does not build up. x is rounded to 3 decimals
				// and y to 2. In the example above, frame 4 is at x 0.
				startX1 = Math.Round(startX  + distPerFrameX*iCount, 3);
				startY1 = Math.Round(startY + distPerFrameY*iCount, 2);
				// An exit hides the clip once it has gone past the slide by more than its own size
				// on either axis. It is also always hidden on its final frame, so it ends
				// invisible.
				if(isExit)
				{
					if(startX1 + width < 0 || startX1 > slideWidth + width)
						alpha = 0;
					else if(startY1 + height < 0 || startY1 > slideHeight + height)
						alpha = 0;
					else if(iCount == totalFrames)
						alpha = 0;
					else
						alpha = 100;
				}
				else
				{
					// An entry stays hidden while its centre is left of or above the slide origin,
					// or beyond the slide size plus the clip size, and shows once inside. In the
					// example, frames 0 to 3 (x -80 to -20) are hidden and frame 4 (x 0) shows.
					if(startX1 < 0 || startX1 > slideWidth + width)
						alpha = 0;
					else if(startY1 < 0 || startY1 > slideHeight + height)
						alpha = 0;
					else
						alpha = 100;
				}

				// The last frame uses endX and endY exactly, so rounded steps cannot leave the
				// clip short of its target. For example, 400 over 3 frames gives a step of
				// 133.333, and 3 steps would reach only 399.999.
				if(iCount == totalFrames)
					flyMML.Append(" pos=\"" + Convert.ToString(endX, extraTags.Provider) + "," + Convert.ToString(endY, extraTags.Provider) + "\" ");
				else
					flyMML.Append(" pos=\"" + Convert.ToString(startX1, extraTags.Provider) + "," + Convert.ToString(startY1, extraTags.Provider) + "\" ");
				flyMML.Append("alpha=\""+alpha+"\" ");
				
				// Only the pos and alpha attributes are stored per frame; the Place tag around
				// them is built in the next loop.
				effectClipMML.Add(flyMML.ToString());
				flyMML.Remove(0, flyMML.Length);
			}
			// The second pass wraps the fragments into one MovieClip. The first frame opens it
			// after clearing the depth and starts the sound, later frames begin with a bare
			// Remove, and the last frame stops playback and closes the clip.
			for(int iCount = 0;iCount < effectClipMML.Count; iCount++)
			{
				if(iCount == 0)
					flyMML.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\""  
						+ layer + "\" >\r\n");
				flyMML.Append("<frame>\r\n");
                if (iCount == 0)
                {
                    if (File.Exists(soundPath))
                        flyMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");
                }
				if (iCount != 0)				
					flyMML.Append("<Remove />\r\n");				

				// Place attributes run in this order: placepoint, the stored pos and alpha, then
				// depth and angle. Each stored fragment starts and ends with a space, so the
				// joined attributes stay separated.
				flyMML.Append("<Remove depth=\"" + layer
					+ "\" /><Place id=\""+clipName+"Clip_"+layer+"\" placepoint=\""+placePoint+"\""+effectClipMML[iCount].ToString()
					+ "depth=\"" + layer + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");
				if (iCount == effectClipMML.Count - 1)
					flyMML.Append("<script>this.stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");	
				else		
					flyMML.Append("</frame>\r\n");	
			}
			
			// The MovieClip is keyed at startFrame and merged with any markup already there after
			// a line break.
			if(annimatedFrames[startFrame] != null)
				annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" + flyMML.ToString();
			else				
				annimatedFrames.Add(startFrame, flyMML.ToString());
			flyMML.Remove(0, flyMML.Length);

            // The end fragment at endFrame stops the sound and repeats the last frame's placement,
            // so the clip keeps its final position and alpha after the MovieClip stops.
            if(File.Exists(soundPath))
                flyMML.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
			flyMML.Append("<Remove depth=\"" + layer + "\" /><Place id=\""+clipName+"Clip_"+layer+"\" placepoint=\"" + placePoint
				+ "\""+effectClipMML[effectClipMML.Count - 1].ToString()+"depth=\"" + layer + "\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" />");

			if(annimatedFrames[endFrame] != null)
				annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + flyMML.ToString();
			else				
				annimatedFrames.Add(endFrame, flyMML.ToString());
			flyMML.Remove(0, flyMML.Length);
			// The list and the builder are released once both fragments are stored; the Hashtable
			// keeps only strings.
			effectClipMML = null;
			flyMML = null;			
		}


		/// <summary>
		/// CreateMMLForCrawlEffect: CreateMMLForCrawlEffect method is used to create MML scripts for 'EffectCrawl' effect for MediaClips.
		///	<param name="tempAnim">Stores the Animation properties</param>
		///	<param name="layer">Stores the order change animation</param>
		///	<param name="startFrame">Stores the starting frame</param>
		///	<param name="endFrame">Stores the end frame</param>
		///	<param name="annimatedFrames">Stores the MML scripts for crawl animation</param>
		/// </summary>
		private static void CreateMMLForCrawlEffect(AnimationProperties tempAnim, int layer, int startFrame, int endFrame, ref Hashtable annimatedFrames,
			string animation2000, ExtraTags extraTags)
		{
			// The crawl setup matches fly: sound, centre point, size and a default end frame of 20
			// are prepared before CreateCrawlEffect is called.
			AfterEffect aftEfect = tempAnim.afterEffectObject;
			string SoundPath = "";
			if(aftEfect.soundEffectName.Length>0)
				SoundPath = aftEfect.soundEffectName.ToString();
			PositionObjects tempPos= tempAnim.positionForModifiedClip;
			double rotation = tempAnim.Rotation;
			double LeftPosition=tempPos.left + tempPos.width/2;
			double TopPosition=tempPos.top + tempPos.height/2;
			double Width = tempPos.width;
			double Height = tempPos.height;
			string PlacePoint = "center";
			if(endFrame == 0)
				endFrame = 20;
			// A non-empty animation2000 is passed through as given; otherwise an empty string is
			// passed, which holds the same value.
			if(animation2000.Length > 0)	
				CreateCrawlEffect(tempAnim, layer, startFrame, endFrame, LeftPosition, TopPosition, Width, 
					Height, PlacePoint, ref annimatedFrames, animation2000, SoundPath, extraTags);	
			else
				CreateCrawlEffect(tempAnim, layer, startFrame, endFrame, LeftPosition, TopPosition, Width, 
					Height, PlacePoint, ref annimatedFrames, "", SoundPath, extraTags);	
		}
	}
}
