/*
 * Reads and writes forum sections in the WapForum_Class table of the SQLite database named by the
 * SiteDb connection string. The lookups pass a SQL tail and name/value pairs to Select, which
 * opens its own connection and maps each row to a model. Insert, update and delete go through
 * Execute, which binds all three model properties and returns the scalar the statement ends with:
 * the new rowid for an insert, the changed-row count otherwise. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Mono.Data.Sqlite;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// WAP 论坛版块（表 WapForum_Class）的增删改查，存于 SQLite。
    /// </summary>
    public class B_WapForum_Class
    {
        public M_WapForum_Class GetSelectByid(int id)
        {
            // Null when no section has this Id.
            List<M_WapForum_Class> list = this.Select("WHERE Id = @Id", "@Id", id);
            return list.Count > 0 ? list[0] : null;
        }

        public M_WapForum_Class GetSelectByName(string name)
        {
            // Null when no name matches. If several sections share the name, this returns
            // whichever row comes first.
            List<M_WapForum_Class> list = this.Select("WHERE Name = @Name", "@Name", name);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 全部版块，按 Id 排序；没有版块时返回空列表。
        /// </summary>
        public List<M_WapForum_Class> GetSelectAll()
        {
            return this.Select("ORDER BY Id");
        }

        /// <summary>
        /// 返回新版块的 Id。
        /// </summary>
        public int GetInsert(M_WapForum_Class model)
        {
            // last_insert_rowid() makes the scalar the new row's Id. @Id is bound too, but this
            // statement does not read it.
            return this.Execute("INSERT INTO WapForum_Class (ClassId, Name) VALUES (@ClassId, @Name); SELECT last_insert_rowid();", model);
        }

        public bool GetUpdate(M_WapForum_Class model)
        {
            // changes() counts the rows the UPDATE touched, so false means no section has
            // model.Id.
            return this.Execute("UPDATE WapForum_Class SET ClassId = @ClassId, Name = @Name WHERE Id = @Id; SELECT changes();", model) > 0;
        }

        public bool GetDelete(int id)
        {
            // The DELETE reads only @Id. The model exists so that Execute can bind its fixed
            // parameter set.
            return this.Execute("DELETE FROM WapForum_Class WHERE Id = @Id; SELECT changes();", new M_WapForum_Class(id, 0, null)) > 0;
        }

        private static SqliteConnection Open()
        {
            // Each caller disposes this connection in its using block, so every query opens its
            // own connection.
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["SiteDb"].ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// where is appended after the FROM clause as text. Values reach the query only through the
        /// alternating name/value pairs in parameters.
        /// </summary>
        private List<M_WapForum_Class> Select(string where, params object[] parameters)
        {
            List<M_WapForum_Class> list = new List<M_WapForum_Class>();
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand("SELECT Id, ClassId, Name FROM WapForum_Class " + where, conn))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    // For example, ("@Id", 5) binds @Id = 5 at i = 0, and the loop ends at i = 2.
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                }
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // as string yields null for a DB NULL Name instead of throwing.
                        list.Add(new M_WapForum_Class(Convert.ToInt32(reader["Id"]), Convert.ToInt32(reader["ClassId"]), reader["Name"] as string));
                    }
                }
            }
            return list;
        }

        private int Execute(string sql, M_WapForum_Class model)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Id", model.Id);
                cmd.Parameters.AddWithValue("@ClassId", model.ClassId);
                cmd.Parameters.AddWithValue("@Name", model.Name);
                // The scalar is the value of the trailing SELECT that each caller's SQL ends with.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}
