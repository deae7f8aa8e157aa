/*
 * Replaces the current response with a small HTML message page and stops the request, linking
 * either onward to a URL or back in the browser history.
 */
using System;
using System.Web;

namespace EvreTix.Common
{
    public static class function
    {
        /// <summary>
        /// 输出成功信息页，带一个继续前往 url 的链接，然后结束响应。
        /// </summary>
        public static void WriteMessage(string message, string url, string title)
        {
            WritePage(title, message, "<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">返回列表</a>");
        }

        /// <summary>
        /// 输出错误信息页，带一个返回上一页的链接，然后结束响应。
        /// </summary>
        public static void WriteErrMsg(string message)
        {
            WritePage("错误信息", message, "<a href=\"javascript:history.back()\">返回上一页</a>");
        }

        /// <summary>
        /// title and message are HTML-encoded, but link is written as given, so callers pass it
        /// already encoded.
        /// </summary>
        private static void WritePage(string title, string message, string link)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops whatever the page had buffered, so only this message page is sent.
            response.Clear();
            response.Write("<html><head><meta charset=\"utf-8\" /><title>" + HttpUtility.HtmlEncode(title) + "</title></head><body>");
            response.Write("<h3>" + HttpUtility.HtmlEncode(title) + "</h3><p>" + HttpUtility.HtmlEncode(message) + "</p><p>" + link + "</p>");
            response.Write("</body></html>");
            // Response.End ends the request by throwing ThreadAbortException, so code after a
            // WriteMessage or WriteErrMsg call does not run.
            response.End();
        }
    }
}
