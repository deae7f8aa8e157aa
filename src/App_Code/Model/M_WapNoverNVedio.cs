/*
 * Holds one WapNoverNVedio row. B_WapNoverNVedio fills each property from its column.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// WAP 其他内容的一条记录：视频、小说、友情链接、文章页、兼职信息、校园达人，由 Type 区分。
    /// </summary>
    public class M_WapNoverNVedio
    {
        /// <summary>
        /// Stays 0 until it is set from the database.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
    }
}
