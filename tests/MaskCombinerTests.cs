/*
 * Runs the CombineMasks program in-process from a temporary directory and checks its console text
 * and the output.png it writes. One test expects output sized to the colour bitmap with alpha from
 * the mask's red channel. The other expects usage text and no file for one argument.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Xunit;

public class MaskCombinerTests
{
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    string Run(params string[] args)
    {
        // Bitmaps and output.png are named relative to the working directory, so it must be the
        // temp folder.
        Directory.SetCurrentDirectory(dir);
        var printed = new StringWriter();
        Console.SetOut(printed);
        Assembly.Load("CombineMasks").EntryPoint.Invoke(null, new object[] { args });
        return printed.ToString();
    }

    [Fact]
    public void OutputKeepsColourAndTakesAlphaFromMaskRed()
    {
        using (var color = new Bitmap(3, 2))
        using (var mask = new Bitmap(4, 3))
        {
            for (int y = 0; y < 3; y++)
                for (int x = 0; x < 4; x++)
                {
                    if (x < 3 && y < 2) color.SetPixel(x, y, Color.FromArgb(10 * x, 20 * y, 30 + x));
                    mask.SetPixel(x, y, Color.FromArgb(80 * x + y, 7, 200));
                }
            color.Save(dir + "/c.bmp", ImageFormat.Bmp);
            mask.Save(dir + "/a.bmp", ImageFormat.Bmp);
        }
        Assert.EndsWith("Done\n", Run("c.bmp", "a.bmp"));
        using var output = new Bitmap(dir + "/output.png");
        Assert.Equal(new Size(3, 2), output.Size);
        for (int y = 0; y < 2; y++)
            for (int x = 0; x < 3; x++)
                Assert.Equal(Color.FromArgb(80 * x + y, 10 * x, 20 * y, 30 + x).ToArgb(), output.GetPixel(x, y).ToArgb());
    }

    [Fact]
    public void OneArgumentPrintsUsageAndWritesNothing()
    {
        Assert.Contains("CombineMasks.exe COLOR.bmp ALPHA.bmp", Run("c.bmp"));
        Assert.False(File.Exists(dir + "/output.png"));
    }
}
