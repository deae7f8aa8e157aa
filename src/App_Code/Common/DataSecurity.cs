/*
 * Makes random file names.
 */
using System;

namespace EvreTix.Common
{
    public static class DataSecurity
    {
        /// <summary>
        /// 生成一个不重复的随机文件名，不带扩展名。
        /// </summary>
        public static string MakeFileRndName()
        {
            // Format N gives 32 hex digits, with no hyphens or braces.
            return Guid.NewGuid().ToString("N");
        }
    }
}
