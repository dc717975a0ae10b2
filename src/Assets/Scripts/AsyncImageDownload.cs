/*
 * Loads a picture from a URL into a UITexture without blocking. SetAsyncImage starts a coroutine
 * that sends a BestHTTP request, waits for it to finish and decodes the reply into a new
 * Texture2D.
 */
using System;
using System.Collections;
using BestHTTP;
using UnityEngine;

/// <summary>
/// 下载头像
/// </summary>
public class AsyncImageDownload : MonoBehaviour
{
    public static AsyncImageDownload Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SetAsyncImage(string url, UITexture texture)
    {
        // An empty url starts nothing, so the texture keeps what it had.
        if (!url.Equals(string.Empty))
        {
            StartCoroutine(DownloadImage(url, texture));
        }
    }

    private IEnumerator DownloadImage(string url, UITexture texture)
    {
        HTTPRequest request = new HTTPRequest(new Uri(url));
        request.UseAlternateSSL = true;
        request.Send();
        yield return StartCoroutine(request);
        Texture2D image = new Texture2D(1, 1);
        // If there is no response or the data won't decode, the old texture stays; on success the
        // texture is named after its url.
        if (request.Response != null && image.LoadImage(request.Response.Data))
        {
            image.name = url;
            texture.mainTexture = image;
        }
    }
}
