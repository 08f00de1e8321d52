/*
 * Builds markup fragments that describe Flash movie elements for the objects of one slide: text
 * runs, bullets, images, videos, tables and text backgrounds. Each create method takes an object,
 * a reference point and an encoding quality, and returns a StringBuilder that the caller appends
 * to the larger document. Positions are written relative to the reference point and formatted with
 * extraTags.Provider. The static classCount is shared by every instance and numbers each text run
 * as txtText_N. The cmExcep field must be assigned through CMExcep before any create method runs,
 * because every error handler fills it in, logs it and, except in createBullet, rethrows it.
 */
#region Using Directives

using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;

using WelteVan.APException;

#endregion

namespace WelteVan.CM.Rebuild.Flash
{	
	/// <summary>
	/// Holds no per-object state apart from the exception holder, so one instance can render many
	/// slide objects in turn; only classCount carries over between calls and between instances.
	/// </summary>
	[CLSCompliant(true)]
	internal class createObjectsMML : IDisposable, IEnumerable
	{
		#region Declaration Part

		/// <summary>
		/// Shared error object that every catch block fills in and logs; it must be set before a
		/// failure occurs, or the handler itself fails on the null field.
		/// </summary>
		internal AuthorPointException cmExcep;
		/// <summary>
		/// Static counter used to name text instances; it grows by one for each character run
		/// across all instances and is not reset here, so names stay unique until a caller resets
		/// it through ClassCount.
		/// </summary>
		static int classCount = 0;

		#endregion

		#region Properties

		/// <summary>
		/// Write-only, so callers can inject the exception holder but never read it back through
		/// the property.
		/// </summary>
		internal AuthorPointException CMExcep
		{
			set { cmExcep = value; }
		}

		/// <summary>
		/// Lets callers read or reset the shared instance counter, for example back to 0 before
		/// starting a new movie so the names begin again at txtText_1.
		/// </summary>
		internal static int ClassCount
		{
			get { return classCount;}
			set { classCount = value;}
		}

		#endregion

