/*
 * Creates the local SQLite database file Banco.db, with its four tables, only when the file does
 * not exist yet: login credentials per origin, an updater download entry, WhatsApp messages and
 * WhatsApp drafts. The existence check and the connection string both name Banco.db relative to
 * the working directory, so they refer to the same file. The result is true only when the file was
 * created and the schema ran; an existing file or any failure returns false.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SQLite;

namespace DAO
{
    public class Banco
    {
        /// <summary>
        /// Connection string for the database file; it must name the same file as nomebanco.
        /// </summary>
        private static string conexao = "Data Source=Banco.db";
        /// <summary>
        /// File name used for the existence check and for CreateFile.
        /// </summary>
        private static string nomebanco = "Banco.db";

        public static bool criarBanco()
        {
            // An existing file is left untouched, even if some tables are absent;
            // Login.criarTabelaLogin can add LOGIN on its own.
            if (!File.Exists(nomebanco))
            {
                SQLiteConnection con = new SQLiteConnection(conexao);
                try
                {
                    // CreateFile makes an empty database file before the connection opens it.
                    SQLiteConnection.CreateFile(nomebanco);

                    con.Open();
                    StringBuilder builder = new StringBuilder();
                    // The LOGIN definition here matches the one in Login.criarTabelaLogin, and IF
                    // NOT EXISTS lets either run first.
                    builder.Append("CREATE TABLE IF NOT EXISTS LOGIN ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                    builder.Append("[ORIGEM] VARCHAR(255), ");
                    builder.Append("[EMAIL] VARCHAR(255), ");
                    builder.Append("[SENHA] VARCHAR(50) );");
                    builder.Append("CREATE TABLE IF NOT EXISTS UPDATER ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                    builder.Append("[BAIXAR] VARCHAR(255) );");
                    builder.Append("CREATE TABLE IF NOT EXISTS WHATSAPP_MENSAGEM ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                    builder.Append("[UUID] VARCHAR(255), ");
                    builder.Append("[REMETENTE] VARCHAR(255), ");
                    builder.Append("[DESTINATARIO] VARCHAR(255), ");
                    builder.Append("[MENSAGEM] VARCHAR(255), ");
                    builder.Append("[DATA] VARCHAR(255), ");
                    builder.Append("[ORIGEM] VARCHAR(255), ");
                    builder.Append("[SYNC] VARCHAR(255), ");
                    builder.Append("[TIPO] VARCHAR(50) );");
                    builder.Append("CREATE TABLE IF NOT EXISTS WHATSAPP_RASCUNHO ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                    builder.Append("[UUID] VARCHAR(255), ");
                    builder.Append("[MENSAGEM] TEXT, ");
                    builder.Append("[DATA] VARCHAR(255), ");
                    builder.Append("[SYNC] VARCHAR(255), ");
                    builder.Append("[TIPO] VARCHAR(50) );");
                    // All four CREATE statements are separated by semicolons and run in one
                    // ExecuteNonQuery call.
                    SQLiteCommand sql = new SQLiteCommand(builder.ToString(), con);
                    sql.ExecuteNonQuery();
                    con.Close();
                    // Forces a collection and waits for finalizers, so unreferenced objects are
                    // finalized before returning.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    sql.Dispose();
                    return true;
                }
                catch
                {
                    // If CreateFile succeeded before the failure, the file now exists, so later
                    // calls return false at the existence check.
                    con.Close();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
