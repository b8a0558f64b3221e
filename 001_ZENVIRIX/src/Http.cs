/*
 * Wraps Unity's WWW requests so callers get a callback when a GET, form POST or raw-body POST
 * finishes. Each Do method builds the WWW, starts WaitForRequest as a coroutine on this singleton
 * component, and returns the live WWW at once.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class Http : UnitySingleton<Http> {

    // request and wait
    public WWW DoGet(string url, Action<WWW> succ, Action<WWW> failed) {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www, succ, failed));
        return www;
    }

    public WWW DoPost(string url, Dictionary<string, string> post, Action<WWW> succ, Action<WWW> failed) {
        WWWForm form = new WWWForm();

        foreach (KeyValuePair<string, string> post_arg in post) {
            form.AddField(post_arg.Key, post_arg.Value);
        }

        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www, succ, failed));
        return www;
    }

    public WWW DoPost(string url, string post, Action<WWW> succ, Action<WWW> failed) {
        // The string body is sent as UTF-8 bytes without form encoding.
        byte[] contents = Encoding.UTF8.GetBytes(post);
        WWW www = new WWW(url, contents);

        StartCoroutine(WaitForRequest(www, succ, failed));
        return www;
    }

    private IEnumerator WaitForRequest(WWW www, Action<WWW> succ, Action<WWW> failed) {
        yield return www;
        // A null error means success. Either callback may be null and is then skipped.
        if (www.error == null) {
            if(succ != null) {
                succ(www);
            }
        } else {
            if (failed != null) {
                failed(www);
            }
        }
    }
}
