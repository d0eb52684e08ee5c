using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Sends one telemetry body at a time as a signed POST, optionally gzipped. The work runs as a
/// coroutine on the owner passed in.
/// </summary>
public class TelemetrySender
{
    //
    // Delegates
    //
    public delegate void OnSendCompleteDelegate();

    // Event that someone can hook up to that will be called when the telemetry send request is finished.
    // When invoked, could mean either success or failure.
    public event OnSendCompleteDelegate OnSendComplete;

    public class AlreadyActiveException : Exception
    {
        public AlreadyActiveException() : base("TelemetrySender is Active! Wait until it finishes before trying to send") {}
    }

    //
    // Properties
    //

    // Whether this is busy sending the telemetry request. If you call Send() while this is true, an exception will be thrown.
    public bool Active { get; private set; }

    // Whether there was an error on the most recent attempt. Accurate when Active is false.
    public bool Error { get; private set; }

    // The error string returned from the server of the most recent attempt. Accurate when Error is true.
    public string ErrorString { get; private set; }

    // The HTTP response code of the most recent attempt.
    public int ResponseCode { get; private set; }

    /// <summary>
    /// The owner must stay active until the send finishes, because Unity stops its coroutines when
    /// it is deactivated or destroyed.
    /// </summary>
    public TelemetrySender(MonoBehaviour coroutineOwner)
    {
        m_coroutineOwner = coroutineOwner;

        Active = false;

        // The gzip buffer exists only under this condition. The send path checks the same
        // condition before writing into it.
        if((ProjectTelemetryConfig.gzipCompress) && (Compression.GetSupportedOnPlatform()))
        {
            m_gzipBuffer = new byte[ProjectTelemetryConfig.gzipBufferSizeBytes];
        }
    }

    // Begin sending a telemetry request.
    // - Exception is thrown is Active is true
    // - Set Active to true
    // - Coroutine is started to do the request. Set Active to false when complete.
    public void Send(string content)
    {
        // Only one request may run at a time. Callers should check Active or wait for
        // OnSendComplete.
        if(Active)
        {
            throw new AlreadyActiveException();
        }

        if(ProjectTelemetryConfig.logVerbose)
        {
            Dbg.Log("o.*.o TelemetrySender.Send - " + content);
        }

        // Set before the coroutine starts, so a second Send in the same frame throws. ErrorString
        // and ResponseCode keep the previous attempt's values until this one finishes.
        Active = true;
        Error = false;

        // Start the coroutine to send the telemetry request
        m_coroutineOwner.StartCoroutine(SendAndWaitForComplete(content));
    }

    private bool MasterBuild
    {
        get
        {
            return true;
        }
    }

    private string ApiKey
    {
        get { return MasterBuild ? ProjectTelemetryConfig.apiKeyMaster      : ProjectTelemetryConfig.apiKeyDevelopment; }
    }

    private string Secret
    {
        get { return MasterBuild ? ProjectTelemetryConfig.secretMaster      : ProjectTelemetryConfig.secretDevelopment; }
    }

    private string Url
    {
        get { return MasterBuild ? ProjectTelemetryConfig.urlMaster         : ProjectTelemetryConfig.urlDevelopment; }
    }

