/*
 * Parses an image element of the intermediate XML into a new ImageObject: its box (left and top
 * moved by the ScrAdjX/ScrAdjY offsets, as the table and text parsers do), rotation, link, file
 * and animations. parseImageXml is called on an instance whose cmExcep was set through CmExcep;
 * every failure is logged and rethrown as that exception.
 */
using WelteVan.APException;
using System;
using System.Collections;
using System.Xml;

namespace WelteVan.CM.Rebuild.Flash
{
	class ImageObject
	{
		#region Fields
		internal AuthorPointException cmExcep;
		internal PositionObjects positionImage = null;
		internal string imagePath = "";
		/// <summary>
		/// Non-empty for a video file, which is written as a video tag instead of an image.
		/// </summary>
		internal string imageType = "";
		internal string hlink = "";
		internal string actionType = "";
		/// <summary>
		/// When set, the image is written at its box's size; otherwise at its own size.
		/// </summary>
		internal bool imageSizing = true;
		internal double rotationAngle = 0;
		internal AnimationProperties[] animationOnImage = null;
		#endregion

		#region Properties
		internal AuthorPointException CmExcep { set { cmExcep = value; } }
		internal PositionObjects PositionImage { get { return positionImage; } }
		internal string ImagePath { get { return imagePath; } }
		internal double ImageRotationAngle { get { return rotationAngle; } }
		internal AnimationProperties[] AnimationOnImage { get { return animationOnImage; } }
		#endregion

		#region XML Retrieving Methods
		/// <summary>
		/// Reads &lt;type name="image" left top width height [rotation] [hlink] [actiontype]
		/// [imagetype] [sizing]&gt;&lt;path&gt;file&lt;/path&gt; and its animation children.
		/// </summary>
		internal ImageObject parseImageXml(string imageXml, ref SortedList animationTime, bool useRehearseTime, ExtraTags extraTags)
		{
			ImageObject image = new ImageObject();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(imageXml);
				XmlElement node = doc.DocumentElement;
				PositionObjects pos = new PositionObjects();
				pos.Left = Convert.ToDouble(node.GetAttribute("left")) + extraTags.ScrAdjX;
				pos.Top = Convert.ToDouble(node.GetAttribute("top")) + extraTags.ScrAdjY;
				pos.Width = Convert.ToDouble(node.GetAttribute("width"));
				pos.Height = Convert.ToDouble(node.GetAttribute("height"));
				image.positionImage = pos;
				if (node.GetAttribute("rotation").Length > 0)
					image.rotationAngle = Convert.ToDouble(node.GetAttribute("rotation"));
				image.hlink = node.GetAttribute("hlink");
				image.actionType = node.GetAttribute("actiontype");
				image.imageType = node.GetAttribute("imagetype");
				image.imageSizing = node.GetAttribute("sizing") != "f";
				if (node.SelectSingleNode("path") != null)
					image.imagePath = node.SelectSingleNode("path").InnerText;

				XmlNodeList animations = node.SelectNodes(".//animation");
				if (animations.Count > 0)
				{
					image.animationOnImage = new AnimationProperties[animations.Count];
					for (int i = 0; i < animations.Count; i++)
						image.animationOnImage[i] = new AnimationProperties().parseAnimationXml(animations[i].OuterXml, image.rotationAngle, pos, pos, "Image", ref animationTime, useRehearseTime, extraTags);
				}
			}
			catch (Exception excep)
			{
				cmExcep.CustomisedMessage = excep.Message;
				cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.InterFrame;
				cmExcep.WriteLog(cmExcep.SetLogFilePath, "ImageObject_parseImageXml");
				throw cmExcep;
			}
			return image;
		}
		#endregion
	}
}
