/*
 * Parses a movie element of the intermediate XML into a new MovieObject: the control's box and
 * the poster image shown in its place. parseMovieXml is called on an instance whose cmExcep was
 * set through CmExcep; every failure is logged and rethrown as that exception.
 */
using WelteVan.APException;
using System;
using System.Xml;

namespace WelteVan.CM.Rebuild.Flash
{
	class MovieObject
	{
		internal AuthorPointException cmExcep;
		internal PositionObjects movieCtrPosition = null;
		internal string movieImagePath = "";

		internal AuthorPointException CmExcep { set { cmExcep = value; } }

		/// <summary>
		/// Reads &lt;type name="movie" left top width height&gt;&lt;imgpath&gt;poster&lt;/imgpath&gt;.
		/// </summary>
		internal MovieObject parseMovieXml(string movieXml)
		{
			MovieObject movie = new MovieObject();
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(movieXml);
				XmlElement node = doc.DocumentElement;
				PositionObjects pos = new PositionObjects();
				pos.Left = Convert.ToDouble(node.GetAttribute("left"));
				pos.Top = Convert.ToDouble(node.GetAttribute("top"));
				pos.Width = Convert.ToDouble(node.GetAttribute("width"));
				pos.Height = Convert.ToDouble(node.GetAttribute("height"));
				movie.movieCtrPosition = pos;
				if (node.SelectSingleNode("imgpath") != null)
					movie.movieImagePath = node.SelectSingleNode("imgpath").InnerText;
			}
			catch (Exception excep)
			{
				cmExcep.CustomisedMessage = excep.Message;
				cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
				cmExcep.SetExceptionType = AuthorPointException.ExceptionType.InterFrame;
				cmExcep.WriteLog(cmExcep.SetLogFilePath, "MovieObject_parseMovieXml");
				throw cmExcep;
			}
			return movie;
		}
	}
}