    // Coroutine that actually does the telemetry request.
    // The request is asynchronous. Yield until complete. Then Set Active to false.
    private IEnumerator SendAndWaitForComplete(string content)
    {
        // The signature hashes the uncompressed string, so it is built before compression replaces
        // contentBytes.
        string auth = GenerateAuthorization(ApiKey, "POST", ProjectTelemetryConfig.contentType, content, ProjectTelemetryConfig.schemaID, ProjectTelemetryConfig.gameID, Secret);
        byte[] contentBytes = Encoding.UTF8.GetBytes(content);
        int dataSize = contentBytes.Length;

        // Compress data if supported and active
        bool useCompressedData = false;
        if((ProjectTelemetryConfig.gzipCompress) && (Compression.GetSupportedOnPlatform()))
        {
            // The compressor is shared, so wait for any earlier job before starting ours. Waiting
            // again afterwards covers the asynchronous compress itself.
            while(Compression.GetIsBusy())
            {
                yield return null;
            }

            if(ProjectTelemetryConfig.logVerbose)
            {
                Dbg.Log("o.*.o TelemetrySender: Compressing...");
            }
            Compression.Compress(contentBytes, m_gzipBuffer);

            while(Compression.GetIsBusy())
            {
                yield return null;
            }

            // On a compression error the original UTF-8 bytes are sent, and no Content-Encoding
            // header is added.
            useCompressedData = !Compression.GetIsError();
            if(useCompressedData)
            {
                dataSize = Compression.GetCompressedDataSize();
                // Copy only the compressed length so the body matches Content-Length, e.g. 900
                // bytes out of the larger buffer.
                contentBytes = new byte[dataSize];
                Array.Copy(m_gzipBuffer, contentBytes, dataSize);
            }

            if((ProjectTelemetryConfig.logVerbose) && (Compression.GetIsError()))
            {
                Dbg.Log("Compression error: " + Compression.GetErrorNum());
            }
        }

        if((ProjectTelemetryConfig.logVerbose) && (useCompressedData))
        {
            Dbg.Log("o.*.o TelemetrySender: Compression succeeded!");
        }

        // Do the Post
        var postHeader = new Dictionary<string, string>();
        // Dictionary.Add throws on a duplicate key, so each header is added exactly once.
        postHeader.Add("Authorization", auth);
        if(useCompressedData)
        {
            postHeader.Add("Content-Encoding", ProjectTelemetryConfig.contentEncodingGZip);
        }
        postHeader.Add("Content-Type", ProjectTelemetryConfig.contentType);
        postHeader.Add("X-WWS-SCHEMA-ID", ProjectTelemetryConfig.schemaID);
        // This is the number of bytes actually sent: the compressed size when gzip is used,
        // otherwise the UTF-8 length.
        postHeader.Add("Content-Length", "" + dataSize);

        if (ProjectTelemetryConfig.logVerbose)
        {
            foreach(var a in postHeader)
            {
                // The Authorization value is masked in logs.
                Dbg.Log(a.Key + " : " + (a.Key == "Authorization" ? "<hidden>" : a.Value));
            }
        }

        if(ProjectTelemetryConfig.enabled)
        {
            m_download = new WWW(Url, contentBytes, postHeader);
            yield return m_download;

            // Parsed before the error check, so ResponseCode is also filled in for failed
            // requests.
            ParseResponseCode();

            if(!String.IsNullOrEmpty(m_download.error))
            {
                Error = true;
                ErrorString = m_download.error;

                if (ProjectTelemetryConfig.logVerbose)
                {
                    Dbg.Log("o.*.o TelemetrySender: ERROR - " + ErrorString);

                    foreach(var a in m_download.responseHeaders)
                    {
                        Dbg.Log(a.Key + " : " + a.Value);
                    }
                }
            }
            else
            {
                if (ProjectTelemetryConfig.logVerbose)
                {
                    Dbg.Log("o.*.o TelemetrySender: success!");

                    foreach(var a in m_download.responseHeaders)
                    {
                        Dbg.Log(a.Key + " : " + a.Value);
                    }
                }

                Error = false;
            }

            // Active is cleared before OnSendComplete fires, so a handler may call Send again
            // straight away.
            Active = false;
        }
        else // Telemetry disabled
        {
            // Nothing is sent when telemetry is disabled. The attempt reports success with 204 so
            // callers treat it as done.
            Error = false;
            Active = false;
            ResponseCode = 204;
        }

        // Fires on success, failure and disabled alike; listeners must read Error and ResponseCode
        // to tell them apart.
        if(OnSendComplete != null)
        {
            OnSendComplete();
        }
    }

    /// <summary>
    /// Generates the Authorization header for an API request.
    /// </summary>
    /// <param name="apiKey">Your API Key.</param>
    /// <param name="method">Http Method. (GET, POST, PUT, DELETE).</param>
    /// <param name="contentType">The http content type you will send.</param>
    /// <param name="content">The http content you want to send.</param>
    /// <param name="schemaID">Your telemetry schema you are sending.</param>
    /// <param name="gameID">Your game id. </param>
    /// <param name="secret">Your secret key</param>
    /// <returns>The Authorization header value.</returns>
    private string GenerateAuthorization(string apiKey, string method, string contentType, string content, string schemaID, string gameID, string secret)
    {
        // The signed string has five lines: method, MD5 hex of the content, content type, schema
        // ID, and "/games/<gameID>/telemetry".
        var signatureBuilder = new StringBuilder();
        signatureBuilder.Append(method).Append("\n").Append(Md5Sum(content)).Append("\n").Append(contentType).Append("\n").Append(schemaID).Append("\n").Append("/games/").Append(gameID).Append("/telemetry");

        string authent = HmacSha1Encode(signatureBuilder.ToString(), secret);
        // The header value is "<apiKey>:" followed by 40 hex characters of HMAC-SHA1.
        return apiKey + ":" + authent;
    }

    /// <summary>
    /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters.
    /// </summary>
    private string Md5Sum(string strToEncrypt)
    {
        var ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        var md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        string hashString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Convert.ToString drops leading zeros, so 0x0A becomes "a" and is padded to "0a".
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }

    private string HmacSha1Encode(string input, string key)
    {

        var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(key));
        byte[] bytes = Encoding.UTF8.GetBytes(input);
        var stream = new System.IO.MemoryStream(bytes);
        byte[] hash = hmac.ComputeHash(stream);
        var sb = new StringBuilder();

        for (int i = 0; i < hash.Length; i++)
        {
            // Two lowercase hex digits per byte, so the 20 HMAC-SHA1 bytes give 40 characters.
            sb.Append(string.Format("{0:x2}", hash[i]));
        }

        return sb.ToString();
    }

    // Parse the response headers to get the status code.
    // They aren't in their own header, so we have to parse this a different way...
    private void ParseResponseCode()
    {
        // -1 means there is no STATUS header, -2 means the status line has no second word, and -3
        // means that word is not an integer. E.g. "HTTP/1.1 200 OK" yields 200.
        ResponseCode = -1;
        if(m_download.responseHeaders.ContainsKey("STATUS"))
        {
            string rawStatus = m_download.responseHeaders["STATUS"];
            string[] parts = rawStatus.Split(new Char[] { ' ' });
            ResponseCode = -2;
            if(parts.Length > 1)
            {
                ResponseCode = -3;
                int codeInt = -3;
                if(Int32.TryParse(parts[1], out codeInt))
                {
                    ResponseCode = codeInt;
                }
            }
        }
    }

    //
    // Private Variables
    //
    WWW m_download;
    MonoBehaviour m_coroutineOwner;
    byte[] m_gzipBuffer;
}
