/*
 * Builds a query from IQueryStringArgs onto either a Uri or a URL string, and can expose the args
 * as key-value pairs.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Web
{
    /// <summary>
    /// 用于创建查询字符串。
    /// </summary>
    public interface IQueryStringBuilder
    {
        Uri Build(IQueryStringArgs args, Uri url);

        IDictionary<string, string> RetriveKeyValues(IQueryStringArgs args);

        string Build(IQueryStringArgs args, string url);
    }
}
