/*
 * Sharpens a picture by convolving its pixels with one of three fixed kernels and scaling each
 * result by a caller-given strength. Sharpen copies the image into a 32-bit ARGB byte buffer and
 * looks up the kernel and its width. It writes each interior pixel's weighted sum into a second
 * buffer, then copies that buffer into a new bitmap that the caller owns. The caller's image is
 * only read, and the working copy is disposed before returning.
 */
namespace AccountingReportingLib.Kernal.GDI {
  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Runtime.InteropServices; 
    /// <summary>
    /// Methods for sharpening the bitmap/photo.
    /// </summary>
  public class ImageSharper {

    /// <summary>
    /// Possible filter matrices
    /// </summary>
    public enum whichMatrix {
      /// <summary>
      /// 3x3 Gaussian matrix
      /// </summary>
      Gaussian3x3 = 0,
      /// <summary>
      /// 3x3 Mean matrix
      /// </summary>
      Mean3x3 = 1,
      /// <summary>
      /// 5x5 Gaussian type1 matrix
      /// </summary>
      Gaussian5x5Type1 = 2
    }

    /// <summary>
    /// Returns a sharpen image.
    /// </summary>
    /// <param name="image">The image thats to sharpen.</param>
    /// <param name="matrixKind">The kind of matrix.</param>
    /// <param name="strength">The power of sharpen.</param>
    /// <returns>The sharpen image.</returns>
    public static Bitmap Sharpen(Image image, whichMatrix matrixKind, double strength) {
      double[,] matrix = WhichMatrix(matrixKind);

      int matrixSize;

      switch (matrixKind) {
        case whichMatrix.Gaussian3x3:
        case whichMatrix.Mean3x3:
          matrixSize = 3;
          break;
        case whichMatrix.Gaussian5x5Type1:
          matrixSize = 5;
          break;
        default:
          throw new Exception("Illegal filter matrix");
      }

      Bitmap bmp = new Bitmap(image);
      // Locking as Format32bppArgb gives four bytes per pixel in memory, in blue, green, red,
      // alpha order, whatever the source format was.
      BitmapData bmd = bmp.LockBits
          (new Rectangle(0, 0, bmp.Width, bmp.Height),
          ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

      int bytesPerPixel = System.Drawing.Bitmap.GetPixelFormatSize(bmd.PixelFormat) / 8;
      byte[] pixelBuffer = new byte[bmd.Stride * bmd.Height];
      byte[] resultBuffer = new byte[bmd.Stride * bmd.Height];

      // The pixels are copied out before unlocking so the loops read plain managed memory; Stride
      // and Height stay readable on bmd after UnlockBits.
      System.Runtime.InteropServices.Marshal.Copy(bmd.Scan0, pixelBuffer, 0, pixelBuffer.Length);
      bmp.UnlockBits(bmd);

      double blue = 0;
      double green = 0;
      double red = 0;

      // This is half the kernel width rounded down: 3 gives 1 and 5 gives 2. A 5x5 kernel on a
      // 10x10 image therefore visits only rows and columns 2 through 7.
      int filterOffset = ((matrixSize - 1) / 2);
      int calcOffset = 0;

      int byteOffset = 0;

      // Pixels within filterOffset of an edge are skipped, so their bytes in resultBuffer stay
      // zero and come out as fully transparent black.
      for (int offsetY = filterOffset; offsetY < bmp.Height - filterOffset; offsetY++) {
        for (int offsetX = filterOffset; offsetX < bmp.Width - filterOffset; offsetX++) {
          blue = 0;
          green = 0;
          red = 0;

          // Example: with a stride of 40 (a 10-pixel row of 4-byte pixels), the pixel at x 3, y 2
          // starts at byte 2*40 + 3*4 = 92.
          byteOffset = offsetY * bmd.Stride + offsetX * bytesPerPixel;

          for (int filterY = -filterOffset; filterY <= filterOffset; filterY++) {
            for (int filterX = -filterOffset; filterX <= filterOffset; filterX++) {

              // Negative filterX or filterY steps left or up from the centre; because the border
              // is skipped, every neighbour stays inside the buffer.
              calcOffset = byteOffset + filterX * bytesPerPixel + filterY * bmd.Stride;

              blue += pixelBuffer[calcOffset] * matrix[filterY + filterOffset, filterX + filterOffset];
              green += pixelBuffer[calcOffset + 1] * matrix[filterY + filterOffset, filterX + filterOffset];
              red += pixelBuffer[calcOffset + 2] * matrix[filterY + filterOffset, filterX + filterOffset];
            }
          }
          // The sum is scaled by strength, clamped to 0..255 and then truncated by the byte cast.
          // On a flat area of value 100, a kernel summing to 1 gives 100, and strength 1.5 gives
          // 150.
          blue = ((blue * strength) > 255) ? 255 : ((blue * strength) < 0) ? 0 : (blue * strength);
          green = ((green * strength) > 255) ? 255 : ((green * strength) < 0) ? 0 : (green * strength);
          red = ((red * strength) > 255) ? 255 : ((red * strength) < 0) ? 0 : (red * strength);

          resultBuffer[byteOffset] = (byte)(blue);
          resultBuffer[byteOffset + 1] = (byte)(green);
          resultBuffer[byteOffset + 2] = (byte)(red);
          // Alpha is forced to opaque, so the source transparency of interior pixels is not
          // carried over.
          resultBuffer[byteOffset + 3] = 255;
        }
      }

      Bitmap bmpResult = new Bitmap(bmp.Width, bmp.Height);
      BitmapData bmdResult = bmpResult.LockBits(new Rectangle(0, 0, bmpResult.Width, bmpResult.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
      System.Runtime.InteropServices.Marshal.Copy(resultBuffer, 0, bmdResult.Scan0, resultBuffer.Length);
      bmpResult.UnlockBits(bmdResult);
      // Only the working copy is disposed; the returned bitmap belongs to the caller.
      bmp.Dispose();

      return bmpResult;
    }

    /// <summary>
    /// Helper method to get a filter matrix.
    /// </summary>
    /// <param name="matrixKind">The matrix you want.</param>
    /// <returns>The filter matrix.</returns>
    private static double[,] WhichMatrix(whichMatrix matrixKind) {
      switch (matrixKind) {
        case whichMatrix.Gaussian3x3:
          // Each kernel is twice the identity less the named smoothing kernel, so it sums to 1
          // and raises the contrast between neighbouring pixels.
          return (new double[,]
          {
            {-1.0 / 16, -2.0 / 16, -1.0 / 16},
            {-2.0 / 16, 28.0 / 16, -2.0 / 16},
            {-1.0 / 16, -2.0 / 16, -1.0 / 16}
          });
        // Only the four edge neighbours take part here: 1.2 minus 4 times 0.05 gives 1.
        case whichMatrix.Mean3x3:
          return (new double[,]
          {
            {0, -0.05, 0},
            {-0.05, 1.2, -0.05},
            {0, -0.05, 0}
          });
        // The centre, 476, is twice 256 less the binomial centre of 36. The other entries total
        // -220, which leaves 256/256.
        case whichMatrix.Gaussian5x5Type1:
          return (new double[,]
          {
            {-1.0 / 256, -4.0 / 256, -6.0 / 256, -4.0 / 256, -1.0 / 256},
            {-4.0 / 256, -16.0 / 256, -24.0 / 256, -16.0 / 256, -4.0 / 256},
            {-6.0 / 256, -24.0 / 256, 476.0 / 256, -24.0 / 256, -6.0 / 256},
            {-4.0 / 256, -16.0 / 256, -24.0 / 256, -16.0 / 256, -4.0 / 256},
            {-1.0 / 256, -4.0 / 256, -6.0 / 256, -4.0 / 256, -1.0 / 256}
          });
        default:
          throw new Exception("Illegal filter matrix");
      }
    }
  }
}
