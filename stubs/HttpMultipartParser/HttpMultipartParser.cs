// Stand-in for the HttpMultipartParser class (outside code, not served): reads a multipart/form-data body, given as text,
// into its fields' names and values. Its caller (057's Baidu gateway) imports no namespace of it: it stands in the global one.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class HttpMultipartParser
{
    private static readonly Regex FieldName = new Regex("(?:^|;)\\s*name=\"([^\"]*)\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);

    /// <summary>whether the body was multipart up to its closing delimiter</summary>
    public bool Success { get; private set; }

    /// <summary>each part's name (its Content-Disposition) and content</summary>
    public Dictionary<string, string> Parameters { get; private set; }

    public HttpMultipartParser(string content)
    {
        Parameters = new Dictionary<string, string>();
        int end = content == null ? -1 : content.IndexOf("\r\n", StringComparison.Ordinal);
        if (end <= 2 || !content.StartsWith("--", StringComparison.Ordinal))
            return;
        string delimiter = content.Substring(0, end);
        string[] parts = content.Split(new[] { delimiter }, StringSplitOptions.None);
        for (int i = 1; i < parts.Length; i++)
        {
            if (parts[i].StartsWith("--", StringComparison.Ordinal))
            {
                Success = true;
                return;
            }
            int headersEnd = parts[i].IndexOf("\r\n\r\n", StringComparison.Ordinal);
            Match name = headersEnd < 0 ? Match.Empty : FieldName.Match(parts[i].Substring(0, headersEnd));
            if (!name.Success)
                return;
            string value = parts[i].Substring(headersEnd + 4);
            Parameters[name.Groups[1].Value] = value.EndsWith("\r\n", StringComparison.Ordinal) ? value.Substring(0, value.Length - 2) : value;
        }
    }
}
