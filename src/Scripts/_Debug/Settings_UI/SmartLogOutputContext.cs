/*
 * Keeps a list of log entries for a debug log view and moves it between three places: a copy
 * pulled from a logger in the scene, a text file saved under the persistent data path, and a
 * mailto draft. Live switches to pulling from the PhantomLogger or LogQuietLogger chosen by the
 * constructor's log type, and Update repeats that pull on each call while live. Load reads the
 * newest saved file and then leaves the list alone until Live is called. SaveLog writes entries as
 * blocks framed by marker lines, and LoadLog splits and parses the same markers back into entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using UnityEngine;

public class SmartLogOutputContext
{
    public enum eLogType
    { 
        DEBUG_LOG = 0, 
        FILE_LOG 
    }
    public enum eContext
    { 
        LIVE = 0, 
        LOADED 
    }
    private eLogType type;
    private eContext context;
    private PhantomLogger logger;
    private LogQuietLogger quietLogger;

    /// <summary>
    /// Each pull or load replaces this list rather than adding to it, so it holds entries from only
    /// one source at a time.
    /// </summary>
    private List<LogOccurredEventArgs> history = new List<LogOccurredEventArgs>();
    /// <summary>
    /// The wrapper views whichever list history pointed to when it was read, and a later pull or
    /// load swaps that list out, so read this property fresh rather than holding on to it.
    /// </summary>
    public System.Collections.ObjectModel.ReadOnlyCollection<LogOccurredEventArgs> History { get { return this.history.AsReadOnly(); } }

    /// <summary>
    /// Marker lines that frame each entry in a saved file. ExtractString finds the first occurrence
    /// of each marker in a block, so one marker must not appear inside another; the dashes keep LOG
    /// out of LOGTYPE and CALLSTACK out of ENDCALLSTACK.
    /// </summary>
    private const string LOG = "--LOG--";
    private const string LOGTYPE = "--LOGTYPE--";
    private const string CALLSTACK = "--CALLSTACK--";
    private const string ENDCALLSTACK = "--ENDCALLSTACK--";
    private const string FRAME = "--FRAME--";
    private const string ENDFRAME = "--ENDFRAME--";
    /// <summary>
    /// Length of the line break that is skipped after each start marker.
    /// </summary>
    private const string NEWLINE = "\n";

    public SmartLogOutputContext(eLogType zType)
    {
        this.type = zType;
    }

    private string NoChoiceFileSavePath
    {
        get
        {
            // Ticks give each save its own name, and while tick counts have the same number of
            // digits, the ordinal name sort in LoadLog matches time order.
            return NoChoiceFileSaveDirectory + "email_" + DateTime.Now.Ticks + ".log";
        }
    }
    private string NoChoiceFileSaveDirectory
    {
        get
        {
            return Application.persistentDataPath + "/Logs/";
        }
    }

    /// <summary>
    /// Runs only in play mode. The logger is looked up in the scene once and cached. Each call then
    /// replaces history with a fresh copy of that logger's History, so ClearHistory does not touch
    /// the logger. If no logger is found, the list is left unchanged.
    /// </summary>
    private void GetHistoryFromLogger()
    {
        if (Application.isPlaying)
        {
            switch (this.type)
            {
                case eLogType.DEBUG_LOG:
                    if (this.logger == null)
                    {
                        this.logger = GameObject.FindObjectOfType<PhantomLogger>();
                    }
                    if (this.logger != null)
                    {
                        this.history = new List<LogOccurredEventArgs>(this.logger.History);
                    }

                    break;
                case eLogType.FILE_LOG:
                    if (this.quietLogger == null)
                    {
                        this.quietLogger = GameObject.FindObjectOfType<LogQuietLogger>();
                    }
                    if (this.quietLogger != null)
                    {
                        this.history = new List<LogOccurredEventArgs>(this.quietLogger.History);
                    }

                    break;
            }
        }
    }
    public void Load()
    {
        this.context = eContext.LOADED;
        this.LoadLog();
    }
    public void Live()
    {
        this.context = eContext.LIVE;
        this.GetHistoryFromLogger();
    }
    public void Update()
    {
        switch (this.context)
        {
            case eContext.LIVE:
                this.GetHistoryFromLogger();
                break;
            case eContext.LOADED:
                break;
        }

    }
    public void Save()
    {
        this.SaveLog();
    }
    /// <summary>
    /// Clears only the list held here. While live, the next Update pulls the logger's full history
    /// back in.
    /// </summary>
    public void ClearHistory()
    {
        this.history.Clear();
    }

    private string SaveLog()
    {
        // CreateDirectory also creates any missing parent folders.
        if (!Directory.Exists(NoChoiceFileSaveDirectory))
        {
            Directory.CreateDirectory(NoChoiceFileSaveDirectory);
        }

        string filePath = NoChoiceFileSavePath;
        if (string.IsNullOrEmpty(filePath))
        {
            return filePath;
        }

        // Passing false overwrites any existing file at this path.
        StreamWriter sw = new StreamWriter(filePath, false);
        sw.AutoFlush = true;

        // Each entry takes ten WriteLine calls: a start marker before each value, and the message,
        // type and stack are each closed by the next marker. WriteLine ends every value with a
        // line break, and the reader keeps that break inside the extracted text.
        foreach (LogOccurredEventArgs log in this.History)
        {
            sw.WriteLine(LOG);
            sw.WriteLine(log.LogString);
            sw.WriteLine(LOGTYPE);
            sw.WriteLine(log.LogType.ToString());
            sw.WriteLine(CALLSTACK);
            sw.WriteLine(log.StackTrace);
            sw.WriteLine(ENDCALLSTACK);
            sw.WriteLine(FRAME);
            sw.WriteLine(log.Frame);
            sw.WriteLine(ENDFRAME);
        }

        sw.Close();

        return filePath;
    }
    private void LoadLog()
    {
        // Picks the newest save by sorting file names ordinally and taking the last one. If there
        // is no folder or no matching file, the method returns and history keeps its earlier
        // entries.
        string[] savedLogs = Directory.Exists(NoChoiceFileSaveDirectory) ? Directory.GetFiles(NoChoiceFileSaveDirectory, "email_*.log") : new string[0];
        Array.Sort(savedLogs, StringComparer.Ordinal);
        string filePath = savedLogs.Length > 0 ? savedLogs[savedLogs.Length - 1] : null;

        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        string wholeFile = File.ReadAllText(filePath);
        wholeFile = WWW.UnEscapeURL(wholeFile);

        List<string> seperateLogs = this.SplitIntoLogs(wholeFile);
        List<LogOccurredEventArgs> historyLogEvents = new List<LogOccurredEventArgs>();
        //Craete history from data
        foreach (string log in seperateLogs)
        {
            // An empty file splits into a single empty piece, which is skipped here.
            if (string.IsNullOrEmpty(log))
            { 
                continue;
            }

            // A block that is missing a marker, or whose type name or frame does not parse,
            // throws. Because history is set only after the loop, a failed load leaves the old
            // entries in place.
            string logString = this.ExtractLogString(log);
            LogType logType = this.ExtractLogType(log);
            string logStack = this.ExtractLogStack(log);
            ulong logFrame = this.ExtractLogFrame(log);
            // Each loaded entry gets a new ID by incrementing the shared static IDPool, since the
            // saved file holds no IDs.
            LogOccurredEventArgs le = new LogOccurredEventArgs(logString, logStack, logType, ++LogOccurredEventArgs.IDPool, logFrame);
            historyLogEvents.Add(le);
        }

        this.history = historyLogEvents;
    }
    private string ExtractLogString(string zText)
    {
        string singleString = this.ExtractString(zText, LOG, LOGTYPE);
        return singleString;
    }
    private LogType ExtractLogType(string zText)
    {
        string extractedString = this.ExtractString(zText, LOGTYPE, CALLSTACK);
        LogType logType = (LogType)Enum.Parse(typeof(LogType), extractedString);
        return logType;
    }
    private string ExtractLogStack(string zText)
    {
        string singleString = this.ExtractString(zText, CALLSTACK, ENDCALLSTACK);
        return singleString;
    }
    private ulong ExtractLogFrame(string zText)
    {
        string singleString = this.ExtractString(zText, FRAME, ENDFRAME);
        ulong frame = ulong.Parse(singleString);
        return frame;
    }
    /// <summary>
    /// Takes the text after the first start marker and its newline, up to the first end marker. For
    /// "--FRAME--\n42\n--ENDFRAME--", start is 0 + 9 + 1 = 10 and the end marker sits at 13, so the
    /// result is "42\n". If a marker is absent, IndexOf gives -1 and Substring throws.
    /// </summary>
    private string ExtractString(string zText, string zStart, string zEnd)
    {
        int startIndex = zText.IndexOf(zStart);
        int start = startIndex + zStart.Length + NEWLINE.Length;

        int previousIndex = zText.IndexOf(zEnd);
        int length = previousIndex - start;

        string logString = zText.Substring(start, length);

        return logString;
    }
    /// <summary>
    /// Cuts the text at each LOG marker; each piece runs up to the next marker or to the end.
    /// Searching from index + 1 skips the marker the current piece starts on.
    /// "--LOG--\na\n--LOG--\nb" gives pieces starting at 0 and 10. The loop stops once IndexOf
    /// returns -1.
    /// </summary>
    private List<string> SplitIntoLogs(string zText)
    {
        List<string> logStrings = new List<string>();

        for (int index = 0, previousIndex; index > -1; index = previousIndex)
        {
            previousIndex = zText.IndexOf(LOG, index + 1);
            int length = previousIndex - index;
            if (previousIndex == -1)
            {
                length = zText.Length - index;
            }

            string logString = zText.Substring(index, length);
            logStrings.Add(logString);
        }

        return logStrings;
    }


    /// <summary>
    /// Saves first so the mail body holds the current history, which is URL-escaped for the mailto
    /// link. The recipient is left empty.
    /// </summary>
    public void Email()
    {
        string path = this.SaveLog();

        string body = File.ReadAllText(path);
        body = WWW.EscapeURL(body);
        string email = string.Empty;
        string subject = "DebugLog - " + DateTime.Now;

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    private void Email2(string subject, string body, string file)
    {
        SmtpClient client = new SmtpClient("smtp.gmail.com");
        client.Port = 587;
        client.Timeout = 3000;
        client.EnableSsl = true;
        client.UseDefaultCredentials = false;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.Credentials = new NetworkCredential("debug-logs@example.com", "<SMTP_PASSWORD>");

        string from = "debug-logs@example.com";
        string to = "debug-logs@example.com";

        MailMessage mail = new MailMessage(from, to);
        mail.Subject = subject;
        mail.Body = body;
        mail.Attachments.Add(new Attachment(file));

        client.Send(mail);
    }
    private string Specs()
    {
        string system_specs = string.Empty;

        system_specs += "DeviceType: " + SystemInfo.deviceType;
        system_specs += "DeviceName: " + SystemInfo.deviceName;

        return system_specs;
    }
}
