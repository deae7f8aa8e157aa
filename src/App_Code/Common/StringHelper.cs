using System;

namespace EvreTix.Common
{
    public static class StringHelper
    {
        /// <summary>
        /// item 是否是 list 按 separator 分开后的某一项。
        /// </summary>
        public static bool FoundCharInArr(string list, string item, string separator)
        {
            return Array.IndexOf(list.Split(new string[] { separator }, StringSplitOptions.None), item) >= 0;
        }
    }
}
