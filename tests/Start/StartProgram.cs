using System;
using System.Diagnostics;
using System.IO;

// Runs the start program as a user does: a fresh process, lines typed on standard input, its printout read back.
public sealed class StartProgram : IDisposable
{
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));

    /// <summary> Settings (environment variables) of the runs, e.g. APP_TELEMETRY_URL. </summary>
    public readonly System.Collections.Generic.Dictionary<string, string> Settings = new System.Collections.Generic.Dictionary<string, string>();

    // The last run's standard error (Debug log, exceptions, what the AudioSource stand-in is heard playing).
    public string Errors { get; private set; } = "";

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
        foreach (var setting in Settings)
        {
            info.Environment[setting.Key] = setting.Value;
        }
        using Process process = Process.Start(info);
        System.Text.StringBuilder errors = new System.Text.StringBuilder();
        process.ErrorDataReceived += (sender, e) => { lock (errors) { errors.AppendLine(e.Data); } };
        process.BeginErrorReadLine();
        process.StandardInput.Write(zInput.Replace("\r", ""));
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        if (!process.WaitForExit(120000))
        {
            process.Kill(true);
        }
        process.WaitForExit();
        lock (errors) { Errors = errors.ToString(); }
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
