/*
 * Makes sure a folder exists before files are written into it.
 */
using System;
using System.IO;
using System.Web;

namespace EvreTix.Common
{
    public static class FileSystemObject
    {
        /// <summary>
        /// 文件夹不存在时创建它，返回可直接接上文件名的路径。
        /// </summary>
        public static string CreateFileFolder(string folderPath, HttpContext context)
        {
            // This does nothing when the folder already exists. context is not used.
            Directory.CreateDirectory(folderPath);
            return folderPath;
        }
    }
}
