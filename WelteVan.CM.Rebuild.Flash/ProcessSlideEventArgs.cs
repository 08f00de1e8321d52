/*
 * Carries per-slide progress data for event handlers in public fields: slide index and total,
 * frame count, name, image, size and transition settings.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Windows.Forms;
	using WelteVan.CM;

	/// <summary>
	/// This class is used to raise events when in slide has some content .
	/// </summary>
	
	public class ProcessSlideEventArgs:EventArgs 
	{
		public int  presentSlide;
		public int  totalSlides;
		public int  framesInCurrentSlide;
		public string slideName;
		public string slideImage;
		public double slideHeight;
		public double slideWidth;
		public string transitionSettings="";
		/// <summary>
		/// Sets only presentSlide; the other fields keep whatever the raiser assigned.
		/// </summary>
		public void ProcessSlideFireEventArgs (int slideCount)
		{
			presentSlide = slideCount;		
		}
	}
}
