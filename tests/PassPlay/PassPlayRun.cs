using System;
using System.IO;
using System.Linq;
using UnityEngine;

// A pass-play game through the start program (no console): to the first player's drawing screen, its tutorial (open on
// a first visit) finished, and from a turn's end to the shared picture (the share stand-in writes it to
// SOCIAL_SHARE_FOLDER; the share plug-in is Android's).
public sealed class PassPlayRun : IDisposable
{
    /// <summary>
    /// The continueButton click closes the drawing tutorial that opens on a first visit.
    /// </summary>
    public const string TO_DRAWING = "wait 2\nclick passPlayGameButton\nwait 1\nclick nextPlayerButton\nwait 1\nclick captureButton\nwait 0.5\nclick confirmPicButton\nwait 2\nclick continueButton\nwait 1\n";
    public const string FINISH_AND_SHARE = "wait 1\ndrag finishButton 0 0\nwait 2\nclick shareButton\nwait 2\n";

    public readonly StartProgram Program = new StartProgram();
    /// <summary>
    /// A folder of its own per run, so tests running side by side never share files.
    /// </summary>
    public readonly string ShareFolder = Path.Combine(Path.GetTempPath(), "share-test-" + Guid.NewGuid().ToString("N"));

    public PassPlayRun()
    {
        Program.Settings["UNITY_PLATFORM"] = "Android";
        Program.Settings["SOCIAL_SHARE_FOLDER"] = ShareFolder;
    }

    /// <summary>
    /// quit is appended here, so the scripts passed in never end with it.
    /// </summary>
    public string Run(string zInput) => Program.Run(zInput + "quit\n", "-skipIntro");

    // The shared picture (630 x 630): the drawing, 3:4, fills its height; a stroke from the canvas's centre by
    // (DX, DY) screen pixels reaches about (315 + DX, 315 + DY) here (y upwards).
    public Texture2D SharedPicture(string zFile = "*.jpg")
    {
        // Single fails unless exactly one file matches. A run with two shares must name its file.
        string file = Directory.GetFiles(ShareFolder, zFile).Single();
        // The 2x2 size is replaced by LoadImage.
        Texture2D picture = new Texture2D(2, 2);
        picture.LoadImage(File.ReadAllBytes(file));
        return picture;
    }

    /// <summary>
    /// Each of r, g and b must be within 0.2. Alpha is ignored.
    /// </summary>
    public static bool Looks(Color zPixel, Color zColour) =>
        Math.Abs(zPixel.r - zColour.r) < 0.2f && Math.Abs(zPixel.g - zColour.g) < 0.2f && Math.Abs(zPixel.b - zColour.b) < 0.2f;

    public void Dispose()
    {
        Program.Dispose();
        if (Directory.Exists(ShareFolder))
        {
            // Recursive, since the share folder may hold files.
            Directory.Delete(ShareFolder, true);
        }
    }
}
