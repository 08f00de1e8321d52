/*
 * Builds the frame-by-frame markup for a wheel mask effect and stores it by frame number. For each
 * frame from startFrame to endFrame it writes one movie-clip frame holding a mask shape made of
 * pie slices. Those slices are centered on the object's box and sweep by angleChg more degrees per
 * frame, and the object's clip is placed underneath the mask. On entry each slice grows from a
 * fixed start angle; on exit each slice shrinks toward a fixed end angle. The clip markup is
 * merged into annimatedFrames under startFrame, and a closing snippet (sound stop plus a final
 * placement of the clip) is merged under endFrame. The shared MaskId counter and clipName belong
 * to the class, so every call advances MaskId.
 */
using System;
using System.Collections;
using System.Text;

namespace WelteVan.CM.Rebuild.Flash
{
	/// <summary>
	/// Summary description for animationsMML.
	/// </summary>
	internal partial class animationsMML
	{
		/// <summary>
		/// Adds wheel with mask effect of a unitElement 
		/// </summary>
		/// <param name="layer">Id</param>
		/// <param name="startFrame">From this frame number, flash animation will start.</param>
		/// <param name="endFrame">At this frame number, flash animation will finally stop.</param>
		/// <param name="startX">Starting X position of effect object.</param>
		/// <param name="startY">Starting Y position of effect object.</param>
		/// <param name="width">Width of effect object.</param>
		/// <param name="height">Height of effect object.</param>
		/// <param name="type">one/two/three/four/eight</param>
		/// <param name="angleChg">Angle Change</param>
		/// <param name="angle">Angle of rotation of the object</param>
		/// <param name="isExit">Enters or Exits</param>
		/// <param name="annimatedFrames">In this hash table list of animated frames to be added.</param>
		/// <param name="soundPath">Path of sound for animation.</param>
		/// <param name="extraTags"><see cref="ExtraTags"/></param>
        private static void wheelMask(int layer, int startFrame, int endFrame, double startX, double startY, double width, double height,
            string type, double angleChg, double angle, bool isExit, ref Hashtable annimatedFrames, string soundPath, ExtraTags extraTags)
		{
			// One builder produces two separate snippets, first the clip for startFrame and then
			// the closing markup for endFrame, and it is emptied between them.
			StringBuilder tempText = new StringBuilder();

			// Inclusive frame count: startFrame 10 and endFrame 19 give 10 frames. If endFrame is
			// below startFrame the count is zero or negative, the loop never runs, and an empty
			// string is still stored or appended under startFrame.
			double totalFrames = endFrame - startFrame+1;
			int pCount = startFrame;
			// The full diagonal of the box is the radius of every slice. The farthest corner is
			// only half a diagonal from the center, so the slices always cover the whole object.
			// For example, width 300 and height 400 give 500, while the corners are 250 away.
			double animationObjectLength = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2));
			// The center is rounded to two decimals and used only for the slice centers. The clip
			// placement below recomputes the center without rounding.
			double centerX = Math.Round(startX + (width / 2), 2);
			double centerY = Math.Round(startY + (height / 2), 2);

			double radiusX = Math.Round(width / 2, 2);
			double radiusY = Math.Round(height / 2, 2);
			

