/*
 * Collects helpers for a COM-visible utility class: a GUID string, a timed download that estimates
 * bytes per second, a high-quality bitmap resize, and fitting a source size into a target
 * rectangle with its aspect ratio kept. CheckInternetSpeed runs its download on a task and blocks
 * until a completion event fires. It detaches the progress handler and disposes the client and the
 * event on both of its return paths. The two image-size helpers are independent and return new
 * objects.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using PdfSharp.Drawing;

namespace AccountingReportingLib.Kernal
{
    [ComVisible(true)]
    [Guid("A2BF317F-FBBA-465C-AFB3-37A9F922F0F4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class Utility : IUtility
    {
        #region Methods

        /// <summary>Creates the new GUID.</summary>
        public string CreateNewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Checks the internet speed in byte per second
        /// </summary> 
        public static Tuple<double, double> CheckInternetSpeed(
            string url,
            Action<long, long, int> delProgress)
        {
            // Declared outside the lambda so the same handler instance can be detached once the
            // download ends.
            DownloadProgressChangedEventHandler progressChanged = null;
            Func<Tuple<double, double>> download = delegate
            {
                byte[] data = null;
                // The event starts unsignalled, so WaitOne blocks until the completed handler
                // calls Set.
                AutoResetEvent waiter = new AutoResetEvent(false);
                Stopwatch stopwatch = new Stopwatch();
                WebClient cli = new WebClient();
                progressChanged = delegate(
                    object sender,
                    DownloadProgressChangedEventArgs e)
                {
                    // Exceptions thrown by the caller's progress callback are swallowed so they
                    // cannot break the download.
                    try
                    {
                        if (delProgress != null)
                        {
                            delProgress(
                                e.BytesReceived,
                                e.TotalBytesToReceive,
                                e.ProgressPercentage);
                        }
                    }
                    catch
                    {
                    }
                };
                cli.DownloadProgressChanged += progressChanged;
                cli.DownloadDataCompleted += delegate(
                    object sender,
                    DownloadDataCompletedEventArgs e)
                {
                    try
                    {
                        // Reading Result throws when the download failed or was cancelled. The
                        // catch leaves data null, which becomes a null return, and Set still
                        // releases the waiter.
                        data = e.Result;
                    }
                    catch
                    {
                    }
                    waiter.Set();
                };
                // Timing starts before the request is issued, so it covers connecting as well as
                // the transfer.
                stopwatch.Start();
                try
                {
                    cli.DownloadDataAsync(new Uri(url));
                }
                catch
                {
                    cli.DownloadProgressChanged -= progressChanged;
                    cli.Dispose();
                    waiter.Close();
                    // A malformed URL string or a failure to start the request returns null
                    // without waiting.
                    return null;
                }
                waiter.WaitOne();
                stopwatch.Stop();
                cli.DownloadProgressChanged -= progressChanged;
                cli.Dispose();
                waiter.Close();
                if (data == null)
                    return null;
                // Example: 2,000,000 bytes in 4,000 ms gives 500,000 bytes per second, returned
                // together with the byte count. If zero milliseconds elapse, the double division
                // yields infinity, or NaN for an empty body, rather than throwing.
                double seconds = stopwatch.ElapsedMilliseconds / 1000.0;
                double bytes = data.Length;
                return Tuple.Create(bytes / seconds, bytes);
            };
            try
            {
                // Result blocks the calling thread until the task finishes, and any exception
                // raised there becomes a null return.
                return Task.Factory.StartNew(download).Result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Resize image
        /// </summary>
        public static Bitmap ResizeImageKeepQuality(
            Image image,
            int width,
            int height)
        {
            // The whole source is stretched to exactly width by height, so the aspect ratio
            // changes unless the proportions match; the caller owns the returned bitmap.
            Rectangle destination = new Rectangle(0, 0, width, height);
            Bitmap result = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(result);
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.DrawImage(image, destination, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            graphics.Dispose();
            return result;
        }
        public static PdfSharp.Drawing.XRect ResizeRectangleByWidthRatio(
            PdfSharp.Drawing.XRect TargetRec,
            double SrcWidth,
            double SrcHeight)
        {
            double targetWidth = TargetRec.Width;
            double targetHeight = TargetRec.Height;
            double targetRatio = targetWidth / targetHeight;
            double height = 0;
            double width = 0;
            // Compares aspect ratios without dividing by SrcWidth: the source is wider than the
            // target exactly when targetRatio * SrcHeight > SrcWidth is false.
            if (targetRatio * SrcHeight > SrcWidth)
            {
                // Height is the limit here. Example: with a 200x100 target and a 400x400 source,
                // height is 100 and width is 100/400*400 = 100, centred at X + 50.
                height = targetHeight;
                width = height / SrcHeight * SrcWidth;
            }
            else
            {
                // Width is the limit here. Example: an 800x200 source in the same target gets
                // width 200 and height 200/800*200 = 50, centred at Y + 25.
                width = targetWidth;
                height = width / SrcWidth * SrcHeight;
            }
            // The fitted rectangle is centered inside TargetRec by splitting the unused space
            // equally on both sides.
            return new PdfSharp.Drawing.XRect(
                TargetRec.X + (targetWidth - width) / 2.0,
                TargetRec.Y + (targetHeight - height) / 2.0,
                width,
                height);
        }

        #endregion
    }
}
