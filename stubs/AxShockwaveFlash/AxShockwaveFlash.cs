/*
 * Stand-in for AxShockwaveFlashObjects.AxShockwaveFlash, the Flash player ActiveX control, which
 * cannot run here. It plays nothing: it shows which slide it was told to load, the slide's image
 * from the project's Images folder beside the Slides folder (e.g. Slides\slide3.swf ->
 * Images\slide3.jpg) when there is one, else the movie's file name. A slide is named either
 * directly through Movie, or, with the player movie loaded, by SetVariable("slidePath", folder)
 * and SetVariable("slideString", "slide3.swf, frame, ...") followed by TGotoLabel(target,
 * "loadSlide"); "clearPlayer" clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private string movie = "";
        private string slidePath = "";
        private string slideName = "";
        private string shownFile = "";
        private Image slideImage = null;

        public AxShockwaveFlash()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
        }

        public AxHost.State OcxState { get; set; }

        /// <summary>Path of the movie; a slide movie is shown at once.</summary>
        public string Movie
        {
            get { return movie; }
            set
            {
                movie = value ?? "";
                ShowSlide(movie);
            }
        }

        /// <summary>The stand-in has no timeline: a slide is always shown whole.</summary>
        public void GotoFrame(int frameNumber)
        {
        }

        public void SetVariable(string name, string value)
        {
            if (name == "slidePath")
                slidePath = value ?? "";
            else if (name == "slideString" && value != null)
            {
                // The first field is the slide movie's name; "0" continues the slide already shown.
                string first = value.Split(',')[0].Trim();
                if (first != "0")
                    slideName = first;
            }
        }

        public void TGotoLabel(string target, string label)
        {
            if (label == "loadSlide")
                ShowSlide(slidePath + slideName);
            else if (label == "clearPlayer")
                ShowSlide("");
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Finds the image beside the slide movie (any extension, any case) and repaints.</summary>
        private void ShowSlide(string moviePath)
        {
            if (slideImage != null)
            {
                slideImage.Dispose();
                slideImage = null;
            }
            shownFile = Path.GetFileName(UnixPath(moviePath));
            try
            {
                string slidesFolder = Path.GetDirectoryName(UnixPath(moviePath));
                string imagesFolder = string.IsNullOrEmpty(slidesFolder) ? null : Path.Combine(Path.GetDirectoryName(slidesFolder) ?? "", "Images");
                if (imagesFolder != null && Directory.Exists(imagesFolder))
                {
                    string name = Path.GetFileNameWithoutExtension(shownFile);
                    foreach (string file in Directory.GetFiles(imagesFolder))
                    {
                        string extension = Path.GetExtension(file).ToLower();
                        if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase)
                            && (extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".gif" || extension == ".bmp"))
                        {
                            // A copy, so the file is not held open.
                            using (Image fileImage = Image.FromFile(file))
                                slideImage = new Bitmap(fileImage);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                slideImage = null;
            }
            Invalidate();
        }

        private static string UnixPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (slideImage != null)
            {
                // Fitted to the control, keeping the slide's proportions.
                float scale = Math.Min((float)Width / slideImage.Width, (float)Height / slideImage.Height);
                int w = (int)(slideImage.Width * scale), h = (int)(slideImage.Height * scale);
                e.Graphics.DrawImage(slideImage, (Width - w) / 2, (Height - h) / 2, w, h);
            }
            else if (shownFile.Length > 0)
            {
                TextRenderer.DrawText(e.Graphics, shownFile, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && slideImage != null)
            {
                slideImage.Dispose();
                slideImage = null;
            }
            base.Dispose(disposing);
        }
    }
}
