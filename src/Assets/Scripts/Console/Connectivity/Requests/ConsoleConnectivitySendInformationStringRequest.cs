/*
 * A connectivity request pairing an information string with an eType. The eType tells the
 * processor whether the string is an answer, an IP address, a player name, a server name or
 * failure text.
 */
using System;
using UnityEngine;

public class ConsoleConnectivitySendInformationStringRequest : ConsoleConnectivityRequest
{
    public enum eType
    {
        ANSWER,
        IP_ADDRESS,
        SEND_PLAYER_NAME,
        SERVER_NAME,
        CONNECTION_FAILED
    }

    public ConsoleConnectivitySendInformationStringRequest(eType zType, string zInformation)
    {
        Type = zType;
        Information = zInformation;
    }

    public eType Type { get; private set; }
    public string Information { get; private set; }

    public sealed override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }



}