		/// <summary>
		/// Maps a bullet character code to one of four placement modes and returns the vertical
		/// offset that positionAdjustment computes for that mode; unlisted codes fall back to
		/// "center", and a code of 0 selects "image".
		/// </summary>
		internal double BulletVerticalPos(int bulletChar, double percentageSize, double lineHeight)
		{
			double posValue = 0;

			// Several codes share a mode, so adding a new bullet character means adding a case
			// here only when it needs something other than the "center" default.
			switch (bulletChar)
			{
				case 111:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "center");
					break;
				case 216:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "top");
					break;
				case 113:
					posValue = this.positionAdjustment(percentageSize, lineHeight, "marginal");
					break;
				case 118:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "top");
					break;
				case 167:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "center");
					break;
				case 8226:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "center");
					break;
				case 0:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "image");
					break;
				default:
                    posValue = this.positionAdjustment(percentageSize, lineHeight, "center");
					break;
			}

			return posValue;
		}

		/// <summary>
		/// Computes a vertical offset from the line height and the bullet's relative size, where a
		/// size below 1 shifts the bullet down, exactly 1 uses a fixed fraction of the line height,
		/// and a size above 1 shifts it by the overflow; with heightLine 20 the center mode gives
		/// 7.5 at 0.5, -2.5 at 1 and -15 at 1.5.
		/// </summary>
		private double positionAdjustment(double percentageSize, double heightLine, string positionStr)
		{
            double positionValue = 0;

			// The mode string is lower-cased and trimmed before each comparison, so "Center "
			// matches; any unknown mode, including "marginal", falls through to the last else
			// branch.
			if (positionStr.ToLower().Trim() == "center")
				if(percentageSize < 1)
					positionValue = heightLine / 4 + (heightLine / 4) * percentageSize;
				else if(percentageSize == 1)
					positionValue = -(heightLine / 8);
				else positionValue = -(heightLine/4 - (heightLine*(1 - percentageSize)));
			else if (positionStr.ToLower().Trim() == "top")
				if(percentageSize < 1)
					positionValue = heightLine / 4 + (heightLine / 4) * (1 - percentageSize);
				else if(percentageSize == 1)
					positionValue = -(heightLine / 4) + 2;
				else positionValue = heightLine*(percentageSize - 1);
			else if (positionStr.ToLower().Trim() == "image")
				if(percentageSize < 1)
					positionValue = heightLine/4 + ((heightLine/2 - heightLine/4) * percentageSize);
				else if(percentageSize == 1)
					positionValue = heightLine/4;
				else positionValue = -(heightLine/8 - (heightLine*(1 - percentageSize)));			
			else
				if(percentageSize < 1)
					positionValue = heightLine / 4 + (heightLine / 4) * percentageSize;
				else if(percentageSize == 1)
					positionValue = -(heightLine / 4) + 2;
				else positionValue = - (heightLine / 8 - (heightLine*(1 - percentageSize)));							

			// Worked values for heightLine 20 at sizes 0.5, 1 and 1.5 are: top gives 7.5, -3 and
			// 10; image gives 7.5, 5 and -12.5; the fallback gives 7.5, -3 and -12.5.
			return positionValue;
		}

		/// <summary>
		/// Emits one Image element for a text box background that has been rendered to an image
		/// file, placed at the clip position minus the reference point.
		/// </summary>
		internal StringBuilder createTextBackGround(TextBackGround tempBkGd, double referenceX, double referenceY, int imageQty, ExtraTags extraTags)
		{
			StringBuilder mmDocumento = new StringBuilder();
			// PosClip supplies both the placement and the optional size of the background image.
			PositionObjects posBkGd = tempBkGd.PosClip;

            try
            {              
                // With a clip at left 150 and top 80 and a reference point of (100, 50), the image
                // is written at pos="50,30".
                mmDocumento.Append("\r\n<Image pos=\"" + Convert.ToString((posBkGd.left - referenceX), extraTags.Provider) + ","
                    + Convert.ToString((posBkGd.top - referenceY), extraTags.Provider) + "\" ");
                mmDocumento.Append(" encodingQuality=\"" + imageQty + "\" ");
                // The size attribute is left out when either dimension is zero, so a zero width
                // never produces a size of "0,h".
                if (posBkGd.width != 0 && posBkGd.height != 0)
                    mmDocumento.Append("size=\"" + Convert.ToString(posBkGd.width, extraTags.Provider) + "," + Convert.ToString(posBkGd.height, extraTags.Provider) + "\" ");
                // The path is written into the attribute as is, with no escaping.
                mmDocumento.Append("src=\"" + tempBkGd.TextBackGroundAsImagePath + "\" ");
                mmDocumento.Append("/>");
            }
            catch (System.NullReferenceException myException)
            {
                // Both handlers copy the message and full text of the caught exception into
                // cmExcep, mark it critical, log it with a location tag and throw cmExcep instead
                // of the original, so callers only ever see that one exception type.
                cmExcep.CustomisedMessage = myException.Message;
                cmExcep.Description = myException.ToString() + "\r\n" + (myException.InnerException != null ? myException.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_68");
                throw cmExcep;
            }
            catch (Exception myExcep)
            {
                cmExcep.CustomisedMessage = myExcep.Message;
                cmExcep.Description = myExcep.ToString() + "\r\n" + (myExcep.InnerException != null ? myExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_76");
                throw cmExcep;
            }

        	return mmDocumento;
		}

		/// <summary>
		/// Emits the marker for one bulleted paragraph, either as a video element pointing at a
		/// bullet image or as a Text element containing the bullet character or number. The NewCode
		/// flag picks where bullet data comes from: the given CharacterInfo, or the text box itself
		/// with its first character run for the horizontal anchor. Unlike the other create methods,
		/// errors here are logged and swallowed, and whatever markup was built before the failure
		/// is returned.
		/// </summary>
		internal StringBuilder createBullet(TextBox tempText, CharacterInfo characterInfo, double textWidth, double referencePointX, double referencePointY, int imageQty, ExtraTags extraTags)
		{
			StringBuilder mmDocument = new StringBuilder();
			double positionLeftChar = 0;
			BulletInfo tempBullet = null;
			PositionObjects posBullet = null;
			PositionObjects posText = null;

            try
            {
                // NewCode layout keeps bullet details on each character run, so characterInfo must
                // be non-null on this path; the other path reads them from the text box.
                if (tempText.NewCode)
                {
                    tempBullet = characterInfo.BulletDetails;
                    posBullet = tempBullet.bulletPosition;
                    posText = tempText.textPosition;
                    positionLeftChar = characterInfo.leftChar;

                    // When the reference point is exactly (0, 0) the bullet is placed at the
                    // negated bullet left and at the text height. Otherwise the branch depends on
                    // whether bulletActualStart equals the bullet's left edge. Center-aligned text
                    // pulls the marker 24 units further left and other alignments 12, both
                    // measured from the first character's left edge.
                    if (referencePointX == 0 && referencePointY == 0)
                        if (tempBullet.bulletImagePath.Length > 0)
                            mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(-posBullet.left, extraTags.Provider) + "," + Convert.ToString(posText.height, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                        else
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(-posBullet.left, extraTags.Provider) + "," + Convert.ToString(posText.height, extraTags.Provider) + "\"");
                    else if (tempBullet.bulletActualStart - posBullet.left == 0)
                        if (tempBullet.bulletImagePath.Length > 0)
                            if (characterInfo.textAlign.ToLower() == "center")
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(positionLeftChar - (posText.left - posBullet.Left) - referencePointX - 12, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                        else
                            if (characterInfo.textAlign.ToLower() == "center")
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\"");
                        else
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(positionLeftChar - (posText.left - posBullet.Left) - referencePointX - 12, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\"");
                    else
                        if (tempBullet.bulletImagePath.Length > 0)
                            if (characterInfo.textAlign.ToLower() == "center" || characterInfo.textAlign.ToLower() == "right")
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(tempBullet.bulletActualStart - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(characterInfo.topChar - referencePointY + (characterInfo.height - posBullet.height), extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(posBullet.left - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                        else
                            if (characterInfo.textAlign.ToLower() == "center" || characterInfo.textAlign.ToLower() == "right")
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(tempBullet.bulletActualStart - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(characterInfo.topChar - referencePointY + (characterInfo.height - posBullet.height), extraTags.Provider) + "\"");
                        else
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(posBullet.left - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\"");
                }
                else
                {
                    // Legacy layout: the bullet belongs to the text box as a whole rather than to
                    // a character run.
                    tempBullet = tempText.BulletDetails;
                    posBullet = tempBullet.bulletPosition;

                    // Only the first character run is read, since the loop breaks at once, so
                    // positionLeftChar is the left edge of the paragraph's first run, or stays 0
                    // when there are none.
                    if (tempText.CharactersInfo != null)
                    {
                        foreach (CharacterInfo tempCharacter in tempText.CharactersInfo)
                        {
                            positionLeftChar = tempCharacter.leftChar;
                            break;
                        }
                    }

                    // The text box position feeds both the (0, 0) case, where its height is the
                    // bullet's y, and the left-offset computation.
                    posText = tempText.textPosition;

                    // The legacy branches apply small fixed vertical nudges: text bullets go 3
                    // units up, image bullets 2 down, and the plain left-aligned text bullet 1.5
                    // up. For example, with a bullet top of 120 and a reference y of 100, a
                    // left-aligned text bullet is written at y 18.5.
                    if (referencePointX == 0 && referencePointY == 0)
                        if (tempBullet.bulletImagePath.Length > 0)
                            mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(-posBullet.left, extraTags.Provider) + "," + Convert.ToString(posText.height, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                        else
                            mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(-posBullet.left, extraTags.Provider) + "," + Convert.ToString(posText.height, extraTags.Provider) + "\"");
                    else if (tempBullet.bulletActualStart - posBullet.left == 0)
                        if (tempText.textAlign.ToLower() == "center")
                            if (tempBullet.bulletImagePath.Length > 0)
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX - 24, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY - 3, extraTags.Provider) + "\"");
                        else
                            if (tempBullet.bulletImagePath.Length > 0)
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(positionLeftChar - (posText.left - posBullet.Left) - referencePointX - 12, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY + 2, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(positionLeftChar - (posText.left - posBullet.Left) - referencePointX - 12, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY - 3, extraTags.Provider) + "\"");
                    else
                        if (tempText.textAlign.ToLower() == "center" || tempText.textAlign.ToLower() == "right")
                            if (tempBullet.bulletImagePath.Length > 0)
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(positionLeftChar - (tempBullet.bulletActualStart - posBullet.left) - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY - 3, extraTags.Provider) + "\"");
                        else
                            if (tempBullet.bulletImagePath.Length > 0)
                                mmDocument.Append("\r\n<video pos=\"" + Convert.ToString(posBullet.left - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY, extraTags.Provider) + "\" src=\"" + tempBullet.bulletImagePath + "\" />");
                            else
                                mmDocument.Append("\r\n<Text pos=\"" + Convert.ToString(posBullet.left - referencePointX, extraTags.Provider) + "," + Convert.ToString(posBullet.top - referencePointY - 1.5, extraTags.Provider) + "\"");
                }

                // Image bullets were already closed as self-contained video elements above; only
                // text bullets need the attributes and body written here.
                if (tempBullet.bulletImagePath.Length == 0)
                {
                    // The bullet's own size is used, and it is always left-aligned regardless of
                    // the paragraph alignment.
                    mmDocument.Append(" size=\"" + Convert.ToString(tempBullet.bulletSize, extraTags.Provider) + "\" ");
                    mmDocument.Append(" align=\"left\" ");
                    mmDocument.Append(" >\r\n");

                    // The HTML text is an opening fragment that carries the bullet's formatting;
                    // when it is present, a closing font tag is written before the Text element is
                    // closed.
                    if (tempBullet.bulletHTMLText.Length > 0)
                        mmDocument.Append(tempBullet.BulletHTMLText);
                    if (tempBullet.bulletHTMLPrefix.Length > 0)
                        mmDocument.Append(tempBullet.bulletHTMLPrefix);
                    // The comparison is case-sensitive: only the exact string "none" selects the
                    // character bullet, which is written as the char of the code BulletChar; any
                    // other value is written as the bullet number.
                    if (string.Compare(tempBullet.bulletNumber, "none", false) != 0)
                        mmDocument.Append(tempBullet.BulletNumber);
                    else
                        mmDocument.Append(Convert.ToChar(tempBullet.BulletChar));
                    if (tempBullet.bulletHTMLsufix.Length > 0)
                        mmDocument.Append(tempBullet.bulletHTMLsufix);

                    if (tempBullet.bulletHTMLText.Length > 0)
                        mmDocument.Append("\r\n</font>");

                    mmDocument.Append("\r\n</Text>");
                }
            }
            catch (System.NullReferenceException myException)
            {
                // Errors are logged with a location tag but not rethrown, so a failing bullet
                // yields partial or empty markup and rendering of the surrounding text continues.
                cmExcep.CustomisedMessage = myException.Message;
                cmExcep.Description = myException.ToString() + "\r\n" + (myException.InnerException != null ? myException.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_165");
            }
            catch (Exception myExcep)
            {
                cmExcep.CustomisedMessage = myExcep.Message;
                cmExcep.Description = myExcep.ToString() + "\r\n" + (myExcep.InnerException != null ? myExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_173");
            }

			return mmDocument;
		}

		/// <summary>
		/// Emits the bullet of the text box, if any, then one Text element per character run, each
		/// named txtText_N from the shared counter. Runs with a hyperlink are wrapped in a Button
		/// with an over-state label showing the link and a Release script that opens it in a new
		/// window. Positions are relative to the reference point, and rotated runs are placed by
		/// their center.
		/// </summary>
		internal StringBuilder createTextField(TextBox tempText, double widthText, double referencePointX, double referencePointY, int imageQty, ExtraTags extraTags)
		{
			StringBuilder mmDocument = new StringBuilder();

            try
            {
                // The box-level bullet is emitted once before the runs and is passed a null
                // CharacterInfo.
                if (tempText.HasBullet)
                    mmDocument.Append(createBullet(tempText, null, widthText, referencePointX, referencePointY, imageQty, extraTags));

                // A text box with no character runs produces at most its bullet markup.
                if (tempText.CharactersInfo != null)
                {
                    double alphaValue;

                    foreach (CharacterInfo charInfo in tempText.CharactersInfo)
                    {
                        // The counter advances before the run is written, so the first run after a
                        // reset to 0 is named txtText_1, and it also advances for hidden runs.
                        classCount++;

                        // Under NewCode each run can start its own bulleted paragraph, so bullets
                        // are interleaved with the runs they belong to.
                        if (tempText.newCode && charInfo.HasBullet)
                            mmDocument.Append(createBullet(tempText, charInfo, widthText, referencePointX, referencePointY, imageQty, extraTags));

                        alphaValue = 0;

                        // Hidden runs are given an alpha of 0.1 rather than 0, while visible runs
                        // are fully opaque at 100.
                        if (charInfo.isHide)
                            alphaValue = 0.1;
                        else
                            alphaValue = 100;

                        if (charInfo.hyperLink.Length > 0)
                        {
                            // The button carries the run's absolute position and alpha, so the
                            // Text inside it is placed relative to the button's origin.
                            mmDocument.Append("<Button pos=\"" + Convert.ToString(charInfo.leftChar - referencePointX, extraTags.Provider) + "," + Convert.ToString(charInfo.topChar - referencePointY, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\" >\r\n");
                            // A single state covers up, hit, down and over, so the run also serves
                            // as the clickable hit area.
                            mmDocument.Append("<State type=\"up,hit,down,over\">\r\n");

                            // A rotated run is anchored at its center with placepoint center and
                            // pos of half its size, for example (40, 10) for an 80 by 20 run; an
                            // unrotated run sits at (0, 0). Both alignment branches write the same
                            // markup.
                            if (string.Compare(tempText.textAlign.ToLower(), "left", false) == 0)
                                if (charInfo.rotation != 0)
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" placepoint=\"center\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.width / 2, extraTags.Provider) + "," + Convert.ToString(charInfo.height / 2, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                                else
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + 0.ToString() + "," + 0.ToString() + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                            else
                                if (charInfo.rotation != 0)
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" placepoint=\"center\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.width / 2, extraTags.Provider) + "," + Convert.ToString(charInfo.height / 2, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                                else
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + 0.ToString() + "," + 0.ToString() + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");

                            // The field is made 1000 units wider than the measured run, so an
                            // 80-unit run gets width 1080.
                            mmDocument.Append(" width=\"" + Convert.ToString(charInfo.width + 1000, extraTags.Provider) + "\"");

                            mmDocument.Append(" >\r\n");

                            mmDocument.Append("<p align=\"left\" >");

                            // A hidden run writes the digit 1 as its content instead of its text,
                            // and its prefix and suffix HTML are skipped.
                            if (charInfo.isHide)
                                mmDocument.Append(1);
                            else
                            {
                                if (charInfo.prefixHtml.Length > 0)
                                    mmDocument.Append(charInfo.prefixHtml);

                                // The run text is appended unescaped, because it can carry HTML
                                // formatting for the html-enabled field.
                                mmDocument.Append(charInfo.Text);

                                if (charInfo.prefixHtml.Length > 0)
                                    mmDocument.Append(charInfo.suffixHtml);
                            }

                            mmDocument.Append("</p>");
                            mmDocument.Append("</Text>");
                            mmDocument.Append("</State>");

                            // A second over state layers a bordered label 30 units below the
                            // button origin, at a high depth, so it appears only on hover.
                            mmDocument.Append("<State type=\"over\">\r\n");
                            // The label's angle is the negated rotation of the text box.
                            mmDocument.Append("<TextField font=\"Arial\" fontSize=\"10\" color=\"##080DE0\" flags=\"wrap,html,readonly,border,autosize\" angle=\"" + Convert.ToString(-(tempText.rotationAngle), extraTags.Provider) + "\" pos=\"" + 0 + "," + 30 + "\" depth=\"" + 25000 + "\" >");
                            // The link is XML-escaped before it is shown inside the label's
                            // markup.
                            mmDocument.Append("<b>" + SecurityElement.Escape(charInfo.hyperLink) + "</b>");
                            mmDocument.Append("</TextField>\r\n");
                            mmDocument.Append("</State>\r\n");

                            mmDocument.Append("<Script event=\"Release\">\r\n");
                            // The link passes through scriptStringLiteral so that quotes,
                            // backslashes and angle brackets cannot end the script's string
                            // literal or the markup around it.
                            mmDocument.Append("getUrl(\"" + scriptStringLiteral(charInfo.hyperLink) + "\",\"_blank\");\r\n");
                            mmDocument.Append("</Script>\r\n");
                            mmDocument.Append("</Button>\r\n");
                        }
                        else
                        {
                            // Without a link the Text element carries the absolute position
                            // itself; a rotated run is anchored at its center, so a run at left
                            // 200 and width 80 with a reference x of 100 is written at x 140.
                            if (string.Compare(tempText.textAlign.ToLower(), "left", false) == 0)
                                if (charInfo.rotation != 0)
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" placepoint=\"center\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.leftChar + (charInfo.width / 2) - referencePointX, extraTags.Provider) + "," + Convert.ToString(charInfo.topChar + (charInfo.height / 2) - referencePointY, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                                else
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.leftChar - referencePointX, extraTags.Provider) + "," + Convert.ToString(charInfo.topChar - referencePointY, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                            else
                                if (charInfo.rotation != 0)
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" placepoint=\"center\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.leftChar + (charInfo.width / 2) - referencePointX, extraTags.Provider) + "," + Convert.ToString(charInfo.topChar + (charInfo.height / 2) - referencePointY, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");
                                else
                                    mmDocument.Append("\r\n<Text instance=\"txtText_" + classCount + "\" angle=\"" + Convert.ToString(charInfo.rotation, extraTags.Provider) + "\" pos=\"" + Convert.ToString(charInfo.leftChar - referencePointX, extraTags.Provider) + "," + Convert.ToString(charInfo.topChar - referencePointY, extraTags.Provider) + "\" alpha=\"" + Convert.ToString(alphaValue, extraTags.Provider) + "\"");

                            // This uses the same 1000-unit widening as the linked branch, so both
                            // kinds of run wrap alike.
                            mmDocument.Append(" width=\"" + Convert.ToString(charInfo.width + 1000, extraTags.Provider) + "\"");

                            mmDocument.Append(" >\r\n");

                            mmDocument.Append("<p align=\"left\" >");

                            if (charInfo.isHide)
                                mmDocument.Append(1);
                            else
                            {
                                if (charInfo.prefixHtml.Length > 0)
                                    mmDocument.Append(charInfo.prefixHtml);

                                mmDocument.Append(charInfo.Text);

                                if (charInfo.prefixHtml.Length > 0)
                                    mmDocument.Append(charInfo.suffixHtml);
                            }

                            mmDocument.Append("</p>");
                            mmDocument.Append("</Text>");

                        }
                    }
                }
            }
            catch (System.NullReferenceException myException)
            {
                // On any failure the cause is logged and cmExcep is rethrown, which stops the
                // whole text box rather than skipping one run.
                cmExcep.CustomisedMessage = myException.Message;
                cmExcep.Description = myException.ToString() + "\r\n" + (myException.InnerException != null ? myException.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_368");
                throw cmExcep;
            }
            catch (Exception myExcep)
            {
                cmExcep.CustomisedMessage = myExcep.Message;
                cmExcep.Description = myExcep.ToString() + "\r\n" + (myExcep.InnerException != null ? myExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_376");
                throw cmExcep;
            }

            return mmDocument;
		}

		/// <summary>
		/// Emits an image, or a video when an image type is set, at the reference point, with its
		/// size clamped to at least 1 unit in each direction. An image that has a link and no image
		/// type can be wrapped in a Button, with the same hover label and new-window Release script
		/// that text links use.
		/// </summary>
		internal StringBuilder createImageMML(ImageObject tempImage, double referencePointX, double referencePointY, int imageQty, ExtraTags extraTags)
		{
			StringBuilder mmDocument = new StringBuilder();

            try
            {              
                PositionObjects posImage = tempImage.PositionImage;

                // Links are handled only for plain images, since a non-empty imageType sends the
                // object to the else branch.
                if (tempImage.hlink.Length > 0 && tempImage.imageType.Length == 0)
                {
                    // The button wrapper is written only when the lower-cased action type sorts
                    // after that literal in an ordinal-style string comparison; otherwise the
                    // image is written at (0, 0) with no button around it.
                    if (string.Compare(tempImage.actionType.ToLower(), "ppactionayperlink", false) > 0)
                    {
                        // The button takes the reference point as its position, and the image
                        // inside it sits at (0, 0) relative to the button.
                        mmDocument.Append("<Button pos=\"" + Convert.ToString(referencePointX, extraTags.Provider) + "," + Convert.ToString(referencePointY, extraTags.Provider) + "\" alpha=\"" + 100 + "\" >\r\n");
                        mmDocument.Append("<State type=\"up,hit,down,over\">\r\n");
                    }

                    if (tempImage.imageType.Length > 0)
                        mmDocument.Append("\r\n<video pos=\"" + 0 + "," + 0 + "\" src=\"" + tempImage.ImagePath + "\" ");
                    else
                        mmDocument.Append("\r\n<Image encodingQuality=\"" + imageQty + "\" pos=\"" + 0 + "," + 0 + "\" src=\"" + tempImage.ImagePath + "\" ");

                    // The size is written only when both dimensions are non-zero and imageSizing
                    // is set. Values below 1 are raised to 1, so a 0.4 by 50 image is written as
                    // size="1,50".
                    if (posImage.width != 0 && posImage.height != 0 && tempImage.imageSizing)
                        mmDocument.Append("size=\"" + Convert.ToString(posImage.width < 1 ? 1 : posImage.width, extraTags.Provider) + "," + Convert.ToString(posImage.height < 1 ? 1 : posImage.height, extraTags.Provider) + "\" ");

                    mmDocument.Append("/>");

                    // The same comparison is repeated here, so the closing tags are written only
                    // when the opening Button was.
                    if (string.Compare(tempImage.actionType.ToLower(), "ppactionayperlink", false) > 0)
                    {
                        mmDocument.Append("</State>");

                        mmDocument.Append("<State type=\"over\">\r\n");
                        // The hover label sits 5 units in from the left and 10 units above the
                        // image's bottom edge, and is counter-rotated by the image angle.
                        mmDocument.Append("<TextField color=\"##080DE0\" flags=\"html,readonly,border,autosize\" angle=\"" + Convert.ToString(-(tempImage.rotationAngle), extraTags.Provider) + "\" pos=\"" + 5 + "," + Convert.ToString(posImage.height - 10, extraTags.Provider) + "\" depth=\"" + 25000 + "\" >");
                        mmDocument.Append("<b>" + SecurityElement.Escape(tempImage.hlink) + "</b>");
                        mmDocument.Append("</TextField>\r\n");
                        mmDocument.Append("</State>\r\n");

                        mmDocument.Append("<Script event=\"Release\">\r\n");
                        // The link passes through scriptStringLiteral before it is placed in the
                        // getUrl call.
                        mmDocument.Append("getUrl(\"" + scriptStringLiteral(tempImage.hlink) + "\",\"_blank\");\r\n");
                        mmDocument.Append("</Script>\r\n");
                        mmDocument.Append("</Button>\r\n");
                    }
                }
                else
                {
                    // A video is always written at (0, 0), while a plain image is written at the
                    // reference point.
                    if (tempImage.imageType.Length > 0)
                        mmDocument.Append("\r\n<video pos=\"" + 0 + "," + 0 + "\" video(high) src=\"" + tempImage.ImagePath + "\" ");
                    else
                        mmDocument.Append("\r\n<Image encodingQuality=\"" + imageQty + "\" pos=\"" + Convert.ToString(referencePointX, extraTags.Provider) + "," + Convert.ToString(referencePointY, extraTags.Provider) + "\" src=\"" + tempImage.ImagePath + "\" ");

                    // This applies the same clamping rule as the linked branch: only when both
                    // sides are non-zero and imageSizing is set.
                    if (posImage.width != 0 && posImage.height != 0 && tempImage.imageSizing)
                        mmDocument.Append("size=\"" + Convert.ToString(posImage.width < 1 ? 1 : posImage.width, extraTags.Provider) + "," + Convert.ToString(posImage.height < 1 ? 1 : posImage.height, extraTags.Provider) + "\" ");

                    mmDocument.Append("/>");
                }
            }
            catch (System.NullReferenceException myException)
            {
                cmExcep.CustomisedMessage = myException.Message;
                cmExcep.Description = myException.ToString() + "\r\n" + (myException.InnerException != null ? myException.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_437");
                throw cmExcep;
            }
            catch (Exception myExcep)
            {
                cmExcep.CustomisedMessage = myExcep.Message;
                cmExcep.Description = myExcep.ToString() + "\r\n" + (myExcep.InnerException != null ? myExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_445");
                throw cmExcep;
            }

            return mmDocument;
		}

		/// <summary>
		/// Writes a table as one pre-rendered background image at the reference point with native
		/// encoding, so the cells are not written as separate elements.
		/// </summary>
		internal StringBuilder createTableMML(TableObject tempTable, double referencePointX, double referencePointY, int imageQty, ExtraTags extraTags)
		{
			StringBuilder mmDocument = new StringBuilder();

            try
            {              
                PositionObjects posTable = tempTable.TablePosition;

                mmDocument.Append("\r\n<Image encoding=\"native\" encodingQuality=\"" + imageQty + "\" pos=\"" + Convert.ToString(referencePointX, extraTags.Provider) + "," + Convert.ToString(referencePointY, extraTags.Provider) + "\" src=\"" + tempTable.TableImageAsBkg + "\" ");
                mmDocument.Append("/>");
            }
            catch (System.NullReferenceException myException)
            {
                cmExcep.CustomisedMessage = myException.Message;
                cmExcep.Description = myException.ToString() + "\r\n" + (myException.InnerException != null ? myException.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_472");
                throw cmExcep;
            }
            catch (Exception myExcep)
            {
                cmExcep.CustomisedMessage = myExcep.Message;
                cmExcep.Description = myExcep.ToString() + "\r\n" + (myExcep.InnerException != null ? myExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.Critical;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "createObjectsMML_480");
                throw cmExcep;
            }

            return mmDocument;
		}



		private static string scriptStringLiteral(string value)
		{
			StringBuilder result = new StringBuilder();
			foreach (char c in value)
			{
				// Characters at or above space other than those six are copied unchanged,
				// including non-ASCII text.
				if (c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c < ' ')
					result.Append("\\u" + ((int)c).ToString("X4"));
				else
					result.Append(c);
			}
			return result.ToString();
		}

		#region IEnumerable Members

		/// <summary>
		/// This returns null, so the type cannot be enumerated in a foreach.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// No resources are held, so Dispose only suppresses finalization and the instance remains
		/// usable afterwards.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
    }
}
