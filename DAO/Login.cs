/*
 * Keeps one email and password per origin string in the LOGIN table of Banco.db. Each method opens
 * its own connection, runs parameterized commands against LOGIN, closes the connection and forces
 * a garbage collection. Failures inside the try blocks come back as false or as an empty DataTable
 * rather than as exceptions. salvarLogin reads before it writes: it searches by origin and then
 * inserts or updates. As a result, rows saved through it stay at one per origin, which buscarLogin
 * reads back and limparLogin deletes.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;

namespace DAO
{
    public class Login
    {
        private static string conexao = "Data Source=Banco.db";

        public static bool criarTabelaLogin()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                // A freshly constructed connection is closed, so this always opens it here.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                StringBuilder builder = new StringBuilder();
                // Same definition as in Banco.criarBanco; IF NOT EXISTS makes the call a no-op
                // when the table is already there.
                builder.Append("CREATE TABLE IF NOT EXISTS LOGIN ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                builder.Append("[ORIGEM] VARCHAR(255), ");
                builder.Append("[EMAIL] VARCHAR(255), ");
                builder.Append("[SENHA] VARCHAR(50) );");
                SQLiteCommand sql = new SQLiteCommand(builder.ToString(), con);
                sql.ExecuteNonQuery();
                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                sql.Dispose();
                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }

        public static DataTable buscarLogin(string origem)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // All columns are returned, so callers can read ID, ORIGEM, EMAIL and SENHA by
                // name.
                SQLiteCommand sql = new SQLiteCommand("SELECT * FROM LOGIN where ORIGEM = @ORIGEM", con);
                sql.Parameters.AddWithValue("ORIGEM", origem);
                DataTable dt = new DataTable();
                SQLiteDataReader dr = sql.ExecuteReader();
                // Load reads every matching row; with no match the table has columns but zero
                // rows.
                dt.Load(dr);
                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                sql.Dispose();
                return dt;
            }
            catch
            {
                // On error the returned table has no columns at all, unlike the no-match case,
                // which has columns but no rows.
                con.Close();
                DataTable dt = new DataTable();
                return dt;
            }
        }

        public static bool limparLogin(string origem)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Deletes every row with this origin; when no row matches, it still returns true.
                SQLiteCommand sql = new SQLiteCommand("DELETE FROM LOGIN where ORIGEM = @ORIGEM", con);
                sql.Parameters.AddWithValue("ORIGEM", origem);
                sql.ExecuteNonQuery();
                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                sql.Dispose();
                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }

        public static bool salvarLogin(string email, string senha, string origem)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            // The connection opens and the command is built before the try, so failures in these
            // steps reach the caller as exceptions.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            SQLiteCommand sql = new SQLiteCommand("SELECT * FROM LOGIN where ORIGEM = @ORIGEM", con);
            sql.Parameters.AddWithValue("ORIGEM", origem);
            DataTable dt = new DataTable();
            try
            {
                SQLiteDataReader dr = sql.ExecuteReader();
                dt.Load(dr);
                sql.Dispose();
                // Example: no row for origin "app" leads to an INSERT; an existing row with ID 3
                // leads to an UPDATE of ID 3.
                if (dt.Rows.Count == 0)
                {
                    SQLiteCommand sql2 = new SQLiteCommand("INSERT INTO LOGIN (ORIGEM, EMAIL, SENHA) VALUES (@ORIGEM, @EMAIL, @SENHA)", con);
                    sql2.Parameters.AddWithValue("ORIGEM", origem);
                    sql2.Parameters.AddWithValue("EMAIL", email);
                    sql2.Parameters.AddWithValue("SENHA", senha);
                    sql2.ExecuteNonQuery();
                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    sql2.Dispose();
                    return true;
                }
                else
                {
                    // ORIGEM is rewritten with the same value it was matched on, and only EMAIL
                    // and SENHA actually change.
                    SQLiteCommand sql2 = new SQLiteCommand("UPDATE LOGIN SET ORIGEM = @ORIGEM, EMAIL = @EMAIL, SENHA = @SENHA WHERE ID = @ID", con);
                    // The first row of the lookup is the one updated; any other rows with the same
                    // origin are left as they are.
                    sql2.Parameters.AddWithValue("ID", dt.Rows[0]["ID"]);
                    sql2.Parameters.AddWithValue("ORIGEM", origem);
                    sql2.Parameters.AddWithValue("EMAIL", email);
                    sql2.Parameters.AddWithValue("SENHA", senha);
                    sql2.ExecuteNonQuery();
                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    sql2.Dispose();
                    return true;
                }
            }
            catch
            {
                // Returns false on any failure after the lookup started.
                con.Close();
                return false;
            }
        }
    }
}
