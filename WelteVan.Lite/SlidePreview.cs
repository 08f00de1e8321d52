/*
 * The enlarged view of one slide. There is one window at a time: GetSlideViewInstance returns it,
 * or a new one once it has been closed. SetSlide shows the slide's movie in the player control at
 * the slide's own size, with the caption as the window title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelteVan.Lite
{
    public class SlidePreview : Form
    {
        private static SlidePreview slidePreviewInstance = null;
        private AxShockwaveFlashObjects.AxShockwaveFlash previewShockwaveFlash;

        private SlidePreview()
        {
            this.Text = "Slide Preview";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(720, 540);
            previewShockwaveFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(previewShockwaveFlash)).BeginInit();
            previewShockwaveFlash.Dock = DockStyle.Fill;
            this.Controls.Add(previewShockwaveFlash);
            ((System.ComponentModel.ISupportInitialize)(previewShockwaveFlash)).EndInit();
        }

        public static SlidePreview GetSlideViewInstance()
        {
            if (slidePreviewInstance == null || slidePreviewInstance.IsDisposed)
                slidePreviewInstance = new SlidePreview();
            return slidePreviewInstance;
        }

        public void SetSlide(string caption, string slideSWF, int slideWidth, int slideHeight)
        {
            this.Text = caption;
            if (slideWidth > 0 && slideHeight > 0)
                this.ClientSize = new Size(slideWidth, slideHeight);
            previewShockwaveFlash.Movie = slideSWF;
        }
    }
}
