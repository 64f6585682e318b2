using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EEG
{
    /// <summary>
    /// Holds one feedback image and produces faded copies and resized copies of it; it never
    /// changes the stored image itself.
    /// </summary>
    public class BlendImg
    {

        /// <summary>
        /// Must be set, through the constructor or directly, before matrixBlend is called, since
        /// its size and pixels are read there.
        /// </summary>
        public Bitmap target;   // existing screen image to get resized and blended into
        public Bitmap blendedImg;   // final screen to center on

        /// <summary>
        /// sets a default target under image
        /// </summary>
        /// <param name="overImg">image overlaid onto this one</param>
        public BlendImg(Bitmap overImg)
        {
            target = overImg;
        }

        public BlendImg() { }

        /// <summary>
        /// Turns image into a color blend of original and target images
        /// using image Matrix manipulation
        /// </summary>
        /// <param name="percent"> how much of target and orig for blending </param>
        /// <returns></returns>
        public Bitmap matrixBlend(
            double percent) 
        {
            ColorMatrix cm = new ColorMatrix(
                new float[][] 
                { 
                    new float[]{1, 0, 0, 0, 0},
                    new float[]{0, 1, 0, 0, 0}, 
                    new float[]{0, 0, 1, 0, 0}, 
                    new float[]{0, 0, 0, 1, 0}, 
                    new float[]{0, 0, 0, 0, 1} 
                });
            cm.Matrix33 = (float)(1 - percent);     // alpha value of 1-percent blending original image
            ImageAttributes ai = new ImageAttributes();     
            ai.SetColorMatrix(cm);      // sets transparency
            Bitmap blended = new Bitmap(target.Width, target.Height);
            using (Graphics g = Graphics.FromImage(blended))     // creating graphics for resize
            {
                g.CompositingMode = CompositingMode.SourceOver;
                g.CompositingQuality = CompositingQuality.HighQuality;
                // Only this alpha value reaches DrawImage, because the attributes are applied at
                // draw time; the value set before this point is replaced here.
                cm.Matrix33 = (float)percent;   // alpha value of percent blending target image
                ai.SetColorMatrix(cm);
                g.DrawImage(target, new Rectangle(0, 0, target.Width, target.Height),
                            0, 0, target.Width, target.Height, GraphicsUnit.Pixel,ai);
                
            }
            ai.Dispose();
            return blended;
        }

        /// <summary>
        /// resize image to specified height and width
        /// </summary>
        /// <param name="image"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public Bitmap resize(Bitmap image, int width, int height)
        {
            Bitmap resizedImage = new Bitmap(width, height);
            // Carries the source DPI over to the new bitmap so its resolution metadata matches the
            // original.
            resizedImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics g = Graphics.FromImage(resizedImage))
            {
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(image, 0, 0, resizedImage.Width, resizedImage.Height);
            }
            return resizedImage;
        }
    }
}
