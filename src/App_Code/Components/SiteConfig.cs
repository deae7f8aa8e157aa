/*
 * Exposes appSettings values through an instance object.
 */
using System;
using System.Configuration;

namespace EvreTix.Components
{
    /// <summary>
    /// 站点设置，取自 web.config 的 appSettings。
    /// </summary>
    public class SiteConfig
    {
        public static SiteConfig SiteOption
        {
            // Each access returns a new, stateless instance, so every value is read from config
            // again.
            get { return new SiteConfig(); }
        }

        /// <summary>
        /// 上传文件夹，相对站点根目录。
        /// </summary>
        public string UploadDir
        {
            // Null when the key is absent.
            get { return ConfigurationManager.AppSettings["UploadDir"]; }
        }
    }
}
