/*
 * Turns a '@'-separated callback message into an HTTPS request and stores the parsed JSON result
 * in the shared GameFactory state. encryptionCallBack reads the text before the first '@' to pick
 * a request kind, builds a URL from Config.remoteHost, the player's token and userCode, and passes
 * the text after it as the param value. A coroutine then sends the request with BestHTTP and waits
 * for it, and a LitJson parse follows. One path writes a colon-free MAC string to
 * playerModel.bleAddress. The other rebuilds rankingList and raises gamePlayModel.rankBool.
 */
using System.Collections.Generic;
using System.Collections;
using BestHTTP;
using System;
using UnityEngine;
using LitJson;

public class Encryption : MonoBehaviour
{
    /// <summary>
    /// The message has the form "Kind@param", for example "DownloadRank@x", which sends pid 20001
    /// with param=x. info[1] is read only for the two known kinds, and any other kind is only
    /// appended to OnGUI.
    /// </summary>
    public void encryptionCallBack(string message)
    {
        GameFactory.GetInstance().OnGUI += "android=" + message;
        string[] info = message.Split('@');
        switch (info[0])
        {
            case "DownloadMac":
                StartCoroutine(DownloadMac("https://" + Config.remoteHost + ":5025/QyServer/qy.json?pid=20051&token=" + GameFactory.GetInstance().playerModel.token + "&userCode=" + GameFactory.GetInstance().playerModel.userCode + "&param=" + info[1]));
                break;
            case "DownloadRank":
                StartCoroutine(DownloadRank("https://" + Config.remoteHost + ":5025/QyServer/qy.json?pid=20001&token=" + GameFactory.GetInstance().playerModel.token + "&userCode=" + GameFactory.GetInstance().playerModel.userCode + "&param=" + info[1]));
                break;
            default:
                break;
        }
    }

    private IEnumerator DownloadMac(string url)
    {
        // GetLeftPart(UriPartial.Path) drops the query string, so the token and userCode are not
        // written into the OnGUI text.
        GameFactory.GetInstance().OnGUI += "url=" + new Uri(url).GetLeftPart(UriPartial.Path);
        HTTPRequest request = new HTTPRequest(new Uri(url));
        request.UseAlternateSSL = true;
        request.Send();
        // A null Response becomes an empty string, and MacJson is then not called, so bleAddress
        // keeps its old value.
        yield return StartCoroutine(request);
        string data = request.Response == null ? string.Empty : request.Response.DataAsText;
        if (!data.Equals(string.Empty))
        {
            MacJson(data);
        }
    }

    private void MacJson(string data)
    {
        GameFactory.GetInstance().OnGUI += "data=" + data;
        // Every '[' and ']' anywhere in the text is removed, not only the outer ones, so an array
        // wrapper around the object is gone before parsing.
        data = data.Replace("[", string.Empty);
        data = data.Replace("]", string.Empty);
        JsonData response = JsonMapper.ToObject(data);
        JsonData responseData = response["data"];
        string macCode = string.Empty;
        // If macCode is missing, bleAddress is still overwritten, with an empty string. A value
        // such as "AA:BB:CC" is stored as "AABBCC".
        if (responseData.Keys.Contains("macCode"))
        {
            macCode = (string)responseData["macCode"];
        }
        macCode = macCode.Replace(":", string.Empty);
        GameFactory.GetInstance().playerModel.bleAddress = macCode;
    }

    private IEnumerator DownloadRank(string url)
    {
        HTTPRequest request = new HTTPRequest(new Uri(url));
        request.UseAlternateSSL = true;
        request.Send();
        yield return StartCoroutine(request);
        string data = request.Response == null ? string.Empty : request.Response.DataAsText;
        if (!data.Equals(string.Empty))
        {
            rankJson(data);
        }
    }

    public static void rankJson(string data)
    {
        // Only the first and last characters are cut, so "[{...}]" becomes "{...}". Inner brackets
        // stay, which keeps the rank array intact.
        data = data.Substring(1, data.Length - 2);
        JsonData response = JsonMapper.ToObject(data);
        JsonData responseData = response["data"];
        JsonData jsonData = responseData["user_fighting_capacity_rank"];
        // The list is cleared before refilling, so each response replaces the earlier ranking.
        // rank arrives as a JSON string and is parsed to an int.
        GameFactory.GetInstance().rankingList.Clear();
        for (int i = 0; i < jsonData.Count; i++)
        {
            RankModel rankModel = new RankModel();
            rankModel.rank = int.Parse((string)jsonData[i]["rank"]);
            rankModel.iconType = (string)jsonData[i]["iconType"];
            rankModel.icon = (string)jsonData[i]["icon"];
            rankModel.uname = (string)jsonData[i]["uname"];
            rankModel.sex = (string)jsonData[i]["sex"];
            rankModel.circleName = (string)jsonData[i]["circleName"];
            rankModel.user_fighting_capacity = (string)jsonData[i]["user_fighting_capacity"];
            GameFactory.GetInstance().rankingList.Add(rankModel);
        }
        // rankBool is set only after the whole list has been filled.
        GameFactory.GetInstance().gamePlayModel.rankBool = true;
    }
}
