/*
 * Reads a color image and an alpha image, then writes output.png in the working directory, taking
 * each pixel's RGB from the first image and its alpha from the second image's red channel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CShartTestApp
{
    class MaskCombiner
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Console.WriteLine("Hello World");
            // The first argument supplies the color and the second the alpha.
            if (args.Length != 2)
            {
                System.Console.WriteLine("Proper Usage: ");
                System.Console.WriteLine("CombineMasks.exe COLOR.bmp ALPHA.bmp");
                return;
            }
            using (Bitmap color = new Bitmap(args[0]))
            using (Bitmap gray = new Bitmap(args[1]))
            using (Bitmap output = new Bitmap(color.Width, color.Height))
            {
                for (int y = 0; y < color.Height; y++)
                {
                    for (int x = 0; x < color.Width; x++)
                    {
                        Color c = color.GetPixel(x, y);
                        // The alpha image must be at least as large as the color image, or
                        // GetPixel throws.
                        Color a = gray.GetPixel(x, y);
                        output.SetPixel(x, y, Color.FromArgb(a.R, c.R, c.G, c.B));
                    }
                }
                output.Save("output.png", ImageFormat.Png);
                System.Console.WriteLine("Done");
            }
        }
    }
}
