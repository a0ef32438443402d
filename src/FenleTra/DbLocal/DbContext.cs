/*
 * Keeps the signed-in member in a SQLite file under the local app-data folder. Every call opens a
 * fresh connection, makes sure the folder and the Usuario table exist, works, and disposes the
 * connection. SaveUsuario clears the table before inserting, so at most one member is ever stored.
 */
using FenleTra.Models;
using SQLite;
using System;
using System.IO;

namespace FenleTra.DbLocal
{
    /// <summary>The app's local database, a file in the app-data folder: the signed-in member.</summary>
    public class DbContext
    {
        SQLiteConnection Open()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "FenleTra");
            Directory.CreateDirectory(folder);
            var db = new SQLiteConnection(Path.Combine(folder, "fenletra.db3"));
            // With SQLite-net, CreateTable creates the table only when it is missing, so calling
            // it on every open is harmless.
            db.CreateTable<Usuario>();
            return db;
        }

        public Usuario GetUsuario()
        {
            // On an empty table FirstOrDefault returns null; callers that read fields straight
            // away then throw.
            using (var db = Open())
                return db.Table<Usuario>().FirstOrDefault();
        }

        public void SaveUsuario(Usuario usuario)
        {
            using (var db = Open())
            {
                db.DeleteAll<Usuario>();
                db.Insert(usuario);
            }
        }
    }
}
