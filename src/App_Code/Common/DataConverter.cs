/*
 * Turns loosely typed input into an int, falling back to 0.
 */
using System;

namespace EvreTix.Common
{
    public static class DataConverter
    {
        /// <summary>
        /// 转为整数；null、空串或不是数字时返回 0。
        /// </summary>
        public static int CLng(object input)
        {
            int result;
            // " 12 " gives 12, while "1.5" or "99999999999" gives 0.
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }
}
