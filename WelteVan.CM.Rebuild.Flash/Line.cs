/*
 * One annotation stroke: pen width and colour (hex "RRGGBB"), its two ends in slide units and the
 * frame it is drawn on. FontText is the font record a text line may carry; nothing fills it yet.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	class Line
	{
		internal int AnnotationPenWidth = 1;
		internal string AnnotationPenColor = "000000";
		internal double StartXForLine = 0;
		internal double StartYForLine = 0;
		internal double EndXForLine = 0;
		internal double EndYForLine = 0;
		internal int FrameNumber = 0;
	}

	class FontText
	{
	}
}
