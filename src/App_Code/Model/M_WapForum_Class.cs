/*
 * Holds one forum section row, as filled by B_WapForum_Class.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// WAP 论坛版块。ClassId 是父版块的 Id，0 表示无父版块。两个版块的 Id 相同即相等。
    /// </summary>
    public class M_WapForum_Class
    {
        public M_WapForum_Class()
        {
        }

        public M_WapForum_Class(int id, int classId, string name)
        {
            this.Id = id;
            this.ClassId = classId;
            this.Name = name;
        }

        public int Id { get; set; }
        public int ClassId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Only Id is compared, so two models with the same Id but different names count as equal,
        /// for example in List.Contains.
        /// </summary>
        public override bool Equals(object obj)
        {
            M_WapForum_Class other = obj as M_WapForum_Class;
            return other != null && other.Id == this.Id;
        }

        public override int GetHashCode()
        {
            // Using Id as the hash keeps it consistent with Equals.
            return this.Id;
        }
    }
}
