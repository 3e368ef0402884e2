using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarlaRix
{
  /// <summary>
  /// Resizes and crops pictures for the catalogue
  /// </summary>
  public static class SiteImage
  {
    /// <summary>
    /// The side of a picture that a new size is given for
    /// </summary>
    public enum Dimensions
    {
      Width,
      Height
    }

    /// <summary>
    /// Which part of a picture a crop keeps
    /// </summary>
    public enum AnchorPosition
    {
      Top,
      Center,
      Bottom,
      Left,
      Right
    }

    /// <summary>
    /// A copy of the picture scaled to the given width or height, keeping its proportions
    /// </summary>
    public static Image ConstrainProportions(Image image, int size, Dimensions dimension)
    {
      int width, height;
      if (dimension == Dimensions.Width)
      {
        width = size;
        height = Math.Max(1, (int)Math.Round((double)image.Height * size / image.Width));
      }
      else
      {
        height = size;
        width = Math.Max(1, (int)Math.Round((double)image.Width * size / image.Height));
      }
      return Draw(image, width, height, new Rectangle(0, 0, image.Width, image.Height));
    }

    /// <summary>
    /// The part of the picture of the given size, taken at the anchor
    /// </summary>
    public static Image Crop(Image image, int width, int height, AnchorPosition anchor)
    {
      int x = (image.Width - width) / 2;
      int y = (image.Height - height) / 2;
      if (anchor == AnchorPosition.Top) y = 0;
      if (anchor == AnchorPosition.Bottom) y = image.Height - height;
      if (anchor == AnchorPosition.Left) x = 0;
      if (anchor == AnchorPosition.Right) x = image.Width - width;
      return Draw(image, width, height, new Rectangle(x, y, width, height));
    }

    /// <summary>
    /// Draws a part of the picture on a new bitmap of the given size
    /// </summary>
    private static Image Draw(Image image, int width, int height, Rectangle source)
    {
      Bitmap bitmap = new Bitmap(width, height);
      using (Graphics graphics = Graphics.FromImage(bitmap))
      {
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.DrawImage(image, new Rectangle(0, 0, width, height), source, GraphicsUnit.Pixel);
      }
      return bitmap;
    }
  }
}
