/*
 * One effect of an object on a slide, read from an animation element of the intermediate XML:
 * its effect name, trigger, timing, whether it enters or leaves, the boxes it works on and its
 * after effect. parseAnimationXml files the effect's timing under its index in the slide's
 * animation list, as "trigger,beginMs,lengthMs,endMs" ('&' instead of ',' when the decimal
 * separator holds a comma), which FillClassObjects turns into frames.
 */
using WelteVan.APException;
using System;
using System.Collections;
using System.Xml;

namespace WelteVan.CM.Rebuild.Flash
{
	class AnimationProperties
	{
		#region Fields
		/// <summary>
		/// Set by parseXML before each slide: the rehearsed begin times replace the built ones.
		/// </summary>
		internal static bool UseReharseTime = false;
		internal int indexForAnimation = 0;
		internal string advanceOnClickName = "pageclick";
		internal string effectName = "Appear";
		internal bool isVisible = false;
		internal bool isExit = false;
		internal double rotation = 0;
		/// <summary>
		/// Time in ms at which the effect is cut short; 0 leaves it whole.
		/// </summary>
		internal double endTime = 0;
		internal PositionObjects positionForClip = null;
		internal PositionObjects positionForModifiedClip = null;
		internal AfterEffect afterEffectObject = new AfterEffect();
		internal AfterEffectParameters afterEffectParams = new AfterEffectParameters();
		internal string animationOnObject = "";
		#endregion

		#region Properties
		internal int IndexForAnimation { get { return indexForAnimation; } }
		internal string AdvanceOnClickName { get { return advanceOnClickName; } }
		internal string EffectName { get { return effectName; } }
		/// <summary>
		/// False for an entrance: the object is placed hidden until its effect starts.
		/// </summary>
		internal bool IsVisible { get { return isVisible; } }
		internal bool IsExit { get { return isExit; } }
		internal double Rotation { get { return rotation; } }
		internal PositionObjects PositionForClip { get { return positionForClip; } }
		internal AfterEffect SetAfterEffectObject { get { return afterEffectObject; } }
		internal AfterEffectParameters GetAfterEffectParamsValue { get { return afterEffectParams; } }
		#endregion

		#region XML Retrieving Methods
		/// <summary>
		/// Reads one animation element. clipPos is the object's box, movieClipPos the box of the
		/// clip that moves; objectType is "Text", "Image" or "Table".
		/// </summary>
		internal AnimationProperties parseAnimationXml(string animationXml, double rotationAngle, PositionObjects clipPos, PositionObjects movieClipPos, string objectType, ref SortedList animationTime, bool useRehearseTime, ExtraTags extraTags)
		{
			AnimationProperties animation = new AnimationProperties();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(animationXml);
				XmlElement node = doc.DocumentElement;
				animation.indexForAnimation = Convert.ToInt32(node.GetAttribute("index"));
				if (node.GetAttribute("effect").Length > 0)
					animation.effectName = node.GetAttribute("effect");
				if (node.GetAttribute("trigger").Length > 0)
					animation.advanceOnClickName = node.GetAttribute("trigger").ToLower();
				string effectClass = node.GetAttribute("class").ToLower();
				animation.isExit = effectClass == "exit";
				animation.isVisible = effectClass.Length > 0 && effectClass != "entrance";
				animation.rotation = rotationAngle;
				animation.positionForClip = clipPos;
				animation.positionForModifiedClip = movieClipPos;
				animation.animationOnObject = objectType;
				animation.endTime = Number(node, "endtime");

				animation.afterEffectObject.AfterEffectInfo = node.GetAttribute("aftereffect").Length > 0 ? node.GetAttribute("aftereffect") : "msoAnimAfterEffectNone";
				animation.afterEffectObject.soundEffectName = node.GetAttribute("sound");
				AfterEffectParameters parameters = animation.afterEffectParams;
				parameters.direction = node.GetAttribute("direction");
				parameters.afterColor = node.GetAttribute("aftercolor");
				parameters.dimcolor = node.GetAttribute("dimcolor");
				parameters.amount = Number(node, "amount");
				parameters.changedFont = node.GetAttribute("font");
				parameters.motionPathPoints = node.GetAttribute("motionpath");

				// Rehearsed begin times stand in for the built ones when the caller asks for them.
				double begin = Number(node, "begin");
				if ((useRehearseTime || UseReharseTime) && node.GetAttribute("rehearsedbegin").Length > 0)
					begin = Number(node, "rehearsedbegin");
				double length = Number(node, "duration");
				string sep = extraTags.SetDecimalSep.IndexOf(",") >= 0 ? "&" : ",";
				string timing = animation.advanceOnClickName + sep + begin + sep + length + sep + (begin + length);
				if (animationTime[animation.indexForAnimation] == null)
					animationTime.Add(animation.indexForAnimation, new ArrayList());
				((ArrayList)animationTime[animation.indexForAnimation]).Add(timing);
			}
			catch (Exception excep)
			{
				AuthorPointException cmExcep = new AuthorPointException();
				cmExcep.CustomisedMessage = excep.Message;
				cmExcep.Description = excep.ToString();
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				throw cmExcep;
			}
			return animation;
		}

		/// <summary>
		/// A number attribute in the current culture; absent gives 0.
		/// </summary>
		private static double Number(XmlElement node, string name)
		{
			return node.GetAttribute(name).Length > 0 ? Convert.ToDouble(node.GetAttribute(name)) : 0;
		}
		#endregion
	}
}