			// Frame index i drives every angle through angleChg * i, so frame 0 has zero sweep.
			// The last frame reaches angleChg * (totalFrames - 1): with angleChg 36 and 10 frames,
			// that is 324 degrees.
			for (int i = 0; i <= totalFrames-1; i++)
			{
				// A new id on every frame keeps each frame's mask shape distinct. The same id is
				// repeated in the Mask element below, which ties the placed clip to this frame's
				// shape.
				MaskId += 1;
				// Only the first frame clears whatever sits at this depth and opens the MovieClip
				// at the same depth. The clip stays open across all frames and is closed only in
				// the last frame's branch further down.
				if (i == 0)
					tempText.Append("<Remove depth=\"" + layer + "\" />\r\n<MovieClip depth=\"" + layer + "\" >\r\n");

				tempText.Append("<frame>\r\n");

				// The sound is attached once, on the first frame, as a stream. File.Exists returns
				// false for a null, empty or missing path, so no audio tag is written in those
				// cases and no stop tag is written at the end either.
				if (i == 0 && System.IO.File.Exists(soundPath))
					tempText.Append("<Audio  src=\"" + soundPath + "\" type=\"stream\" encoding=\"adpcm(med)\" />");

				// From the second frame on, the previous frame's content is removed before the
				// new, larger or smaller, mask is drawn. The first frame has nothing to remove.
				if (i != 0)
					tempText.Append("<Remove />\r\n");

				// The shape is flagged as a mask, and its id combines the layer with the per-frame
				// MaskId.
				tempText.Append("<Shape id=\"maskingShapeId_" + layer + "_" + MaskId + "\" flags=\"mask\">\r\n");
				tempText.Append("<FillColor color=\"0xF00000\"/>\r\n");
				// The type match ignores case. A value other than one, two, three, four or eight
				// matches no case, so the mask shape is written with no slices at all.
				switch (type.ToLower())
				{
					// One spoke, a single slice starting at 270 degrees. On exit the start moves
					// forward while the end stays at 630 (270 plus a full turn), so the slice
					// shrinks. With angleChg 36 and i 5, exit gives 450 to 630 and entry gives 270
					// to 450, each 180 degrees.
					case "one":
						if (isExit)
						{
							// Every number is written through extraTags.Provider, so decimal
							// separators follow that format provider rather than the thread
							// culture. The radius is written twice as the same value, giving a
							// circular slice.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(360 + 270, extraTags.Provider) + "\" />\r\n");
						}
						else
						{
							// On entry the start stays fixed at 270 and the end moves forward by
							// angleChg * i, so the slice grows from a zero-width wedge on frame 0.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
						}
						break;
					// Two spokes, opposite slices starting at 270 and 90 degrees, each spanning up
					// to 180 degrees before it meets the next slice's start.
					case "two":
						if (isExit)
						{
							// Exit slice for the 270 spoke: its start advances toward the fixed
							// end of 450, which is where the 90-degree spoke's full turn lands.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(180 + 270, extraTags.Provider) + "\" />\r\n");
							// Exit slice for the 90 spoke: its start advances toward 270, the
							// start of the other spoke.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + 180, extraTags.Provider) + "\" />\r\n");
						}
						else
						{
							// Entry slices for the 270 and 90 spokes grow by the same sweep, so
							// both wedges widen in step.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
						}
						break;
					// Three spokes starting at 270, 30 and 150 degrees, 120 degrees apart. Each
					// spoke's exit end is the next spoke's start: 390 (that is, 30 plus a turn),
					// 150 and 270.
					case "three":
						if (isExit)
						{
							// Exit for the 270 spoke ends at 390, the 30-degree spoke's start one
							// turn later. With angleChg 12 and i 4, the slice runs from 318 to
							// 390.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(120 + 270, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(30 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(30 + 120, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(150 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270, extraTags.Provider) + "\" />\r\n");
						}
						else
						{
							// On entry all three spokes start at their fixed angles and grow by
							// the same angleChg * i each frame.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(30, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(30 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(150, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(150 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
						}
						break;
					// Four spokes at 270, 0, 90 and 180 degrees, each up to 90 wide. On exit each
					// start advances toward the next spoke's start: 360, 90, 180 and 270.
					case "four":
						if (isExit)
						{
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + 270, extraTags.Provider) + "\" />\r\n");
							// Exit slice for the 0-degree spoke: the start is written as 0 plus
							// the sweep, and the end stays at 90.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(0 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(0 + 90, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + 90, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(180 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270, extraTags.Provider) + "\" />\r\n");
						}
						else
						{
							// Entry for four spokes. The 270 spoke grows from 270 just like the
							// others grow from 0, 90 and 180.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(0, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(0 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(180, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(180 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
						}
						break;
					// Eight spokes at 45-degree steps, beginning at 270 and continuing with 315,
					// 0, 45 and so on up to 225. On exit each slice's fixed end is the next
					// spoke's start, and the last one, 225, ends at 270.
					case "eight":
						if (isExit)
						{
							// Exit for the 270 spoke ends at 315, the next spoke's start. With
							// angleChg 5 and i 3, the slice runs from 285 to 315.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(45 + 270, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(315 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(315 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(0 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(0 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(45 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(45 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(135 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(135 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(180 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(180 + 45, extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(225 + (angleChg * i), extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270, extraTags.Provider) + "\" />\r\n");
						}
						else
						{
							// Entry for eight spokes: each slice starts at its spoke angle and
							// widens by angleChg * i, the same amount on every spoke.
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(270, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(270 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(315, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(315 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(0, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(0 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(45, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(45 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(90, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(90 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(135, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(135 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(180, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(180 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
							tempText.Append("<Slice center=\"" + Convert.ToString(centerX, extraTags.Provider) + "," + Convert.ToString(centerY, extraTags.Provider) + "\" radius=\""
								+ Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "," + Convert.ToString(Math.Round(animationObjectLength, 2), extraTags.Provider) + "\" startAngle=\""
								+ Convert.ToString(225, extraTags.Provider) + "\" endAngle=\"" + Convert.ToString(225 + (angleChg * i), extraTags.Provider) + "\" />\r\n");
						}
						break;
				}
				// The mask shape is closed before the Mask element, and that element refers back
				// to the shape by the same id.
				tempText.Append("</Shape>\r\n");
				// Content inside this Mask element is shown only through the slices drawn above,
				// so the visible part of the object follows the wheel's sweep on each frame.
				tempText.Append("<Mask id=\"maskingShapeId_" + layer + "_" + MaskId + "\">\r\n");
                // The object's clip, named from clipName and the layer, is placed by its center at
                // the unrounded box center, with the given rotation angle and full opacity.
                tempText.Append("<Place id=\"" + clipName + "Clip_" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
					"\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />\r\n");
				tempText.Append("</Mask>\r\n");

				// totalFrames is a double, so the int index is compared as a double. The last
				// frame adds a stop script so the clip does not loop, then closes the MovieClip
				// opened on the first frame.
				if (i == totalFrames - 1)
					tempText.Append("<script>stop();</script>\r\n</frame>\r\n</MovieClip>\r\n");
				else
					tempText.Append("</frame>\r\n");
			}
			// The Hashtable indexer returns null for a missing key, so an existing entry for this
			// frame gets this markup appended after a line break. This lets several effects start
			// on the same frame; a new frame gets a new entry.
			if (annimatedFrames[startFrame] != null)
                annimatedFrames[startFrame] = annimatedFrames[startFrame] + "\r\n" +tempText.ToString();
			else
				annimatedFrames.Add(startFrame,tempText.ToString());

			// Reuse the builder for the closing markup that goes on endFrame.
			tempText.Remove(0, tempText.Length); //To clear stringBuilder
			// Uses the same File.Exists test as the first frame, so a stop tag appears only when
			// the stream tag was written.
			if (System.IO.File.Exists(soundPath))
				tempText.Append("<Audio  src=\"" + soundPath + "\" type=\"stop\" encoding=\"adpcm(med)\" />");
			// After the effect the MovieClip at this depth is removed and the plain clip is placed
			// there directly. Exit places it with alpha 0, so the object stays hidden; entry
			// places it with alpha 100, so it stays fully visible.
			if (isExit)
			{
                tempText.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
					"\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"0\" />");

			}
			else
			{
                tempText.Append("<Remove depth=\"" + layer + "\" /><Place id=\"" + clipName + "Clip_" + layer + "\" depth=\"" + layer + "\" pos=\"" + Convert.ToString(startX + (width / 2), extraTags.Provider) + "," + Convert.ToString(startY + (height / 2), extraTags.Provider) +
					"\" placepoint=\"center\" angle=\"" + Convert.ToString(angle, extraTags.Provider) + "\" alpha=\"100\" />");
			}
			// Same merge rule as for startFrame. When startFrame equals endFrame, the closing
			// snippet is appended to the clip markup just stored under that key.
			if (annimatedFrames[endFrame] != null)
                annimatedFrames[endFrame] = annimatedFrames[endFrame] + "\r\n" + tempText.ToString();
			else
				annimatedFrames.Add(endFrame, tempText.ToString());
			// Empties the builder once both snippets have been stored.
			tempText.Remove(0, tempText.Length); //To clear stringBuilder
            if (tempText != null)
                tempText = null;
		}
	}
}
