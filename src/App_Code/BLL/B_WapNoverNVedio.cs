/*
 * Stores content records of several kinds in the single table WapNoverNVedio of the SiteDb SQLite
 * database, using Type to tell the kinds apart. Lookups pass a SQL tail and name/value pairs to
 * Select, which opens a connection per call, binds the pairs and copies each row's five columns
 * into a new model. Writes go through Execute, which binds all five properties and returns the
 * statement's final scalar: last_insert_rowid() for inserts, changes() for updates and deletes.
 * Name lookups also filter by Type, so one name can exist under two types.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Mono.Data.Sqlite;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// WAP 其他内容（表 WapNoverNVedio）的增删改查，存于 SQLite。
    /// </summary>
    public class B_WapNoverNVedio
    {
        public M_WapNoverNVedio GetSelectByid(int id)
        {
            // Null when no record has this Id, whatever its type.
            List<M_WapNoverNVedio> list = this.Select("WHERE Id = @Id", "@Id", id);
            return list.Count > 0 ? list[0] : null;
        }

        public M_WapNoverNVedio GetSelectByName(string name, string type)
        {
            // Four arguments make two pairs, @Name and @Type. A row named "x" of type A is not
            // found when type B is asked for.
            List<M_WapNoverNVedio> list = this.Select("WHERE Name = @Name AND Type = @Type", "@Name", name, "@Type", type);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 某一类型的全部记录，按 Id 排序；没有记录时返回空列表。
        /// </summary>
        public List<M_WapNoverNVedio> GetSelectType(string type)
        {
            // Type is compared with =, so under SQLite's default collation it must match exactly,
            // including case.
            return this.Select("WHERE Type = @Type ORDER BY Id", "@Type", type);
        }

        /// <summary>
        /// 返回新记录的 Id。
        /// </summary>
        public int GetInsert(M_WapNoverNVedio model)
        {
            // The new row's Id is returned. Id itself is bound but not read here.
            return this.Execute("INSERT INTO WapNoverNVedio (Name, Url, Type, Content) VALUES (@Name, @Url, @Type, @Content); SELECT last_insert_rowid();", model);
        }

        public bool GetUpdate(M_WapNoverNVedio model)
        {
            // All four columns are overwritten, so the model must carry the full record. The
            // result is false when no row has model.Id.
            return this.Execute("UPDATE WapNoverNVedio SET Name = @Name, Url = @Url, Type = @Type, Content = @Content WHERE Id = @Id; SELECT changes();", model) > 0;
        }

        public bool GetDelete(int id)
        {
            // Only Id is set. The other bound properties stay null, and the DELETE does not read
            // them.
            return this.Execute("DELETE FROM WapNoverNVedio WHERE Id = @Id; SELECT changes();", new M_WapNoverNVedio { Id = id }) > 0;
        }

        private static SqliteConnection Open()
        {
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["SiteDb"].ConnectionString);
            conn.Open();
            return conn;
        }

        private List<M_WapNoverNVedio> Select(string where, params object[] parameters)
        {
            List<M_WapNoverNVedio> list = new List<M_WapNoverNVedio>();
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand("SELECT Id, Name, Url, Type, Content FROM WapNoverNVedio " + where, conn))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                }
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each text column goes through as string, so a DB NULL becomes null
                        // rather than throwing.
                        M_WapNoverNVedio model = new M_WapNoverNVedio();
                        model.Id = Convert.ToInt32(reader["Id"]);
                        model.Name = reader["Name"] as string;
                        model.Url = reader["Url"] as string;
                        model.Type = reader["Type"] as string;
                        model.Content = reader["Content"] as string;
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        private int Execute(string sql, M_WapNoverNVedio model)
        {
            using (SqliteConnection conn = Open())
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                // All five parameters are bound for every statement, so insert, update and delete
                // share this one method.
                cmd.Parameters.AddWithValue("@Id", model.Id);
                cmd.Parameters.AddWithValue("@Name", model.Name);
                cmd.Parameters.AddWithValue("@Url", model.Url);
                cmd.Parameters.AddWithValue("@Type", model.Type);
                cmd.Parameters.AddWithValue("@Content", model.Content);
                // The value comes from the SELECT that ends each caller's SQL.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }
}
