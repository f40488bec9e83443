using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>
/// Drives the started site as a browser does: it gets a page and posts its form back with the
/// view state, the event validation and the pressed button (or __EVENTTARGET for a list that
/// posts back), keeping the session cookie. Html and Url are those of the page it landed on.
/// </summary>
public class Browser
{
    static readonly Uri Root = new Uri("http://127.0.0.1:8080/");
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

    public string Html { get; private set; }
    public string Url { get; private set; }

    public Browser Get(string page)
    {
        return Load(client.GetAsync(new Uri(Root, page)).Result);
    }

    /// <summary>Fills the given fields (id, value) and presses the button.</summary>
    public Browser Click(string button, params (string, string)[] fields)
    {
        return Post(fields.Append((button, "x")));
    }

    /// <summary>Chooses the option of a list whose text contains the given text and posts back.</summary>
    public Browser Choose(string list, string text, params (string, string)[] fields)
    {
        return Post(fields.Append((list, Option(list, text))).Append(("__EVENTTARGET", list)));
    }

    /// <summary>The value of the first option of the list whose text contains the given text.</summary>
    public string Option(string list, string text)
    {
        var select = Regex.Match(Html, "<select name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value;
        foreach (Match m in Regex.Matches(select, "<option[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>"))
            if (WebUtility.HtmlDecode(m.Groups[2].Value).Contains(text))
                return WebUtility.HtmlDecode(m.Groups[1].Value);
        throw new InvalidOperationException("no option '" + text + "' in " + list + ": " + select);
    }

    Browser Post(IEnumerable<(string, string)> fields)
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type");
            if (name != null && type != "submit")
                form[name] = Attribute(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            var selected = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            var first = Regex.Match(m.Value, "<option[^>]*value=\"([^\"]*)\"");
            if (selected.Success || first.Success)
                form[m.Groups[1].Value] = WebUtility.HtmlDecode((selected.Success ? selected : first).Groups[1].Value);
        }
        foreach (var (name, value) in fields)
            form[name] = value;
        return Load(client.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
    }

    Browser Load(HttpResponseMessage response)
    {
        Html = response.Content.ReadAsStringAsync().Result;
        Url = response.RequestMessage.RequestUri.ToString();
        if (!response.IsSuccessStatusCode)
            throw new InvalidOperationException(Url + ": " + (int)response.StatusCode + "\n" + Html);
        return this;
    }

    static string Attribute(string tag, string name)
    {
        var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
