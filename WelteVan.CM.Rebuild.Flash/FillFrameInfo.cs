/*
 * Builds the frame markup for one slide's movie. GetFrameInfomation walks the slide objects and
 * sends each one, by its runtime type name, to a create method. Each create method either appends
 * a placed MovieClip to the shared slide markup (the first frame) or files markup under a frame
 * number in annimatedFrames. Placed clips take rising depths from the shared layerForObject
 * counter and are also kept in clipMML by id, so createAnimation can reuse them. createSlideMML
 * then writes frames 0..totalFrames in order, merging the per-frame entries and the stop scripts
 * in stopScript, and the finished markup goes to ExtraFunctions.CreateSlideFlash.
 */
using System;
using System.Text;
using WelteVan.APException;
using System.Collections;
using System.Drawing;
namespace WelteVan.CM.Rebuild.Flash
{
	/// <summary>
	/// Builds the frame MML for the objects of a slide.
	/// </summary>
	[CLSCompliant(true)]
	internal class FillFrameInfo:System.IDisposable,System.Collections.IEnumerable
	{
		/// <summary>
		/// the background flash path is stored in this string variable.
		/// </summary>
		internal static string saveBkFlashPath = "";
		/// <summary>
		/// Static and shared by every instance; it can only be changed through the ThumbNailPath
		/// setter.
		/// </summary>
		internal static string thumbNailPath="";
		/// <summary>
		/// Write-only; the value goes into the encodingQuality attribute of every Image tag this
		/// class writes, and it is passed to the createObjectsMML helpers.
		/// </summary>
		internal int ImageQty
		{
			set{imageQty = value;}
		}
		/// <summary>
		/// Earliest start frame of any animation that carries a sound effect. It is reset to 0 for
		/// each slide, and 0 also means no such frame has been seen yet. GetFrameInfomation puts an
		/// unloadSound script at this frame when the transition sound loops.
		/// </summary>
		int transitionSoundStopAt = 0;
		/// <summary>
		/// Only ever set to true, by createAnimation when an animation has a sound effect. It is
		/// read by the looping-transition check and returned by UseTransitionSoundInNextSlide.
		/// </summary>
		bool isSoundInAnimations = false;
		int imageQty = 0;
		/// <summary>
		/// Helper that writes the clicks XML document and compiles markup through CreateSlideFlash.
		/// </summary>
		ExtraFunctions allFunction = new ExtraFunctions();
		/// <summary>
		/// Shared by all instances. Every catch block fills its message, description and type, then
		/// throws this same object. A few catch blocks first replace it with a new instance, which
		/// then becomes the shared one. It must be assigned through CmExcep before any method runs,
		/// because most catch blocks use it without a null check.
		/// </summary>
		internal static AuthorPointException cmExcep;

		internal static AuthorPointException CmExcep
		{
			set{cmExcep = value;}
		}
		/// <summary>
		/// Prefix for clip ids. Every placed clip is named "&lt;clipName&gt;Clip_&lt;layer&gt;",
		/// and the same string is the key into clipMML.
		/// </summary>
		internal string clipName = "";

 
		internal string ClipName
		{
			set{clipName =value;}
		}
      

		/// <summary>
		/// Frames per second. It is written into the Media header and used by createAnimation to
		/// turn an animation's endTime from milliseconds into frames: 3000 ms becomes 3 × 20 = 60
		/// frames.
		/// </summary>
		internal int frameRate = 20;
	
		internal static bool createThumbNail;
		internal static bool CreateThumbNail
		{
			set{createThumbNail = value;}
		}
		/// <summary>
		/// collects the swf images path from the Presentation class.
		/// </summary>
		internal static string SaveBkFlashPath
		{
			set{saveBkFlashPath = value;}
		}
		/// <summary>
		/// Because thumbNailPath starts empty, the first assignment stores saveBkFlashPath and
		/// ignores the given value. Only later assignments store the value itself.
		/// </summary>
		internal static string ThumbNailPath
		{
			set
			{
				if(thumbNailPath.Length > 0)
					thumbNailPath = value;
				else
					thumbNailPath = saveBkFlashPath;
			}
		}
		/// <summary>
		/// If AddPPT@FlashSDKWaterMark is true then the trial version's water mark is dipslayed in the front end.
		/// </summary>
		internal static bool addPPT2FlashSDKWaterMark;
	
		/// <summary>
		/// When true, createBackGroundForSlide adds a fixed text clip near the bottom-right corner
		/// of every slide.
		/// </summary>
		internal static bool AddPPT2FlashSDKWaterMark
		{
			set{addPPT2FlashSDKWaterMark = value;}
		}
		/// <summary>
		/// When true, a &lt;Remove /&gt; element is written right after the Media opening tag,
		/// before the first frame is opened.
		/// </summary>
		internal static bool addRemoveTag;

		internal static bool AddRemoveTag
		{
			set{addRemoveTag = value;}
		}

		/// <summary>
		/// When true, GetFrameInfomation and createSlideMML record slide, transition and stop-frame
		/// entries into xmDomForClicksXML. The finished XML of each slide is stored in the caller's
		/// clickXmlSL.
		/// </summary>
		internal static bool writeClickXml;

		internal static bool WriteClickXml
		{
			set{writeClickXml = value;}
		}
		internal string audioTagRemove = "";
  
		/// <summary>
		/// Passed through unchanged to every WriteClicksXMLFile call after the first one.
		/// </summary>
		internal string clickXmlPath = "";
		internal string ClickXmlPath
		{
			set{clickXmlPath = value;}
		}
		/// <summary>
		/// When true, the entries in stopScript are written into their frames. When false,
		/// createSlideMML skips them, and the hide-on-next-click fallback in createAnimation goes
		/// into annimatedFrames instead.
		/// </summary>
		internal bool putStopAfterAnimation = false;

		internal bool PutStop
		{
			set{putStopAfterAnimation = value;}
		}
		/// <summary>
		/// Folder searched for a "slide&lt;N&gt;.wav" narration file. If the file exists, a
		/// streamed Audio tag is added to the slide's first frame.
		/// </summary>
		private string audioFilePath = "";
		internal string AudioFilePath
		{
			set{audioFilePath = value;}
		}
		
		/// <summary>
		/// Set on each GetFrameInfomation call. It names the narration file and the
		/// "slide&lt;N&gt;.swf" entries in the clicks XML.
		/// </summary>
		int slideNo = 0;
		/// <summary>
		/// Depth of the single "Pointer" clip. It is fixed by the first createPointer call and
		/// reused by every later pointer.
		/// </summary>
		int pointerLayer;
		/// <summary>
		/// Copy of the slide's frame count for createAnimation. There, frame totalFramesIn-1 holds
		/// the hide-on-next-click fallback, and the Dim effect compares against it.
		/// </summary>
		int totalFramesIn;
		/// <summary>
		/// Running depth counter. It is reset to 0 for each slide and raised before each clip is
		/// placed, so clip ids and depths are unique within the slide and later objects sit above
		/// earlier ones.
		/// </summary>
		internal int layerForObject;
		/// <summary>
		/// Maps a clip id to that clip's complete MovieClip markup. The first definition is kept,
		/// because every Add is guarded by a null check. The clip is registered before
		/// createAnimation runs, since animationsMML reads it from this table.
		/// </summary>
		internal System.Collections.Hashtable clipMML;
		/// <summary>
		/// Maps a frame number (int key) to the markup for that frame. When several objects target
		/// the same frame, their markup is joined with CRLF. The table is rebuilt on each call and
		/// set to null in the finally block.
		/// </summary>
		internal System.Collections.Hashtable annimatedFrames;
		/// <summary>
		/// Maps a frame number to a stop script, and sometimes to extra frames, that go after that
		/// frame's content. Keys are sorted. It is rebuilt on each call but not cleared afterwards.
		/// </summary>
		internal System.Collections.SortedList stopScript;
		/// <summary>
		/// True until the first pointer builds the Pointer clip. Only createPointer changes it, and
		/// only to false.
		/// </summary>
		internal bool createPointerMC = true;

