/*
 * Stand-in for Turbine7, the commercial MML-to-SWF engine the slide writer calls
 * (ExtraFunctions.CreateSlideFlash). It reads the slide's MML (UTF-16 XML:
 * <Media size="W,H" frameRate="N"> holding <frame> elements) and writes a small valid,
 * uncompressed SWF with that stage size, frame rate and one empty frame per <frame> child of
 * Media (the main timeline; frames inside a MovieClip are the clip's own). It draws
 * nothing: the tags inside the frames are not rendered. Key is stored and not checked.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Turbine
{
	public class Turbine7 : IDisposable
	{
		public string Key = "";
		public int FrameRate = 12;
		public int Compress = 0;
		public bool Debug = false;
		public string Log = "";

		private double width = 550, height = 400;
		private int frames = 0;

		/// <summary>
		/// Reads the Media element's size and frame rate and counts its frames.
		/// </summary>
		public void Load(string mmlPath)
		{
			frames = 0;
			// The markup's text may hold the HTML entity &nbsp;, which plain XML does not declare.
			using (StreamReader file = new StreamReader(mmlPath, true))
			using (XmlReader reader = XmlReader.Create(new StringReader(file.ReadToEnd().Replace("&nbsp;", "&#160;"))))
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element)
						continue;
					if (reader.Name == "Media")
					{
						string size = reader.GetAttribute("size");
						if (size != null)
						{
							string[] parts = size.Split(',');
							width = double.Parse(parts[0], CultureInfo.InvariantCulture);
							height = double.Parse(parts[1], CultureInfo.InvariantCulture);
						}
						string rate = reader.GetAttribute("frameRate");
						if (rate != null)
							FrameRate = int.Parse(rate, CultureInfo.InvariantCulture);
					}
					else if (reader.Name == "frame" && reader.Depth == 1)
						frames++;
				}
			}
		}

		/// <summary>
		/// Writes the SWF: header, a ShowFrame tag per frame, End tag.
		/// </summary>
		public void GenerateToFile(string swfPath)
		{
			int frameCount = Math.Max(frames, 1);
			MemoryStream body = new MemoryStream();
			WriteRect(body, (int)Math.Round(width * 20), (int)Math.Round(height * 20));
			body.WriteByte(0);
			body.WriteByte((byte)Math.Min(Math.Max(FrameRate, 1), 255));
			body.WriteByte((byte)(frameCount & 0xFF));
			body.WriteByte((byte)(frameCount >> 8));
			for (int i = 0; i < frameCount; i++)
			{
				body.WriteByte(0x40);
				body.WriteByte(0x00);
			}
			body.WriteByte(0);
			body.WriteByte(0);

			using (BinaryWriter swf = new BinaryWriter(File.Create(swfPath)))
			{
				swf.Write(new byte[] { (byte)'F', (byte)'W', (byte)'S', 6 });
				swf.Write((uint)(8 + body.Length));
				swf.Write(body.ToArray());
			}
		}

		/// <summary>
		/// The stage RECT in twips: 5 bits of field size, then xmin, xmax, ymin, ymax.
		/// </summary>
		private static void WriteRect(Stream stream, int twipsWidth, int twipsHeight)
		{
			int bits = 1;
			while ((1 << (bits - 1)) <= Math.Max(twipsWidth, twipsHeight))
				bits++;
			ulong value = 0;
			int count = 0;
			Action<int, int> put = delegate(int field, int size)
			{
				for (int i = size - 1; i >= 0; i--, count++)
					value = (value << 1) | (uint)((field >> i) & 1);
			};
			byte[] buffer = new byte[(5 + 4 * bits + 7) / 8];
			int written = 0;
			// Fields are packed most significant bit first and flushed byte by byte.
			foreach (int[] field in new int[][] { new int[] { bits, 5 }, new int[] { 0, bits }, new int[] { twipsWidth, bits }, new int[] { 0, bits }, new int[] { twipsHeight, bits } })
			{
				put(field[0], field[1]);
				while (count >= 8)
				{
					buffer[written++] = (byte)(value >> (count - 8));
					count -= 8;
				}
			}
			if (count > 0)
				buffer[written] = (byte)(value << (8 - count));
			stream.Write(buffer, 0, buffer.Length);
		}

		public void Dispose()
		{
		}
	}
}
