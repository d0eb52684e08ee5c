using System;
using System.Diagnostics;
using System.IO;

// Runs the start program as a user does: a fresh process, lines typed on standard input, its printout read back.
public sealed class StartProgram : IDisposable
{
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));

    public string Run(string zInput, params string[] zArgs)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Start.dll"));
        foreach (string arg in zArgs)
        {
            info.ArgumentList.Add(arg);
        }
        info.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataFolder;
        using Process process = Process.Start(info);
        process.ErrorDataReceived += (sender, e) => { };
        process.BeginErrorReadLine();
        process.StandardInput.Write(zInput.Replace("\r", ""));
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        if (!process.WaitForExit(120000))
        {
            process.Kill(true);
        }
        return output;
    }

    public void Dispose()
    {
        if (Directory.Exists(DataFolder))
        {
            Directory.Delete(DataFolder, true);
        }
    }
}