		/// <summary>
		/// Created by the first WriteClicksXMLFile call (the one with the true flag) and filled by
		/// later calls. Both are passed by ref so the helper can create them.
		/// </summary>
		System.Xml.XmlDocument xmDomForClicksXML = null;
		System.Xml.XmlElement xmRootElementForClicksXML = null;
	
		
		/// <summary>
		/// Produces one slide. It resets the per-slide state, opens the clicks XML, and sends each
		/// object to its create method. Then it adds the loop-sound unload, closes all frames
		/// through createSlideMML, stores the clicks XML and compiles the markup. Only
		/// createBackGroundForSlide writes the Media opening tag and the first frame, so the
		/// background object must come first in the enumeration, before the objects whose clips are
		/// appended into that frame.
		/// </summary>
		internal void GetFrameInfomation(System.Collections.IEnumerable slideObjects,int slideNumber,double slideWidth,double slideHeight,string slideTitle,int totalFrames,System.Collections.Hashtable animationTimings,System.Collections.SortedList clickXmlSL,bool useRehearseTime,ExtraTags extraTags)
		{
			// The start of each slide is logged only when an exception object has already been
			// assigned.
			if(cmExcep != null)cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*************Start Object Plotting Slide " + slideNumber + " at time : " + System.DateTime.Now.ToString());
			// The per-slide counters are reset here. createPointerMC and isSoundInAnimations are
			// not reset, so they carry over between calls on the same instance.
			transitionSoundStopAt = 0;
			this.layerForObject = 0;
			this.totalFramesIn = totalFrames;
			this.slideNo = slideNumber;
			string transSettings="";
			StringBuilder tempMML = new StringBuilder();
			// A fresh frame table, stop table and clip table are made for each slide. The finally
			// block sets them to null, so they are only valid during this call.
			this.annimatedFrames = new System.Collections.Hashtable();
			this.stopScript = new System.Collections.SortedList();
			string obName = "";

		
			System.Collections.IEnumerator myEnumerator = slideObjects.GetEnumerator();
			this.clipMML = new System.Collections.Hashtable();

			TextBackGround     tempText=null;
			ImageObject        tempImage=null;
			AudioObject        tempAudio=null; 
			BackGroundForSLide tempBkgd=null;
			Transition         tempTransition=null;
			Annotation         tempAnnotation=null;
			Pointer            tempPointer=null;
			TableObject        tempTable=null;
			MovieObject        tempMovie=null;
			// Starts the clicks XML document for the slide. The size written is the canvas size
			// when SetResolutionForSlide is on, and the slide size otherwise; totalFrames+4 is
			// passed as it stands.
			if(writeClickXml)
				if(extraTags.SetResolutionForSlide)
					allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,true,"",0,slideTitle,"","",extraTags.CanvasWidth,extraTags.CanvasHeight,totalFrames+4);
				else
					allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,true,"",0,slideTitle,"","",slideWidth,slideHeight,totalFrames+4);
			try
			{
				while (myEnumerator.MoveNext())
				{
					// Matching uses the exact Type.Name string, so objects of derived or other
					// types match no branch and are skipped without error.
					obName = myEnumerator.Current.GetType().Name;
					if(obName=="BackGroundForSLide")
					{
						tempBkgd = new BackGroundForSLide();
						// The cast is what counts; the new instance from the line above is
						// replaced at once.
						tempBkgd = (BackGroundForSLide)myEnumerator.Current;
						obName = "";
						createBackGroundForSlide(tempBkgd,ref tempMML,slideWidth,slideHeight,extraTags);
					}
					else if(obName=="Transition")
					{
						tempTransition = new Transition();
						tempTransition = (Transition)myEnumerator.Current;
						// The transition settings are recorded in the clicks XML under the entry
						// for "slide<N>.swf".
						transSettings = tempTransition.TransitionSettings;
						if(writeClickXml)
							if(extraTags.SetResolutionForSlide)
								allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,false,"slide" + slideNumber + ".swf",0,slideTitle,transSettings,clickXmlPath,extraTags.CanvasWidth,extraTags.CanvasHeight,totalFrames+4);
							else
								allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,false,"slide" + slideNumber + ".swf",0,slideTitle,transSettings,clickXmlPath,slideWidth,slideHeight,totalFrames+4);

						// The transition sound is compiled into its own movie rather than into the
						// slide markup.
						createTransitionSoundTag(tempTransition,extraTags.SetDecimalSep);
						obName = "";
					}
					else if(obName =="ImageObject")
					{
						tempImage = new ImageObject();
						tempImage = (ImageObject)myEnumerator.Current;
						createImage(tempImage,ref tempMML,slideWidth,slideHeight,ref this.annimatedFrames,animationTimings,useRehearseTime,extraTags);
						obName = "";
					}
					else if(obName=="TextBackGround")
					{
						tempText = new TextBackGround();
						tempText = (TextBackGround)myEnumerator.Current;
						createTextBox(tempText,ref tempMML,slideWidth,slideHeight,ref this.annimatedFrames,animationTimings,useRehearseTime,extraTags);
						obName = "";
					}
					else if(obName=="AudioObject")
					{
						tempAudio = new AudioObject();
						tempAudio = (AudioObject)myEnumerator.Current;
						createAudio(tempAudio,ref this.annimatedFrames,extraTags);
						obName = "";
					}
					else if(obName=="MovieObject")
					{
						tempMovie = new MovieObject();
						tempMovie = (MovieObject)myEnumerator.Current;
						createMovie(tempMovie,ref tempMML,extraTags);
						obName = "";
					}
					else if(obName=="Annotation")
					{
						tempAnnotation = new Annotation();
						tempAnnotation = (Annotation)myEnumerator.Current;
						createAnnotation(tempAnnotation,ref this.annimatedFrames,extraTags);
						obName = "";
					}
					else if(obName=="Pointer")
					{
						tempPointer = new Pointer();
						tempPointer = (Pointer)myEnumerator.Current;
						createPointer(tempPointer,ref tempMML,ref this.annimatedFrames,extraTags);
						obName = "";
					}
					else if(obName=="TableObject")
					{
						tempTable = new TableObject();
						tempTable = (TableObject)myEnumerator.Current;
						createTable(tempTable,ref tempMML,slideWidth,slideHeight,ref this.annimatedFrames,animationTimings,useRehearseTime,extraTags);
						obName = "";
					}
				}
				// Runs after all objects are handled. If the transition sound loops and some
				// animation has a sound effect, an unloadSound script is added at the earliest
				// sound-animation frame, after any markup already there. It reads tempTransition,
				// so a Transition object is expected among the slide objects.
				if(tempTransition.loopSoundUntilNext && isSoundInAnimations)
				{
					string objName = "";
					objName = "<script>_root.unloadSound();</script>";
					if(this.annimatedFrames[transitionSoundStopAt] != null)
						this.annimatedFrames[transitionSoundStopAt] = this.annimatedFrames[transitionSoundStopAt] + "\r\n" + objName;
					else
						this.annimatedFrames.Add(transitionSoundStopAt,objName);
				}
					// Writes every frame and closes the Media element. It has to run after all
					// create methods, because it reads annimatedFrames and stopScript in full.
					createSlideMML(ref tempMML,ref this.annimatedFrames,totalFrames,slideTitle,slideWidth,slideHeight,extraTags);

				// Each slide number gets one clicks-XML entry. An entry already in the list is
				// kept.
				if(writeClickXml)
					if(clickXmlSL[slideNumber] == null)
						clickXmlSL.Add(slideNumber,this.xmDomForClicksXML.InnerXml);
			
				// Both branches make the same call. In the first one the returned string is stored
				// in a local and not used further.
				if(extraTags.SetResolutionForSlide)
				{
					string temp = "";
					temp = allFunction.CreateSlideFlash(tempMML,slideNumber,"");
				}
				else
					allFunction.CreateSlideFlash(tempMML,slideNumber,"");
								
								
			}
			catch(Exception excCreateFrame )
			{
				// Any failure, including an AuthorPointException thrown by a create method, ends
				// up in the shared cmExcep marked NonFatal and is thrown again.
				cmExcep.CustomisedMessage=excCreateFrame.Message;
				cmExcep.Description = excCreateFrame.ToString() + "\r\n" + (excCreateFrame.InnerException!=null? excCreateFrame.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				throw cmExcep;
			}
			finally
			{
				// Runs even after a failure. From here on clipMML and annimatedFrames are null on
				// the instance, and stopScript keeps its values.
				myEnumerator = null;
				tempText=null;
				tempImage=null;
				tempAudio=null; 
				tempBkgd=null;
				tempTransition=null;
				tempAnnotation=null;
				tempPointer=null;
				this.annimatedFrames = null;
				this.clipMML = null;
				tempMML=null;
				xmDomForClicksXML = null;
			}
		}
		/// <summary>
		/// Appends totalFrames frame boundaries. After each one, when putStopAfterAnimation is on,
		/// it adds the stop script at the matching key, counting from 0. For example, totalFrames 3
		/// writes three "&lt;/frame&gt;&lt;frame&gt;" pairs and checks keys 0, 1 and 2.
		/// </summary>
		private void StuffEmptyFrames(ref System.Text.StringBuilder originalMML,int totalFrames)
		{
			int key = 0;
			while(totalFrames > 0)
			{
				originalMML.Append("\r\n</frame><frame>");
				if(this.stopScript[key] != null && putStopAfterAnimation)
				{
					originalMML.Append(stopScript[key].ToString());
				}
				totalFrames = totalFrames - 1;
				key = key + 1;
			}
		}
		/// <summary>
		/// Reports whether any animation on the slides handled so far had a sound effect. The flag
		/// is never cleared.
		/// </summary>
		internal bool UseTransitionSoundInNextSlide()
		{
			return isSoundInAnimations;
		}
		/// <summary>
		/// this function fills up the empty space with empty frames.
		/// This function also adds the information for the stop function to the Slide MML.
		/// </summary>
		/// <param name="slideMML"></param>
		/// <param name="animationInfo"></param>
		/// <param name="totalFrames"></param>
		internal void createSlideMML(ref System.Text.StringBuilder slideMML,ref System.Collections.Hashtable annimatedFrames,double totalFrames,string slideTitle,double slideWidth,double slideHeight,ExtraTags extraTags)
		{
			double val = System.Math.Ceiling((totalFrames/4));
			try
			{
				
				// The loop is inclusive, so totalFrames+1 frames (0..totalFrames) are written.
				// Each pass closes the current frame and opens the next; the first pass closes the
				// frame opened by createBackGroundForSlide. With totalFrames 2, frames 0, 1 and 2
				// are filled before the final stop frame.
				for(int i = 0; i <= totalFrames; i ++)
				{
						// The frame's placements are written before its stop script, so the movie
						// halts only after that frame's content is shown.
						if(annimatedFrames[i] != null)
						{
							slideMML.Append("\r\n" + annimatedFrames[i].ToString());
							if(stopScript[i] != null)
							{
								if(putStopAfterAnimation)
									slideMML.Append(stopScript[i].ToString());
								// The stop frame is recorded in the clicks XML as i+2, and the
								// slide size is always used here, even when a canvas size is set.
								if(writeClickXml)
									allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,false,"slide" + slideNo + ".swf",i+2,slideTitle,"",clickXmlPath,slideWidth,slideHeight,0);

							}
							slideMML.Append("\r\n</frame>");
							slideMML.Append("\r\n<frame>");
						}
						else
						{
							// A frame with no content still gets its stop script and clicks-XML
							// entry, so a click pause can fall on an empty frame.
							if(stopScript[i] != null)
							{
								if(putStopAfterAnimation)
										slideMML.Append(stopScript[i].ToString());
								if(writeClickXml)
									allFunction.WriteClicksXMLFile(ref this.xmDomForClicksXML,ref this.xmRootElementForClicksXML,false,"slide" + slideNo + ".swf",i+2,slideTitle,"",clickXmlPath,slideWidth,slideHeight,0);
							}
							slideMML.Append("\r\n</frame>\r\n<frame>");

						}
				}
				// After the last numbered frame, one more frame holds this.stop() so playback ends
				// on the slide. When InsertSlideEndMethod is on, a slideEnd call is added to that
				// frame, and then the Media element opened by createBackGroundForSlide is closed.
				slideMML.Append("\r\n</frame>\r\n");
				slideMML.Append("<frame><script>this.stop();</script>");
				if(extraTags.InsertSlideEndMethod)
					slideMML.Append("<script>_root.slideEnd();</script>");
				slideMML.Append("</frame>");
				slideMML.Append("\r\n</Media>");

			}
			catch(NullReferenceException excNullRef)
			{
				// Null references get their own catch only to log under a separate tag; the
				// handling is otherwise the same as the general catch.
				cmExcep.CustomisedMessage=excNullRef.Message;
				cmExcep.Description = excNullRef.ToString() + "\r\n" + (excNullRef.InnerException!=null? excNullRef.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_351");
				throw cmExcep;

			}
			catch(Exception excCreateSlideMML)
			{
				cmExcep.CustomisedMessage=excCreateSlideMML.Message;
				cmExcep.Description = excCreateSlideMML.ToString() + "\r\n" + (excCreateSlideMML.InnerException!=null? excCreateSlideMML.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_359");
				throw cmExcep;
			}
		}

		/// <summary>
		/// this function created a movieClip MML for the background information.
		/// </summary>
		/// <param name="tempBkgd"></param>
		/// <param name="slideMML"></param>
		internal void createBackGroundForSlide(BackGroundForSLide tempBkgd,ref System.Text.StringBuilder slideMML,double slideWidth,double slideHeight,ExtraTags extraTags)
		{
			// Writes the Media opening tag and opens the first frame in one of three ways:
			// background image file, background colour, or neither. Each way starts the frame with
			// an allowDomain script, then enablePPS or disablePPS depending on
			// InsertSlideEndMethod.
			try 
			{
				string decimalSep = extraTags.SetDecimalSep;
				string clrVal = "";
				// The Media size is the canvas when SetResolutionForSlide is on, and the slide
				// size otherwise. Provider controls how the doubles are formatted.
				if(extraTags.SetResolutionForSlide)

				slideMML.Append("<Media size=\"" + System.Convert.ToString(extraTags.CanvasWidth,extraTags.Provider) + "," + System.Convert.ToString(extraTags.CanvasHeight,extraTags.Provider) + "\" debug=\"no\" frameRate=\"" + frameRate + "\" ");
				else
					slideMML.Append("<Media size=\"" + System.Convert.ToString(slideWidth,extraTags.Provider)  + "," + System.Convert.ToString(slideHeight,extraTags.Provider) + "\" debug=\"no\" frameRate=\"" + frameRate + "\" ");
				// An image background is used only when its file exists. If the path is set but
				// the file is missing, none of the branches below run.
				if(tempBkgd.imageBackGround.Length > 0)
				{
				
					if(System.IO.File.Exists(tempBkgd.ImageBackGround) )
					{
						slideMML.Append(" >\r\n");
						if(addRemoveTag)
							slideMML.Append("<Remove />\r\n");
					
						slideMML.Append("<frame><script>System.security.allowDomain(\"*\");</script>\r\n");
						if(extraTags.InsertSlideEndMethod)
							slideMML.Append("<script>_root.enablePPS();</script>\r\n");
						else
							slideMML.Append("<script>_root.disablePPS();</script>\r\n");
						// With a canvas resolution set, a full-canvas bkScreen.jpg clip is placed
						// at 0,0 beneath the slide. The image is made only if the file is missing
						// and is reused after that.
						if(extraTags.SetResolutionForSlide)
						{

							layerForObject+=1;
							if(System.IO.File.Exists(saveBkFlashPath + "\\bkScreen.jpg") == false)
								createBackGroundAsImage("000000000",saveBkFlashPath + "\\bkScreen.jpg",extraTags.CanvasWidth,extraTags.CanvasHeight);

							slideMML.Append("<MovieClip id =\"" +clipName+ "Clip_" +layerForObject + "\" pos=\"" + 0 + "," + 0+ "\" depth=\"" + layerForObject +"\" >\r\n");
							slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"" + saveBkFlashPath + "\\bkScreen.jpg\" size= \"" + System.Convert.ToString(extraTags.CanvasWidth,extraTags.Provider) + ", " + System.Convert.ToString(extraTags.CanvasHeight,extraTags.Provider) + "\" />\r\n");
							slideMML.Append("</MovieClip>\r\n");
						}
						
						// The slide image itself is placed at the ScrAdjX/ScrAdjY offset, one
						// depth above any canvas clip.
						layerForObject+=1;
						slideMML.Append("<MovieClip id =\"" +clipName+ "Clip_" +layerForObject + "\" pos=\"" + extraTags.ScrAdjX + "," + extraTags.ScrAdjY+ "\" depth=\"" + layerForObject +"\" >\r\n");
						slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"" + tempBkgd.ImageBackGround + "\" size= \"" + System.Convert.ToString(slideWidth,extraTags.Provider) + ", " + System.Convert.ToString(slideHeight,extraTags.Provider) + "\" />\r\n");
						slideMML.Append("</MovieClip>\r\n");
					}
				}
				else if(tempBkgd.colorBackGround.Length>0)
				{
					slideMML.Append(" >\r\n");
					if(addRemoveTag)
						slideMML.Append("<Remove />\r\n");
					
					slideMML.Append("<frame><script>System.security.allowDomain(\"*\");</script>\r\n");
					if(extraTags.InsertSlideEndMethod)
						slideMML.Append("<script>_root.enablePPS();</script>\r\n");
					else
						slideMML.Append("<script>_root.disablePPS();</script>\r\n");

					if(extraTags.SetResolutionForSlide)
					{
						layerForObject+=1;
						if(System.IO.File.Exists(saveBkFlashPath + "\\bkScreen.jpg") == false)
							createBackGroundAsImage("000000000",saveBkFlashPath + "\\bkScreen.jpg",extraTags.CanvasWidth,extraTags.CanvasHeight);

						slideMML.Append("<MovieClip id =\"" +clipName+ "Clip_" +layerForObject + "\" pos=\"" + 0 + "," + 0+ "\" depth=\"" + layerForObject +"\" >\r\n");
						slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"" + saveBkFlashPath + "\\bkScreen.jpg\" size= \"" + System.Convert.ToString(extraTags.CanvasWidth,extraTags.Provider) + ", " + System.Convert.ToString(extraTags.CanvasHeight,extraTags.Provider) + "\" />\r\n");
						slideMML.Append("</MovieClip>\r\n");
					}
				 
					
					// The colour string is turned into bk.jpg on every call, replacing the
					// previous slide's file. bkScreen.jpg, by contrast, is made only once.
					clrVal = tempBkgd.colorBackGround;
					createBackGroundAsImage(clrVal,saveBkFlashPath + "\\bk.jpg",slideWidth,slideHeight);
					layerForObject+=1;
					slideMML.Append("<MovieClip id =\"" +clipName+ "Clip_" +layerForObject + "\" pos=\"" + System.Convert.ToString(extraTags.ScrAdjX,extraTags.Provider) + "," + System.Convert.ToString(extraTags.ScrAdjY,extraTags.Provider)+ "\" depth=\"" + layerForObject +"\" >\r\n");
					slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"" + saveBkFlashPath + "\\bk.jpg\" size= \"" + System.Convert.ToString(slideWidth,extraTags.Provider) + ", " + System.Convert.ToString(slideHeight,extraTags.Provider) + "\" />\r\n");
					slideMML.Append("</MovieClip>\r\n");
				}
				else
				{
					// Without any background the depth is raised once up front, and the canvas
					// clip, when present, uses that depth.
					layerForObject+=1;
					slideMML.Append(" >\r\n");
					if(addRemoveTag)
						slideMML.Append("<Remove />\r\n");
					
					slideMML.Append("<frame><script>System.security.allowDomain(\"*\");</script>\r\n");
					if(extraTags.InsertSlideEndMethod)
						slideMML.Append("<script>_root.enablePPS();</script>\r\n");
					else
						slideMML.Append("<script>_root.disablePPS();</script>\r\n");
					if(extraTags.SetResolutionForSlide)
					{
						if(System.IO.File.Exists(saveBkFlashPath + "\\bkScreen.jpg") == false)
							createBackGroundAsImage("000000000",saveBkFlashPath + "\\bkScreen.jpg",extraTags.CanvasWidth,extraTags.CanvasHeight);

						slideMML.Append("<MovieClip id =\"" +clipName+ "Clip_" +layerForObject + "\" pos=\"" + 0 + "," + 0+ "\" depth=\"" + layerForObject +"\" >\r\n");
						slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"" + saveBkFlashPath + "\\bkScreen.jpg\" size= \"" + System.Convert.ToString(extraTags.CanvasWidth,extraTags.Provider) + ", " + System.Convert.ToString(extraTags.CanvasHeight,extraTags.Provider) + "\" />\r\n");
						slideMML.Append("</MovieClip>\r\n");
					}

				}
				
				// Narration is optional. If a "slide<N>.wav" file exists in audioFilePath, it is
				// streamed from the first frame.
				if(System.IO.File.Exists(audioFilePath+ "\\slide" + slideNo + ".wav"))
				{
					slideMML.Append("<Audio  src=\"" + audioFilePath+ "\\slide" + slideNo + ".wav\" type=\"stream\" encoding=\"adpcm(med)\" />");
				}
				// The watermark clip uses the fixed depth 15000, which puts it above the depths
				// assigned by the counter. It sits 455 px in from the right edge and 30 px up from
				// the bottom: a 720 × 540 slide puts it at 265,510.
				if(addPPT2FlashSDKWaterMark)
				{
					layerForObject+=1;
					slideMML.Append("<MovieClip id=\"WaterMark\" pos=\"" + System.Convert.ToString(slideWidth - 455,extraTags.Provider) + "," + System.Convert.ToString(slideHeight - 30,extraTags.Provider) + "\" depth=\"15000\" alpha=\"100\" size=\"450,25\" background=\"#FFFFFF\" >");
					slideMML.Append("<TextField flags=\"noselect,Html,autosize\" size=\"335,25\" align=\"center\" >");
					slideMML.Append("<a href=\"http://www.veltro.example/flash-sdk/powerpoint-to-flash-sdk.aspx\" target=\"_blank\"><font color=\"#709754\" face=\"Arial Black\" size=\"15\">vel</font><font color=\"#05409A\" face=\"Arial Black\" size=\"15\">TRO</font><font color=\"#709754\" face=\"Arial Black\" size=\"15\"> PowerPoint to Flash SDK Trial Version 2.3</font></a></TextField>");
					slideMML.Append("</MovieClip>");
					
				}
			}
			catch (Exception excBKgd) 
			{
				cmExcep.CustomisedMessage=excBKgd.Message;
				cmExcep.Description = excBKgd.ToString() + "\r\n" + (excBKgd.InnerException!=null? excBKgd.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_480");
				throw cmExcep;
			}
		}
		/// <summary>
		/// Used to create an image as background if no image is added as background.
		/// </summary>
		/// <param name="backColor"></param>
		/// <param name="saveImagePath"></param>
		/// <param name="slideWidth"></param>
		/// <param name="slideHeight"></param>
		private void createBackGroundAsImage(string backColor,string saveImagePath,double slideWidth,double slideHeight)
		{
			// The bitmap size is rounded up. backColor must be at least nine characters long, read
			// as three trimmed decimal fields of three characters each, so "255128  0" gives 255,
			// 128 and 0. A field above 255 or that cannot be parsed makes the call throw. The JPEG
			// at saveImagePath is overwritten.
			System.Drawing.Bitmap bitMap = new System.Drawing.Bitmap(System.Convert.ToInt32(System.Math.Ceiling(slideWidth)),System.Convert.ToInt32(System.Math.Ceiling(slideHeight)));
			int red = System.Convert.ToInt32(backColor.Substring(0,3).Trim(),10);
			int green = System.Convert.ToInt32(backColor.Substring(3,3).Trim(),10);
			int blue = System.Convert.ToInt32(backColor.Substring(6,3).Trim(),10);
			// The loops cover every pixel of the rounded-up bitmap: a width of 10.5 gives an
			// 11-pixel bitmap, and i runs from 0 to 10.
			for(int i=0;i<slideWidth;i++)
				for(int j=0;j<slideHeight;j++)
					bitMap.SetPixel(i,j,System.Drawing.Color.FromArgb(red,green,blue));
			using(System.IO.Stream image = System.IO.File.Create(saveImagePath))
				bitMap.Save(image,System.Drawing.Imaging.ImageFormat.Jpeg);
		}

		/// <summary>
		/// Creates sound Tag
		/// </summary>
		/// <param name="tempTransition"></param>
		/// <param name="decimalSep"></param>
		private void createTransitionSoundTag(Transition tempTransition,string decimalSep)
		{

			// Runs only when the transition has a sound path. It wraps the sound in a clip with
			// the instance name "transition", adds loop(0) when loopSoundUntilNext is set, and
			// compiles it on its own.
			System.Text.StringBuilder tempMML=null;
			if(tempTransition.soundpath.Length>0)
			{
              string soundURL="";
				tempMML = new System.Text.StringBuilder();
				tempMML.Append("<MovieClip instance=\"transition\" ><frame>");
				if(tempTransition.loopSoundUntilNext)
					tempMML.Append("<Audio  src=\"" + tempTransition.soundpath + "\" type=\"start\" encoding=\"adpcm(med)\" fx=\"loop(0)\" />");
				else
					tempMML.Append("<Audio  src=\"" + tempTransition.soundpath + "\" type=\"start\" encoding=\"adpcm(med)\"/>");
				tempMML.Append("</frame></MovieClip>");
				try
				{
		        soundURL = tempTransition.soundpath;
				// The compiled name is the file name without its folder or extension:
				// "C:\snd\chime.wav" becomes "chime". A name with no dot makes Substring throw,
				// and the catch below wraps that error.
				soundURL = soundURL.Substring(soundURL.LastIndexOf("\\")+1);
				soundURL = soundURL.Substring(0,soundURL.LastIndexOf("."));
				allFunction.CreateSlideFlash(tempMML,0,soundURL);
					
					
				}
				catch(Exception excETrans)
				{
					cmExcep.CustomisedMessage=excETrans.Message;
					cmExcep.Description = excETrans.ToString() + "\r\n" + (excETrans.InnerException!=null? excETrans.InnerException.ToString():"InnerException null");
					cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"transition sound");
					throw cmExcep;
				}
			}
			tempMML = null;
			
		}
		/// <summary>
		/// this function is called from the presentation by the getPresentationInfo.
		/// </summary>
		/// <param name="tempText"></param>
		/// <param name="slideMML"></param>
		/// <param name="slideWidth"></param>
		/// <param name="slideHeight"></param>
		internal void createTextBox(TextBackGround tempText,ref System.Text.StringBuilder slideMML,double slideWidth,double slideHeight,ref System.Collections.Hashtable annimationInfo,System.Collections.Hashtable animationTimings,bool useRehearseTime,ExtraTags extraTags)
		{
			
			// Works in two passes over one markup buffer. The first pass opens a background clip
			// when a background image is given. The second pass opens clips for the text lines.
			// The buffer is flushed into slideMML and clipMML each time a clip is closed, so
			// createAnimation can find the clip by id before it is scheduled.
			System.Text.StringBuilder placeOnStageTemp;
			placeOnStageTemp = new System.Text.StringBuilder();
			createObjectsMML tempObjMML=null;
			createObjectsMML.ClassCount++;
			tempObjMML = new createObjectsMML();
			tempObjMML.CMExcep = cmExcep;
			bool rotationValueISOne = false;
			double left=0.0,top=0.0,Width=0.0;
			bool backGroundHasAnimation = false;
			bool textBackGroundDone = false;
			PositionObjects tempPos = tempText.PosMovieClip;
			layerForObject = layerForObject + 1;
			try
			{
				// The background clip is centred on the box: left 100, width 200, top 50 and
				// height 80 give pos 200,90 with placepoint center.
				if( tempText.textBackGroundAsImagePath != null && tempText.textBackGroundAsImagePath.Length >0)
				{

					placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" placepoint=\"center\" pos=\"" +  System.Convert.ToString(tempPos.left+tempPos.width/2,extraTags.Provider) + "," + System.Convert.ToString(tempPos.top+tempPos.height/2,extraTags.Provider) + "\" ");

					placeOnStageTemp.Append("depth=\"" + layerForObject  + "\" ");
					placeOnStageTemp.Append("angle=\"" + System.Convert.ToString(tempText.RotationAngleTxtBackGround,extraTags.Provider) + "\" ");

					// Only the first animation is checked: an object whose first effect starts
					// hidden is placed with alpha 0.
					if(tempText.AnimationsOnBackGround == null)
						placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
					else
						foreach(AnimationProperties tempAnim in tempText.AnimationsOnBackGround)
						{
							if(tempAnim.IsVisible)
								placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
							else
								placeOnStageTemp.Append("alpha=\"" + 0 + "\" >");
							break;
						}
				

					// Only a positive angle sets the flag. When it is set, the line clips below
					// are centred on the whole box and keep the box's left and top.
					if(tempText.RotationAngleTxtBackGround >0)
					{
						rotationValueISOne = true;
					}
				
					left = tempPos.left;
					top = tempPos.top;
					Width = tempPos.Width;
				
					placeOnStageTemp.Append(tempObjMML.createTextBackGround(tempText,left,top,imageQty,extraTags));
					// At the first animated line, a background that has its own animations is
					// closed and registered now, and its animations are scheduled on its depth.
					// This keeps the line clips from being nested inside the background clip. The
					// loop stops at that first animated line.
					foreach(TextBox tempT in tempText.LinesOfTextInTxtBackGround)
					{
						if(tempT.AnimationsOnTextLine != null)
						{
							try
							{
								if(tempText.AnimationsOnBackGround != null)
								{
							
									placeOnStageTemp.Append("</MovieClip>\r\n");
									if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
										this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
									slideMML.Append(placeOnStageTemp.ToString());
									placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
									foreach(AnimationProperties tempA in tempText.AnimationsOnBackGround)
									{
										this.createAnimation(tempA,layerForObject,ref annimationInfo,animationTimings,useRehearseTime,extraTags);
										backGroundHasAnimation = true;
									}
									textBackGroundDone = true;
								}
							}
							catch(Exception ex)
							{
								// This catch replaces the shared exception object with a new one
								// before throwing it.
								cmExcep = new AuthorPointException();
								cmExcep.CustomisedMessage = ex.Message;
								cmExcep.Description = ex.ToString();
								cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
								throw cmExcep;
							}
							break;
						}
					}
				}
				
			}
			catch(Exception excTextBkgd)
			{
				cmExcep.CustomisedMessage=excTextBkgd.Message;
				cmExcep.Description = excTextBkgd.ToString() + "\r\n" + (excTextBkgd.InnerException!=null? excTextBkgd.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_607");
				throw cmExcep;
			}
			try
			{
				// lineIndex is raised before it is used, so inside the loop it already points at
				// the line after the current one. The size scan below starts there.
				int lineIndex = 0;
				foreach(TextBox tempT in tempText.LinesOfTextInTxtBackGround)
				{
					bool lineHasAnimation = false;
					PositionObjects tempLT = tempT.TextPosition;
					lineIndex++;
					// An animated line first closes and flushes whatever clip is still open,
					// whether the background or an earlier group of lines, so the line gets a clip
					// of its own.
					if(tempT.AnimationsOnTextLine != null)
					{
						lineHasAnimation = true;
						if( tempText.textBackGroundAsImagePath != null && tempText.textBackGroundAsImagePath.Length>0)
							placeOnStageTemp.Append("</MovieClip>\r\n");
						if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
							this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
						slideMML.Append(placeOnStageTemp.ToString());
						placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
						textBackGroundDone = true;
						

					}
					// textBackGroundDone means a new clip has to be opened for this line, under a
					// new depth.
					if(textBackGroundDone)
					{
						if(!rotationValueISOne)
						{
							left = 0.0; top = 0.0;
						}
						layerForObject = layerForObject + 1;

						// The new clip is centred on the box when it is rotated, and on the line
						// when the line is animated. Otherwise it is centred on a group made of
						// this line and the unanimated lines after it.
						if(rotationValueISOne)
							placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" placepoint=\"center\" pos=\"" +  System.Convert.ToString(tempPos.Left+tempPos.Width/2,extraTags.Provider) + "," + System.Convert.ToString(tempPos.Top+tempPos.Height/2,extraTags.Provider) + "\" ");
						else if(lineHasAnimation)
							placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject  + "\" placepoint=\"center\" pos=\"" + System.Convert.ToString(tempLT.left + tempLT.width/2,extraTags.Provider)+ "," + System.Convert.ToString(tempLT.top + tempLT.height/2,extraTags.Provider) + "\" ");
						else
						{
							// The group's width is the largest width seen and its height is the
							// sum of the heights. For example, following widths 150 and 180 with
							// heights 20 and 25 give 180 by 45, so the clip centre is the line's
							// left plus 90 and top plus 22.5.
							double tempWidth = 0.0;
							double tempHeight = 0.0;
							if(tempText.LinesOfTextInTxtBackGround!=null)
							{
								for(int l=lineIndex;l<tempText.LinesOfTextInTxtBackGround.Length;l++)
								{
									
									TextBox tempT2 = tempText.LinesOfTextInTxtBackGround[l];
									PositionObjects tempLT2 = tempT2.TextPosition;
									if(tempT2.animationOnTextLine != null)
									{
										if(tempWidth <= tempLT.width)
											tempWidth = tempLT.width;
										tempHeight = tempHeight + tempLT.height;
										break;
									}
									else
									{
										if(tempWidth <= tempLT2.width)
											tempWidth = tempLT2.width;
										tempHeight = tempHeight + tempLT2.height;
									}
								}
							}
							placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" placepoint=\"center\" pos=\"" + System.Convert.ToString(tempLT.left + tempWidth/2,extraTags.Provider)+ "," + System.Convert.ToString(tempLT.top + tempHeight/2,extraTags.Provider) + "\" ");
						}
						placeOnStageTemp.Append("depth=\"" + layerForObject  + "\" ");
						placeOnStageTemp.Append("angle=\"" + System.Convert.ToString(tempT.RotationAngle,extraTags.Provider) + "\" ");
						if(tempT.AnimationsOnTextLine == null)
							placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
						
						else
							foreach(AnimationProperties tempAnim in tempT.AnimationsOnTextLine)
							{
								if(tempAnim.IsVisible)
									placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
								else
									placeOnStageTemp.Append("alpha=\"" + 0 + "\" >");
							
								break;
							}

						// A rotated box keeps the box-level left and top for its text fields;
						// otherwise the current line's own coordinates are used.
						if(rotationValueISOne)
						{
							placeOnStageTemp.Append(tempObjMML.createTextField(tempT, Width,left,top,imageQty,extraTags));
						}
						else 
						{
							left = tempLT.left;
							top = tempLT.top;
							placeOnStageTemp.Append(tempObjMML.createTextField(tempT, Width,left,top,imageQty,extraTags));
						}
						// Cleared so that the next lines, if unanimated, are added to this clip
						// instead of opening new ones.
						textBackGroundDone = false;
					}
					else
					{
						// When no clip is open and there is no background image, each character
						// gets its own clip at its leftChar/topChar, all under one new depth
						// number.
						if( tempText.textBackGroundAsImagePath.Length == 0)
						{
							layerForObject = layerForObject + 1;

							foreach(CharacterInfo tempChar in tempT.CharactersInfo)
							{
								left = tempChar.leftChar;
								top = tempChar.topChar;
								placeOnStageTemp.Append("<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" depth=\"" + layerForObject + "\" alpha=\"100\" pos=\"" + System.Convert.ToString(tempChar.leftChar,extraTags.Provider) + "," + System.Convert.ToString(tempChar.topChar,extraTags.Provider) + "\" >");
								placeOnStageTemp.Append(tempObjMML.createTextField(tempT, Width,left,top,imageQty,extraTags));
								placeOnStageTemp.Append("</MovieClip>");

							}
						}
						else
							placeOnStageTemp.Append(tempObjMML.createTextField(tempT, Width,left,top,imageQty,extraTags));

					}
					// An animated line's clip is closed right after its text, registered and
					// flushed. Its animations are then scheduled, and the flag makes the next line
					// open a fresh clip.
					if(!textBackGroundDone && tempT.AnimationsOnTextLine!=null)
					{
						placeOnStageTemp.Append("</MovieClip>\r\n");
						if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
							this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
						slideMML.Append(placeOnStageTemp.ToString());
						placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
					
						foreach(AnimationProperties tempA in tempT.AnimationsOnTextLine)
							this.createAnimation(tempA,layerForObject,ref annimationInfo,animationTimings,useRehearseTime,extraTags);
					
						textBackGroundDone = true;
					}
				}
				// Anything still open after the last line is flushed here. A background with
				// animations that have not been scheduled yet gets them scheduled on the current
				// depth.
				if(!textBackGroundDone)
				{
					if( tempText.textBackGroundAsImagePath != null && tempText.textBackGroundAsImagePath.Length>0 && !backGroundHasAnimation)
						placeOnStageTemp.Append("</MovieClip>\r\n");
					if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
						this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
					slideMML.Append(placeOnStageTemp.ToString());
					if(!backGroundHasAnimation && tempText.AnimationsOnBackGround!=null)
					{
						foreach(AnimationProperties tempA in tempText.AnimationsOnBackGround)
							this.createAnimation(tempA,layerForObject,ref annimationInfo,animationTimings,useRehearseTime,extraTags);
						
					}
					placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
				}
			}
			catch(Exception excTextBkgd)
			{
				cmExcep.CustomisedMessage=excTextBkgd.Message;
				cmExcep.Description = excTextBkgd.ToString() + "\r\n" + (excTextBkgd.InnerException!=null? excTextBkgd.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_774");
				throw cmExcep;
			}
		}
		/// <summary>
		/// this function is called from the presentation with the ImageObject info.
		/// </summary>
		/// <param name="tempImage"></param>
		/// <param name="slideMML"></param>
		/// <param name="slideWidth"></param>
		/// <param name="slideHeight"></param>
		internal void createImage(ImageObject tempImage,ref System.Text.StringBuilder slideMML,double slideWidth,double slideHeight,ref System.Collections.Hashtable annimationInfo,System.Collections.Hashtable animationTimings,bool useRehearseTime,ExtraTags extraTags)
		{
			// The image clip is centred on the image's box, and createImageMML draws at 0,0 inside
			// it, so rotation turns the image around its centre. The clip is registered in clipMML
			// before its animations are scheduled.
			tempImage.CmExcep = cmExcep;
			System.Text.StringBuilder placeOnStageTemp = new System.Text.StringBuilder();
			PositionObjects tempPos = new PositionObjects();
			createObjectsMML tempObjMML = new createObjectsMML();
			tempObjMML.CMExcep = cmExcep;
			
			tempPos = tempImage.PositionImage;
			
			layerForObject = layerForObject + 1;


			placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" placepoint=\"center\" pos=\"" + System.Convert.ToString(tempPos.Left + tempPos.Width/2,extraTags.Provider) + "," + System.Convert.ToString(tempPos.Top + tempPos.Height/2,extraTags.Provider) + "\" ");
			placeOnStageTemp.Append("depth=\"" + layerForObject  + "\" ");
			placeOnStageTemp.Append("angle=\"" + System.Convert.ToString(tempImage.ImageRotationAngle,extraTags.Provider) + "\" ");
			
			if(tempImage.AnimationOnImage == null)
				placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
			else
				foreach(AnimationProperties tempAnim in tempImage.AnimationOnImage)
				{
					if(tempAnim.IsVisible)
						placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
					else
						placeOnStageTemp.Append("alpha=\"" + 0 + "\" >");
					break;
				}

			placeOnStageTemp.Append(tempObjMML.createImageMML(tempImage,0,0,imageQty,extraTags));
			placeOnStageTemp.Append("</MovieClip>");
			if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
				this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
			slideMML.Append(placeOnStageTemp.ToString());
			placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
			if(tempImage.AnimationOnImage != null)
			{
				foreach(AnimationProperties tempA in tempImage.AnimationOnImage)
					this.createAnimation(tempA,layerForObject,ref annimationInfo,animationTimings,useRehearseTime,extraTags);
			}
		}
		/// <summary>
		/// this function is called from the presentation with the TableObject info.
		/// </summary>
		/// <param name="tempImage"></param>
		/// <param name="slideMML"></param>
		/// <param name="slideWidth"></param>
		/// <param name="slideHeight"></param>
		internal void createTable(TableObject tempTable,ref System.Text.StringBuilder slideMML,double slideWidth,double slideHeight,ref System.Collections.Hashtable annimationInfo,System.Collections.Hashtable animationTimings,bool useRehearseTime,ExtraTags extraTags)
		{
			// Handles two layouts. With a table image, a single centred clip holds the image plus
			// the text fields of every cell, laid out from the table's left and top. Without one,
			// each cell becomes a rectangle shape with a 2-wide border, plus optional diagonal
			// lines.
			tempTable.CmExcep = cmExcep;
			System.Text.StringBuilder placeOnStageTemp = new System.Text.StringBuilder();
			double left =0.0,top=0.0;
			PositionObjects tempPos = new PositionObjects();
			createObjectsMML tempObjMML = new createObjectsMML();
			tempObjMML.CMExcep = cmExcep;
			if(tempTable.tableImage != null)
			{
				tempPos = tempTable.tablePosition;

				layerForObject = layerForObject + 1;
				placeOnStageTemp.Append("\r\n<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" placepoint=\"center\" pos=\"" + System.Convert.ToString(tempPos.left + tempPos.width/2,extraTags.Provider) + "," + System.Convert.ToString(tempPos.top + tempPos.height/2,extraTags.Provider) + "\" ");
				placeOnStageTemp.Append("depth=\"" + layerForObject  + "\" ");
				if(tempTable.animationsOnTable == null)
					placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
				else
					foreach(AnimationProperties tempAnim in tempTable.AnimationsOnTable)
					{
						if(tempAnim.IsVisible)
							placeOnStageTemp.Append("alpha=\"" + 100 + "\" >");
						else
							placeOnStageTemp.Append("alpha=\"" + 0 + "\" >");
						break;
					}
				placeOnStageTemp.Append(tempObjMML.createTableMML(tempTable,0,0,imageQty,extraTags).ToString());
				left = tempPos.Left;
				top = tempPos.Top;
			}
			
			try
			{
				foreach(TableCellInfo[] rowWiseCells in tempTable.RowInformation)
				{
					foreach(TableCellInfo tableCell in rowWiseCells)
					{
						if(tempTable.tableImage != null)
						{
							if(tableCell.textLine != null)
							{
								foreach(TextBox texInTableCell in tableCell.TextInLine)
									placeOnStageTemp.Append(tempObjMML.createTextField(texInTableCell,tempPos.Width,left,top,imageQty,extraTags));

							}
						}
						else
						{
							PositionObjects tableCellPos = null;
							try
							{
								tableCellPos = tableCell.cellPosition;
								placeOnStageTemp.Append("\r\n<Shape>");
								placeOnStageTemp.Append("\r\n\t<LineStyle color=\"" + tableCell.borderColor  + "\" width=\"" + 2 + "\" />");
								placeOnStageTemp.Append("\r\n\t<FillColor color=\"" + tableCell.fillColorCell + "\" />");
								placeOnStageTemp.Append("\r\n\t<Rect pos=\"" + System.Convert.ToString(tableCellPos.left,extraTags.Provider) + "," + System.Convert.ToString(tableCellPos.top,extraTags.Provider) + "\" size=\""+ System.Convert.ToString(tableCellPos.width,extraTags.Provider) + "," +System.Convert.ToString(tableCellPos.height,extraTags.Provider) + "\" />");
								placeOnStageTemp.Append("\r\n</Shape>");
								// The upward diagonal runs from bottom-left to top-right: a cell
								// at 10,20 with size 100×40 gets the path 10,60;110,20. The
								// downward diagonal runs from top-left to bottom-right.
								if(tableCell.diagonalUP)
								{
									placeOnStageTemp.Append("\r\n<Shape>");
									placeOnStageTemp.Append("\r\n\t<LineStyle color=\"" + tableCell.borderColor  + "\" width=\"" + 2 + "\" />");
									placeOnStageTemp.Append("\r\n\t<Line path=\"" + System.Convert.ToString(tableCellPos.left,extraTags.Provider) + "," + System.Convert.ToString(tableCellPos.top+tableCellPos.height,extraTags.Provider) + ";" + System.Convert.ToString(tableCellPos.left+tableCellPos.width,extraTags.Provider) + "," + System.Convert.ToString(tableCellPos.top,extraTags.Provider) + "\" />");
									placeOnStageTemp.Append("\r\n</Shape>");
								}
								if(tableCell.diagonalDown)
								{
									placeOnStageTemp.Append("\r\n<Shape>");
									placeOnStageTemp.Append("\r\n\t<LineStyle color=\"" + tableCell.borderColor  + "\" width=\"" + 2 + "\" />");
									placeOnStageTemp.Append("\r\n\t<Line path=\"" + System.Convert.ToString(tableCellPos.left,extraTags.Provider) + "," + System.Convert.ToString(tableCellPos.top,extraTags.Provider) + ";" + System.Convert.ToString(tableCellPos.left+tableCellPos.width,extraTags.Provider) + "," + System.Convert.ToString(tableCellPos.top+tableCellPos.height,extraTags.Provider) + "\" />");
									placeOnStageTemp.Append("\r\n</Shape>");
								}
							}
							catch(Exception ex)
							{
								cmExcep.CustomisedMessage=ex.Message;
								cmExcep.Description = ex.ToString() + "\r\n" + (ex.InnerException!=null? ex.InnerException.ToString() :"null");
								cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
								cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_929");
								throw cmExcep;
							}
							finally
							{
								tableCellPos = null;
							}
						}
						
					}
				}
			}
			catch(Exception excTable)
			{
				cmExcep.CustomisedMessage=excTable.Message;
				cmExcep.Description = excTable.ToString() + "\r\n" + (excTable.InnerException!=null? excTable.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_946");
				throw cmExcep;
			}
			if(tempTable.tableImage != null)
				placeOnStageTemp.Append("</MovieClip>");
			if(this.clipMML[clipName + "Clip_" + layerForObject ] == null)
				this.clipMML.Add(clipName + "Clip_" + layerForObject ,placeOnStageTemp.ToString());
			slideMML.Append(placeOnStageTemp.ToString());
			placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
			// Animations are scheduled on the current depth only after the table clip has been
			// added to clipMML. A table without an image has no clip of its own to animate.
			if(tempTable.tableImage != null && tempTable.AnimationsOnTable != null)
			{
				foreach(AnimationProperties tempA in tempTable.AnimationsOnTable)
					this.createAnimation(tempA,layerForObject,ref annimationInfo,animationTimings,useRehearseTime,extraTags);
			}
		}
		/// <summary>
		/// this function is called from the presentation with the Pointer info.. 
		/// makes a pointer clip as well as place the pointer at proper position.
		/// </summary>
		/// <param name="tempPointer"></param>
		/// <param name="slideMML"></param>
		/// <param name="pointerInfo"></param>
		internal void createPointer(Pointer tempPointer,ref System.Text.StringBuilder slideMML,ref System.Collections.Hashtable pointerInfo,ExtraTags extraTags)
		{
			// The first pointer on the instance builds a hidden "Pointer" clip at a new depth,
			// with the image path prefixed by "../../". Every pointer, first or not, then
			// re-places that clip at PointerX,PointerY in each frame from PointerStart to
			// PointerEnd inclusive.
			System.Text.StringBuilder placeOnStageTemp = new System.Text.StringBuilder();
			int j=0;int stopClick=0;
			try
			{	
				if(createPointerMC)
				{
					this.layerForObject = this.layerForObject + 1;
					this.pointerLayer = layerForObject;
					slideMML.Append("<MovieClip id=\"Pointer\" pos=\"0,0\" depth=\"" + pointerLayer + "\" alpha=\"0\" >\r\n");

					slideMML.Append("<Image encodingQuality=\""+ imageQty +"\" src=\"../../" + tempPointer.PointerPath + "\" pos=\"0,0\"/>\r\n" );
					slideMML.Append("</MovieClip>\r\n");
					createPointerMC = false;
					j = System.Convert.ToInt32(tempPointer.PointerStart) ;
					stopClick = System.Convert.ToInt32(tempPointer.PointerEnd);
					// Every frame but the last shows the pointer at alpha 100, and the last hides
					// it: start 10 and end 12 give visible frames 10 and 11 and a hidden frame 12.
					// Each frame's entry is added after any markup already filed there.
					for(int i=j;i<=stopClick;i++)
					{
						if(i==stopClick)
						{
							placeOnStageTemp.Append("<Remove depth=\"" + pointerLayer + "\"/><Place id=\"Pointer\" pos=\"" + System.Convert.ToString(tempPointer.PointerX,extraTags.Provider) + "," + System.Convert.ToString(tempPointer.PointerY,extraTags.Provider) + "\" alpha=\"0\" depth=\"" + pointerLayer + "\" />" );
						}
						else
							placeOnStageTemp.Append("<Remove depth=\"" + pointerLayer + "\"/><Place id=\"Pointer\" pos=\"" + System.Convert.ToString(tempPointer.PointerX,extraTags.Provider) + "," + System.Convert.ToString(tempPointer.PointerY,extraTags.Provider) + "\" alpha=\"100\" depth=\"" + pointerLayer + "\" />" );

						if(pointerInfo[i] != null)
							pointerInfo[i] = pointerInfo[i].ToString() + "\r\n" + placeOnStageTemp.ToString();
						else
							pointerInfo.Add(i,placeOnStageTemp.ToString());
						placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
					}
				}
				else
				{
					j = System.Convert.ToInt32(tempPointer.PointerStart) ;
					stopClick = System.Convert.ToInt32(tempPointer.PointerEnd);
					for(int i=j;i<=stopClick;i++)
					{
						if(i==stopClick)
						{
							placeOnStageTemp.Append("<Remove depth=\"" + pointerLayer + "\"/><Place id=\"Pointer\" pos=\"" + System.Convert.ToString(tempPointer.PointerX,extraTags.Provider) + "," + System.Convert.ToString(tempPointer.PointerY,extraTags.Provider) + "\" alpha=\"0\" depth=\"" + pointerLayer + "\" />" );
						}
						else
							placeOnStageTemp.Append("<Remove depth=\"" + pointerLayer + "\" /><Place id=\"Pointer\" pos=\"" + System.Convert.ToString(tempPointer.PointerX,extraTags.Provider) + "," + System.Convert.ToString(tempPointer.PointerY,extraTags.Provider) + "\" alpha=\"100\" depth=\"" + pointerLayer + "\" />" );

						if(pointerInfo[i] != null)
							pointerInfo[i] = pointerInfo[i].ToString() + "\r\n" + placeOnStageTemp.ToString();
						else
							pointerInfo.Add(i,placeOnStageTemp.ToString());
						placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
					}
				}
			}
			catch(Exception excPointer)
			{
				cmExcep.CustomisedMessage=excPointer.Message;
				cmExcep.Description = excPointer.ToString() + "\r\n" + (excPointer.InnerException!=null? excPointer.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_1048");
				throw cmExcep;
			}
			finally
			{
				placeOnStageTemp = null;
			}
		}
		/// <summary>
		/// this function is called from the presentation with the Annotation info.
		/// </summary>
		/// <param name="tempAnnotation"></param>
		/// <param name="annotationInfo"></param>
		internal void createAnnotation(Annotation tempAnnotation,ref System.Collections.Hashtable annotationInfo,ExtraTags extraTags)
		{
			// The annotation is a single line shape, filed under its Frame number (despite the
			// local's name) and added after that frame's existing markup. Its depth attribute is
			// the text "depth_<Layer>", not a number, and it is not added to clipMML.
			System.Text.StringBuilder placeOnStageTemp = new System.Text.StringBuilder();
			try
			{
				int layerForAnnot = tempAnnotation.Frame;
				placeOnStageTemp.Append("\r\n<Shape" + " id=\"" + "Anot_" + tempAnnotation.Layer   + "\" depth=\"depth_" + tempAnnotation.Layer + "\" alpha=\"100\" >");
				Line tempLine = tempAnnotation.AnnotationPoint;
				placeOnStageTemp.Append("<LineStyle width=\""+ System.Convert.ToString(tempLine.AnnotationPenWidth,extraTags.Provider) +"\" color=\"" + tempLine.AnnotationPenColor + "\" />");
				placeOnStageTemp.Append("<MoveTo pos=\"" + System.Convert.ToString(tempLine.StartXForLine,extraTags.Provider) + ", "+ System.Convert.ToString(tempLine.StartYForLine,extraTags.Provider) + "\"/>");
				placeOnStageTemp.Append("<LineTo pos=\"" + System.Convert.ToString(tempLine.EndXForLine,extraTags.Provider) + ", " + System.Convert.ToString(tempLine.EndYForLine,extraTags.Provider) + "\"/>");
				placeOnStageTemp.Append("</Shape>");
				if(annotationInfo[layerForAnnot] != null)
					annotationInfo[layerForAnnot] = annotationInfo[layerForAnnot].ToString() + "\r\n" + placeOnStageTemp.ToString();
				else
					annotationInfo.Add(layerForAnnot,placeOnStageTemp.ToString());
				placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
				
			}
			catch(Exception excAnnot)
			{
				cmExcep.CustomisedMessage=excAnnot.Message;
				cmExcep.Description = excAnnot.ToString() + "\r\n" + (excAnnot.InnerException!=null? excAnnot.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_1089");
				throw cmExcep;
			}
			finally
			{
				placeOnStageTemp = null;
			}
		}
		/// <summary>
		/// this function is called from the presentation with the AudioObject info.
		/// </summary>
		/// <param name="tempAudio"></param>
		/// <param name="audioInfo"></param>
		internal void createAudio(AudioObject tempAudio,ref System.Collections.Hashtable audioInfo,ExtraTags extraTags)
		{
			// An audio object adds its icon image and a streamed Audio tag at the frame given by
			// AudioFrames. The encoding comes from AudioQty, and no clip or depth is used.
			tempAudio.CmExcep = cmExcep;
			System.Text.StringBuilder placeOnStageTemp = null;
			try
			{
			
				placeOnStageTemp = new System.Text.StringBuilder();
				PositionObjects tempAudioPos = tempAudio.audioObjPosition;
				int startTime = tempAudio.AudioFrames;
				placeOnStageTemp.Append("<Image src=\"" + tempAudio.AudioImageFilePath + "\"");
				placeOnStageTemp.Append(" pos=\"" + System.Convert.ToString(tempAudioPos.Left,extraTags.Provider) + ", " + System.Convert.ToString(tempAudioPos.Top,extraTags.Provider) + "\"");
				placeOnStageTemp.Append(" encodingQuality=\"" + imageQty + "\" />");
				placeOnStageTemp.Append("<Audio  src=\"" + tempAudio.AudioFilePath + "\" type=\"stream\" encoding=\"" + tempAudio.AudioQty + "\" />");
				if(audioInfo[startTime] != null)
					audioInfo[startTime] = audioInfo[startTime].ToString() + "\r\n" +placeOnStageTemp.ToString();
				else
					
					audioInfo.Add(startTime,placeOnStageTemp.ToString());
				placeOnStageTemp.Remove(0,placeOnStageTemp.Length);
				
			}
			catch(Exception excAudio)
			{
				cmExcep.CustomisedMessage=excAudio.Message;
				cmExcep.Description = excAudio.ToString() + "\r\n" + (excAudio.InnerException!=null? excAudio.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_1133");
				throw cmExcep;
			}
			finally
			{
				placeOnStageTemp = null;
			}
		}

		/// <summary>
		/// this function is called from the presentation with the MovieObject info.
		/// </summary>
		/// <param name="myMovie"></param>
		/// <param name="slideMML"></param>
		internal void createMovie(MovieObject tempMovie,ref System.Text.StringBuilder slideMML,ExtraTags extraTags)
		{
			// A movie object becomes a plain clip holding its poster image at the control's
			// top-left. It goes straight into slideMML, which means the first frame, and no
			// animation is scheduled for it.
			tempMovie.CmExcep = cmExcep;
			try
			{
				layerForObject = layerForObject + 1;
				PositionObjects posMovie = tempMovie.movieCtrPosition;
				slideMML.Append("<MovieClip id=\"" + clipName + "Clip_" + layerForObject + "\" pos=\"" + System.Convert.ToString(posMovie.left,extraTags.Provider) + ", " + System.Convert.ToString(posMovie.top,extraTags.Provider) + "\" depth=\"" + layerForObject + "\" alpha=\"100\" >\r\n");

				slideMML.Append("<Image src=\"" + tempMovie.movieImagePath + "\"");
				slideMML.Append(" pos=\"" + 0 + "," + 0 + "\"");
				slideMML.Append(" encodingQuality=\"" + imageQty + "\" />");
				slideMML.Append("</MovieClip>\r\n");
			}
			catch(Exception exMovie)
			{
				cmExcep.CustomisedMessage=exMovie.Message;
				cmExcep.Description = exMovie.ToString() + "\r\n" + (exMovie.InnerException!=null? exMovie.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_1133");
				throw cmExcep;
			}
		}

		/// <summary>
		/// this function is called from the createTextBox,createAudio,createImage,createTable with the AnimationProperties for adding the relevant animation info to the slide.
		/// </summary>
		/// <param name="tempAnimInfo"></param>
		/// <param name="layer"></param>
		/// <param name="animatedFrames"></param>
		/// <param name="animationTiming"></param>
		internal void createAnimation(AnimationProperties tempAnimInfo,int layer,ref System.Collections.Hashtable animatedFrames,System.Collections.Hashtable animationTiming,bool useRehearseTimings,ExtraTags extraTags)
		{

			// Works out the animation's start and stop frames from animationTiming, adds the stop
			// and after-effect markup for its effect, and finally hands the frames to
			// animationsMML.InsertObjectMMLs. The timing entries are strings of the form
			// "<trigger>,<start>,<stop>". When the decimal separator contains a comma, '&' is used
			// to split the fields instead.
			animationsMML.CmExcep = cmExcep;
			char decimalSep;
			if(extraTags.SetDecimalSep.IndexOf(",") >= 0)
				decimalSep = '&';
			else
				decimalSep = ',';
			int startTime = 0;
			int stopClick = 0;
			AfterEffect tempAfterEffect = tempAnimInfo.SetAfterEffectObject;
			try
			{
				// When the animation has no timing entry, startTime and stopClick stay 0.
				if(animationTiming[tempAnimInfo.IndexForAnimation] != null)
				{
					System.Collections.ArrayList tempAniTimeAL = (System.Collections.ArrayList)animationTiming[tempAnimInfo.IndexForAnimation];
					// Click-started and with-previous animations take their first timing entry;
					// every other trigger takes the last entry. For example, "pageclick,40,60"
					// gives start 40 and stop 60.
					if((tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("pageclick")) | (tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("withprevious")) )
					{
						string[] actualTime = tempAniTimeAL[0].ToString().Split(decimalSep);
						startTime = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[1]));
						stopClick = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[2]));
						// A click-started animation makes the movie wait on the frame before it
						// begins: start 40 adds a stop at frame 39. The first stop filed for a
						// frame is kept.
						if((tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("pageclick")))
							if(stopScript[startTime-1] == null)
								stopScript.Add(startTime-1,"\r\n<script>this.stop();</script>");
					}
					else
					{
						string[] actualTime = tempAniTimeAL[tempAniTimeAL.Count - 1].ToString().Split(decimalSep);
						startTime = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[1]));
						stopClick = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[2]));

					}
					// An end time that falls inside the span shortens it: 3000 ms is frame 60, so
					// a 40–80 span becomes 40–60.
					double currTime = System.Convert.ToDouble(tempAnimInfo.endTime/1000)*frameRate;
					if(currTime > startTime && currTime < stopClick)
						stopClick = System.Convert.ToInt32(currTime);
				}
			}
			catch(Exception excAnimTiming)
			{
				cmExcep.CustomisedMessage=excAnimTiming.Message;
				cmExcep.Description = excAnimTiming.ToString() + "\r\n" + (excAnimTiming.InnerException!=null? excAnimTiming.InnerException.ToString():"InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"FillFrameInfo_1192");
				throw cmExcep;
			}
			System.Text.StringBuilder annimationMML = new System.Text.StringBuilder();
			System.Collections.SortedList tempStopScript = new System.Collections.SortedList();
			int clickNext = 0;
			switch(tempAfterEffect.AfterEffectInfo)
			{
				// The hide markup goes at the start frame of the next click-started animation,
				// searching forward through consecutive indexes. If there is no next index, or the
				// search hits a gap, it falls back to an extra frame after the slide's last frame.
				case "msoAnimAfterEffectHideOnNextClick":
					bool animationFound = false;
					annimationMML = animationsMML.afterEffectMML(tempAnimInfo,clipMML,layer,false,true);
					//adding it at the next PageClick
					try
					{
						if(animationTiming.ContainsKey(tempAnimInfo.IndexForAnimation + 1))
						{
							animationFound = false;
							int i = tempAnimInfo.IndexForAnimation + 1;
							for(int j=0;j<animationTiming.Count;j++)
							{
								if(animationTiming.Contains(i))
								{
									System.Collections.ArrayList tempAniTimeAL = (System.Collections.ArrayList)animationTiming[i];
									string[] actualTime = tempAniTimeAL[0].ToString().Split(decimalSep);
									if(actualTime[0].ToLower().Trim().Equals("pageclick"))
									{
										clickNext = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[1]));
										if(animatedFrames[clickNext] != null)
											animatedFrames[clickNext] = animatedFrames[clickNext].ToString() + "\r\n" + annimationMML.ToString();
										else
											animatedFrames.Add(clickNext,annimationMML);
										break;
									}
									i = i + 1;
								}
								else
								{
									animationFound = true;
									break;
								}
							}
						}
						else
							animationFound = true;
					}
					catch(Exception exhide)
					{
						cmExcep = new AuthorPointException();
						cmExcep.CustomisedMessage = exhide.Message;
						cmExcep.Description = exhide.ToString();
						cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
						throw cmExcep;
					}
					if(animationFound == true)
					{
						try
						{
							if(animationTiming[tempAnimInfo.IndexForAnimation] != null)
							{
									if(tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("pageclick"))
									{
										System.Collections.ArrayList tempAniTimeAL = (System.Collections.ArrayList)animationTiming[tempAnimInfo.IndexForAnimation];
										string[] actualTime = tempAniTimeAL[0].ToString().Split(decimalSep);
										clickNext = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[2]));
										// The fallback targets frame totalFramesIn-1, so 100
										// frames give 99. With stops on, a stop plus an extra
										// frame holding the hide goes into stopScript. Otherwise
										// the current frame is closed in annimatedFrames and the
										// extra frame is added there.
										if(stopScript[totalFramesIn-1] == null)
										{
											if(putStopAfterAnimation)
												stopScript.Add(totalFramesIn-1,"\r\n<script>this.stop();</script>\r\n</frame><frame>" + annimationMML);
											else
											{
												if(animatedFrames[totalFramesIn-1] == null)
													animatedFrames.Add(totalFramesIn-1,"\r\n</frame><frame>" + annimationMML);
												else
													animatedFrames[totalFramesIn-1] = animatedFrames[totalFramesIn-1] + "\r\n</frame><frame>" + annimationMML;
											}

										}
										else
										{
											if(putStopAfterAnimation)
											{
												stopScript[totalFramesIn-1] = stopScript[totalFramesIn-1] + "\r\n<frame>" + annimationMML + "</frame>";
											}
											else
											{

												if(animatedFrames[totalFramesIn-1] == null)
													animatedFrames.Add(totalFramesIn-1,"\r\n</frame><frame>" + annimationMML);
												else
													animatedFrames[totalFramesIn-1] = animatedFrames[totalFramesIn-1] + "\r\n</frame><frame>" + annimationMML;
											}

										}
									}
							}
						}
						catch(Exception exhide2)
						{
							cmExcep = new AuthorPointException();
							cmExcep.CustomisedMessage = exhide2.Message;
							cmExcep.Description = exhide2.ToString();
							cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
							throw cmExcep;
						}
					}
						
					
					break;
				case "msoAnimAfterEffectDim":
					// The timing keys are copied into a SortedList so they can be visited in
					// ascending order. The dim markup is added at the start frame of the next
					// animation when the current one is click-started or with-previous.
					annimationMML = animationsMML.afterEffectMML(tempAnimInfo,clipMML,layer,true,false);
					foreach(System.Collections.DictionaryEntry tempDE in animationTiming)
						tempStopScript.Add(tempDE.Key,tempDE.Value);
					try
					{
						foreach(System.Collections.DictionaryEntry getIndex in tempStopScript)
						{
							if(System.Convert.ToInt32(getIndex.Key) >= tempAnimInfo.IndexForAnimation)
							{
								if(animationTiming[tempAnimInfo.IndexForAnimation + 1] != null)
								{
									//addeda check with AdvanceOnClickName because animations with overlapping start-time doesn't work properly
									System.Collections.ArrayList tempAniTimeAL = (System.Collections.ArrayList)animationTiming[tempAnimInfo.IndexForAnimation + 1];
									if((tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("pageclick")) | (tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("withprevious")))
									{
										string[] actualTime = tempAniTimeAL[0].ToString().Split(decimalSep);
										clickNext = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[1]));
										if(animatedFrames[clickNext] != null)
											animatedFrames[clickNext] = animatedFrames[clickNext].ToString() + "\r\n" + annimationMML;
										else
											animatedFrames.Add(clickNext,annimationMML);
										break;
									}
								}
								else if(animationTiming[tempAnimInfo.IndexForAnimation] != null)
								{
									System.Collections.ArrayList tempAniTimeAL = (System.Collections.ArrayList)animationTiming[tempAnimInfo.IndexForAnimation];
									if((tempAnimInfo.AdvanceOnClickName.ToLower().Trim().Equals("pageclick")))
									{
										string[] actualTime = tempAniTimeAL[0].ToString().Split(decimalSep);
										clickNext = System.Convert.ToInt32(System.Convert.ToDouble(actualTime[2]));
										// With no next animation, a click-started dim pauses at
										// the animation's end frame and dims in the frame after
										// it: end 60 on a 100-frame slide gives a stop at 60 and
										// the dim at 61. When the end equals the frame count, the
										// stop moves back one frame and the dim goes into an extra
										// frame.
										if(totalFramesIn == clickNext)
										{
											if(stopScript[clickNext -1] == null)
												if(putStopAfterAnimation)
													stopScript.Add(clickNext -1,"\r\n<script>this.stop();</script>");
										}
										else
										{
											if(stopScript[clickNext] == null)
												if(putStopAfterAnimation)
													stopScript.Add(clickNext,"\r\n<script>this.stop();</script>");
										}
										if(totalFramesIn == clickNext)
										{
											if(animatedFrames[clickNext] != null)
												animatedFrames[clickNext] = animatedFrames[clickNext].ToString() + "\r\n</frame><frame>" + annimationMML;
											else
												animatedFrames.Add(clickNext,"\r\n</frame><frame>" + annimationMML);
											stopClick = stopClick - 1;
										}
										else
										{
											if(animatedFrames[clickNext + 1] != null)
												animatedFrames[clickNext + 1] = animatedFrames[clickNext + 1].ToString() + "\r\n"+ annimationMML;
											else
												animatedFrames.Add(clickNext + 1,annimationMML);
										}

										break;
									}
								}
							}
						}
					}
					catch(Exception exdim)
					{
						cmExcep = new AuthorPointException();
						cmExcep.CustomisedMessage = exdim.Message;
						cmExcep.Description = exdim.ToString();
						cmExcep.SetExceptionType = AuthorPointException.ExceptionType.NonFatal;
						throw cmExcep;
					}

					break;
				case "msoAnimAfterEffectNone":
					break;
				case "msoAnimAfterEffectHide":
					// A zero-length animation puts the hide into stopScript as its own frame,
					// together with a stop. Otherwise the hide goes at stopClick, and stopClick
					// drops by one so the animation's own frames end just before it: a 40–60 span
					// hides at 60 and plays through 59.
					annimationMML = animationsMML.afterEffectMML(tempAnimInfo,clipMML,layer,false,true);
					if(startTime == stopClick)
						if(stopScript[stopClick] != null)
							stopScript[stopClick] = "\r\n<frame>" + annimationMML + "</frame>\r\n" + stopScript[stopClick];
						else
							stopScript.Add(stopClick,"<frame>" + annimationMML  + "\r\n<script>this.stop();</script></frame>");
					else
					{
						if(animatedFrames[stopClick] != null)
							animatedFrames[stopClick] = animatedFrames[stopClick].ToString() + "\r\n" + annimationMML;
						else
							animatedFrames.Add(stopClick,annimationMML);
						stopClick = stopClick - 1;
					}

					break;
				default :
					break;
			}		
			
			tempStopScript = null;
			annimationMML = null;
			// The earliest start frame among animations with a sound effect is tracked. The
			// looping transition sound is unloaded at that frame.
			AfterEffect temp = tempAnimInfo.afterEffectObject;
			if(temp.soundEffectName.Length > 0)
			{
				if(transitionSoundStopAt == 0)
				{
					transitionSoundStopAt = startTime;
					isSoundInAnimations = true;
				}
				if(transitionSoundStopAt > startTime)
					transitionSoundStopAt = startTime;
			}

			// Receives the final start and stop frames, which may have been shortened above,
			// together with clipMML so the animation can reuse the clip's markup.
			animationsMML.InsertObjectMMLs(tempAnimInfo,layer,startTime,stopClick,ref animatedFrames,clipMML,extraTags);
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion
	}

}
