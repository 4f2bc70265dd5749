/*
 * Keeps scraped lead data in a local SQLite file across three tables: EXTRATOR_CONFIG holds paging
 * cursors, EXTRATOR_LISTA holds list names, and EXTRATOR_LEADS holds lead profiles. Every static
 * method opens its own connection from the shared connection string, runs one statement or one
 * lookup followed by an insert or update, closes the connection, forces a garbage collection, and
 * then disposes the command. The criar methods must run before any save or search, because none of
 * the other methods creates a table. Errors are caught and turned into false, an empty DataTable
 * or an empty string.
 */
namespace DAO
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Text;

    public class Extrator
    {
        /// <summary>
        /// The relative path is resolved against the process's working directory, so starting the
        /// program from another folder opens or creates a different Banco.db file.
        /// </summary>
        private static string conexao = "Data Source=Banco.db";

        /// <summary>
	        /// Cria a tabela no Banco de dados caso não exista,  retorna TRUE caso tudo corra bem e caso aconteça algum erro retorna FALSE
        /// </summary>
        /// <returns></returns>
        public static bool criarTabelaExtratorConfig()
        {
            // The connection is opened just before the statement runs. If Open throws, the catch
            // still calls Close, which has no effect on a connection that never opened.
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                StringBuilder sQL = new StringBuilder();

                // IF NOT EXISTS makes repeated calls harmless, and an existing table keeps its old
                // columns. SQLite does not enforce the VARCHAR(255) length, so every value is
                // stored as text of any length.
                sQL.Append("CREATE TABLE IF NOT EXISTS EXTRATOR_CONFIG ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                sQL.Append("[USERNAME] VARCHAR(255), ");
                sQL.Append("[TYPE] VARCHAR(255), ");
                sQL.Append("[TOTAL] VARCHAR(255), ");
                sQL.Append("[NEXTMAXID] VARCHAR(255) );");

                SQLiteCommand cmd = new SQLiteCommand(sQL.ToString(), con);
                cmd.ExecuteNonQuery();

                con.Close();
                // Forces a collection and waits for finalizers, so that SQLite objects left
                // undisposed, such as the command at this point, are finalized before the method
                // returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                cmd.Dispose();

                return true;
            }
            catch
            {
                // Any failure, whether opening the file or running the DDL, is swallowed here, and
                // the caller only sees false.
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Creates the list-name table. salvarLista and the buscarLista methods depend on it, and
        /// buscarLeads filters leads by the lista value stored for each lead.
        /// </summary>
        public static bool criarTabelaExtratorLista()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                StringBuilder sQL = new StringBuilder();

                // Each list gets only an auto-increment ID and a NOME. Nothing makes NOME unique,
                // so salvarLista's lookup before insert is what prevents duplicate names.
                sQL.Append("CREATE TABLE IF NOT EXISTS EXTRATOR_LISTA ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                sQL.Append("[NOME] VARCHAR(255) );");

                SQLiteCommand cmd = new SQLiteCommand(sQL.ToString(), con);
                cmd.ExecuteNonQuery();

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                cmd.Dispose();

                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Creates the lead table read and written by salvarLead, buscarLeads, buscarLeadsUID and
        /// buscarBioUID.
        /// </summary>
        public static bool criarTabelaExtratorLeads()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                StringBuilder sQL = new StringBuilder();

                // Flags such as IsBusiness and IsVerified are stored as text. buscarLeads
                // therefore compares IsBusiness to the exact string 'True', so callers must save
                // booleans in that exact form.
                sQL.Append("CREATE TABLE IF NOT EXISTS EXTRATOR_LEADS ([ID] INTEGER PRIMARY KEY AUTOINCREMENT, ");
                sQL.Append("[UID] VARCHAR(255), ");
                sQL.Append("[RsltUserName] VARCHAR(255), ");
                sQL.Append("[FullName] VARCHAR(255), ");
                sQL.Append("[phone] VARCHAR(255), ");
                sQL.Append("[Email] VARCHAR(255), ");
                sQL.Append("[IsBusiness] VARCHAR(255), ");
                sQL.Append("[Category] VARCHAR(255), ");
                sQL.Append("[AddressStreet] VARCHAR(255), ");
                sQL.Append("[CityName] VARCHAR(255), ");
                sQL.Append("[ZipCode] VARCHAR(255), ");
                sQL.Append("[Latitude] VARCHAR(255), ");
                sQL.Append("[Longitude] VARCHAR(255), ");
                sQL.Append("[BusinessContactMethod] VARCHAR(255), ");
                sQL.Append("[DirectMessaging] VARCHAR(255), ");
                sQL.Append("[ExternalUrl] VARCHAR(255), ");
                sQL.Append("[Biography] VARCHAR(255), ");
                sQL.Append("[FollowingTagCount] VARCHAR(255), ");
                sQL.Append("[FollowingCount] VARCHAR(255), ");
                sQL.Append("[FollowerCount] VARCHAR(255), ");
                sQL.Append("[IsVerified] VARCHAR(255), ");
                sQL.Append("[IsPrivate] VARCHAR(255), ");
                sQL.Append("[MediaCount] VARCHAR(255), ");
                sQL.Append("[UsertagsCount] VARCHAR(255), ");
                // The lista column ties a lead to a list value. buscarLeads treats a NULL lista as
                // excluded when no specific list is asked for.
                sQL.Append("[lista] VARCHAR(255));");

                SQLiteCommand cmd = new SQLiteCommand(sQL.ToString(), con);
                cmd.ExecuteNonQuery();

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                cmd.Dispose();

                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Apaga a tabela no Banco de dados,  retorna TRUE caso tudo corra bem e caso aconteça algum erro retorna FALSE
        /// </summary>
        /// <returns></returns>
        public static bool dropTabelaExtratorLeads()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                StringBuilder sQL = new StringBuilder();
                // Without IF EXISTS this statement fails when the table is absent, and the method
                // returns false in that case. A successful drop deletes every stored lead, and
                // criarTabelaExtratorLeads must run again before leads can be saved.
                sQL.Append("DROP TABLE EXTRATOR_LEADS;");

                SQLiteCommand cmd = new SQLiteCommand(sQL.ToString(), con);
                cmd.ExecuteNonQuery();

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                cmd.Dispose();

                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Drops the cursor table. It behaves like dropTabelaExtratorLeads, and saving cursors
        /// again requires a new call to criarTabelaExtratorConfig.
        /// </summary>
        public static bool dropTabelaExtratorConfig()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }

                StringBuilder sQL = new StringBuilder();
                // Fails and returns false if EXTRATOR_CONFIG does not exist. On success every
                // saved cursor is lost.
                sQL.Append("DROP TABLE EXTRATOR_CONFIG;");

                SQLiteCommand cmd = new SQLiteCommand(sQL.ToString(), con);
                cmd.ExecuteNonQuery();

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                cmd.Dispose();

                return true;
            }
            catch
            {
                con.Close();
                return false;
            }
        }

        /// <summary>
	        /// Método responsável por salvar o histórico de LEADS
        /// </summary>
        /// <returns></returns>
        public static bool salvarLead(
            
            string UID, 
            string RsltUserName,
            string FullName,
            string phone,
            string Email,
            string IsBusiness,
            string Category,
            string AddressStreet,
            string CityName,
            string ZipCode,
            string Latitude,
            string Longitude,
            string BusinessContactMethod,
            string DirectMessaging,
            string ExternalUrl,
            string Biography,
            string FollowingTagCount,
            string FollowingCount,
            string FollowerCount,
            string IsVerified,
            string IsPrivate,
            string MediaCount,
            string UsertagsCount,
            string lista
            )
        {
            // Open runs before the try block, so a failure to open the file reaches the caller as
            // an exception instead of a false return.
            System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(conexao);
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // RsltUserName is the upsert key. A lead found again under the same user name
            // overwrites its row rather than adding a second one.
            SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_LEADS WHERE RsltUserName = @RsltUserName", con);
            sqlClienteBuscar.Parameters.AddWithValue("RsltUserName", RsltUserName);

            DataTable dtCliente = new DataTable();

            try
            {
                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);
                // The reader is fully consumed by Load before the insert or update runs on the
                // same connection.
                sqlClienteBuscar.Dispose();

                

                //CASO O TOTAL DE LINHAS SEJA IGUAL A 0 FAZ UM INSERT, CASO CONTRÁRIO FAZ UM UPDATE
                if (dtCliente.Rows.Count == 0)
                {
                    // Every column except ID comes from a named parameter. The parameters below
                    // are matched by name, so the order in which they are added does not matter.
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("INSERT INTO EXTRATOR_LEADS (UID, RsltUserName, FullName, phone, Email, IsBusiness, Category, AddressStreet, CityName, ZipCode, Latitude, Longitude, BusinessContactMethod, DirectMessaging, ExternalUrl, Biography, FollowingTagCount, FollowingCount, FollowerCount, IsVerified, IsPrivate, MediaCount, UsertagsCount,lista) VALUES (@UID, @RsltUserName, @FullName, @phone, @Email, @IsBusiness, @Category, @AddressStreet, @CityName, @ZipCode, @Latitude, @Longitude, @BusinessContactMethod, @DirectMessaging, @ExternalUrl, @Biography, @FollowingTagCount, @FollowingCount, @FollowerCount, @IsVerified, @IsPrivate, @MediaCount, @UsertagsCount, @lista)", con);

                    sqlCliente.Parameters.AddWithValue("UID", UID);
                    sqlCliente.Parameters.AddWithValue("RsltUserName", RsltUserName);
                    sqlCliente.Parameters.AddWithValue("FullName", FullName);
                    sqlCliente.Parameters.AddWithValue("phone", phone);
                    sqlCliente.Parameters.AddWithValue("Email", Email);
                    sqlCliente.Parameters.AddWithValue("IsBusiness", IsBusiness);
                    sqlCliente.Parameters.AddWithValue("Category", Category);
                    sqlCliente.Parameters.AddWithValue("AddressStreet", AddressStreet);
                    sqlCliente.Parameters.AddWithValue("CityName", CityName);
                    sqlCliente.Parameters.AddWithValue("ZipCode", ZipCode);
                    sqlCliente.Parameters.AddWithValue("Latitude", Latitude);
                    sqlCliente.Parameters.AddWithValue("Longitude", Longitude);
                    sqlCliente.Parameters.AddWithValue("BusinessContactMethod", BusinessContactMethod);
                    sqlCliente.Parameters.AddWithValue("DirectMessaging", DirectMessaging);
                    sqlCliente.Parameters.AddWithValue("ExternalUrl", ExternalUrl);
                    sqlCliente.Parameters.AddWithValue("Biography", Biography);
                    sqlCliente.Parameters.AddWithValue("FollowingTagCount", FollowingTagCount);
                    sqlCliente.Parameters.AddWithValue("FollowingCount", FollowingCount);
                    sqlCliente.Parameters.AddWithValue("FollowerCount", FollowerCount);
                    sqlCliente.Parameters.AddWithValue("IsVerified", IsVerified);
                    sqlCliente.Parameters.AddWithValue("IsPrivate", IsPrivate);
                    sqlCliente.Parameters.AddWithValue("MediaCount", MediaCount);
                    sqlCliente.Parameters.AddWithValue("UsertagsCount", UsertagsCount);
                    sqlCliente.Parameters.AddWithValue("lista", lista);
                                        
                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
                else
                {
                    // Rewrites every column of the matched row, including lista. A lead saved
                    // again under a different list moves to that list instead of appearing in
                    // both.
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("UPDATE EXTRATOR_LEADS SET UID = @UID, RsltUserName = @RsltUserName, FullName = @FullName, phone = @phone, Email = @Email, IsBusiness = @IsBusiness, Category = @Category, AddressStreet = @AddressStreet, CityName = @CityName, ZipCode = @ZipCode, Latitude = @Latitude, Longitude = @Longitude, BusinessContactMethod = @BusinessContactMethod, DirectMessaging = @DirectMessaging, ExternalUrl = @ExternalUrl, Biography = @Biography, FollowingTagCount = @FollowingTagCount, FollowingCount = @FollowingCount, FollowerCount = @FollowerCount, IsVerified = @IsVerified, IsPrivate = @IsPrivate, MediaCount = @MediaCount, UsertagsCount = @UsertagsCount, lista = @lista WHERE ID = @ID", con);

                    // Only the first matching row is updated. If two rows share a RsltUserName,
                    // for example IDs 4 and 9, only the one returned first is changed and the
                    // other keeps its old data.
                    sqlCliente.Parameters.AddWithValue("ID", dtCliente.Rows[0]["ID"]);
                    sqlCliente.Parameters.AddWithValue("UID", UID);
                    sqlCliente.Parameters.AddWithValue("RsltUserName", RsltUserName);
                    sqlCliente.Parameters.AddWithValue("FullName", FullName);
                    sqlCliente.Parameters.AddWithValue("phone", phone);
                    sqlCliente.Parameters.AddWithValue("Email", Email);
                    sqlCliente.Parameters.AddWithValue("IsBusiness", IsBusiness);
                    sqlCliente.Parameters.AddWithValue("Category", Category);
                    sqlCliente.Parameters.AddWithValue("AddressStreet", AddressStreet);
                    sqlCliente.Parameters.AddWithValue("CityName", CityName);
                    sqlCliente.Parameters.AddWithValue("ZipCode", ZipCode);
                    sqlCliente.Parameters.AddWithValue("Latitude", Latitude);
                    sqlCliente.Parameters.AddWithValue("Longitude", Longitude);
                    sqlCliente.Parameters.AddWithValue("BusinessContactMethod", BusinessContactMethod);
                    sqlCliente.Parameters.AddWithValue("DirectMessaging", DirectMessaging);
                    sqlCliente.Parameters.AddWithValue("ExternalUrl", ExternalUrl);
                    sqlCliente.Parameters.AddWithValue("Biography", Biography);
                    sqlCliente.Parameters.AddWithValue("FollowingTagCount", FollowingTagCount);
                    sqlCliente.Parameters.AddWithValue("FollowingCount", FollowingCount);
                    sqlCliente.Parameters.AddWithValue("FollowerCount", FollowerCount);
                    sqlCliente.Parameters.AddWithValue("IsVerified", IsVerified);
                    sqlCliente.Parameters.AddWithValue("IsPrivate", IsPrivate);
                    sqlCliente.Parameters.AddWithValue("MediaCount", MediaCount);
                    sqlCliente.Parameters.AddWithValue("UsertagsCount", UsertagsCount);
                    sqlCliente.Parameters.AddWithValue("lista", lista);

                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
            }
            catch
            {
                // Catches failures from the lookup, the insert or the update. The caller only
                // receives false and is not told which step failed.
                con.Close();
                return false;
            }
        }


        //CONFIGURAÇÃO, INSERE UMA OU ATUALIZA OUTRA
        public static bool salvarNextMaxId(
            string username,
            string type,
            string total,
            string NextMaxId
            )
        {
            // As in salvarLead, opening happens outside the try block, so an open failure
            // propagates as an exception.
            System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(conexao);
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // A cursor is identified by the combination of USERNAME, TYPE and TOTAL. The same user
            // with a different TYPE or TOTAL gets a separate row, and buscarNextMaxId must be
            // called with the same three values to read it back.
            SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_CONFIG WHERE USERNAME = @USERNAME AND  TYPE = @TYPE AND  TOTAL = @TOTAL", con);
            sqlClienteBuscar.Parameters.AddWithValue("USERNAME", username);
            sqlClienteBuscar.Parameters.AddWithValue("TYPE", type);
            sqlClienteBuscar.Parameters.AddWithValue("TOTAL", total);

            DataTable dtCliente = new DataTable();

            try
            {
                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);
                sqlClienteBuscar.Dispose();



                //CASO O TOTAL DE LINHAS SEJA IGUAL A 0 FAZ UM INSERT, CASO CONTRÁRIO FAZ UM UPDATE
                if (dtCliente.Rows.Count == 0)
                {
                    // A new combination is inserted with its first NEXTMAXID. Later calls with the
                    // same three values take the update branch instead.
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("INSERT INTO EXTRATOR_CONFIG (USERNAME, TYPE, TOTAL, NEXTMAXID) VALUES (@USERNAME, @TYPE, @TOTAL, @NEXTMAXID)", con);

                    sqlCliente.Parameters.AddWithValue("USERNAME", username);
                    sqlCliente.Parameters.AddWithValue("NEXTMAXID", NextMaxId);
                    sqlCliente.Parameters.AddWithValue("TYPE", type);
                    sqlCliente.Parameters.AddWithValue("TOTAL", total);

                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
                else
                {
                    // USERNAME, TYPE and TOTAL are written back with the values they were matched
                    // on, so in effect only NEXTMAXID changes. For example, saving ("ana", "x",
                    // "100", "B") over an existing row holding "A" leaves one row whose NEXTMAXID
                    // is "B".
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("UPDATE EXTRATOR_CONFIG SET USERNAME = @USERNAME, TYPE = @TYPE, TOTAL = @TOTAL, NEXTMAXID = @NEXTMAXID WHERE ID = @ID", con);

                    sqlCliente.Parameters.AddWithValue("ID", dtCliente.Rows[0]["ID"]);
                    sqlCliente.Parameters.AddWithValue("USERNAME", username);
                    sqlCliente.Parameters.AddWithValue("NEXTMAXID", NextMaxId);
                    sqlCliente.Parameters.AddWithValue("TYPE", type);
                    sqlCliente.Parameters.AddWithValue("TOTAL", total);
                    
                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
            }
            catch
            {
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Registers a list name if it is not already stored. Calling it twice with "Clientes"
        /// leaves a single row and returns true both times.
        /// </summary>
        public static bool salvarLista(
            string nome
            )
        {
            System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(conexao);
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            // The name lookup is an exact, case-sensitive text match under SQLite's default
            // collation, so "clientes" and "Clientes" become two separate lists.
            SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_LISTA WHERE NOME = @NOME", con);
            sqlClienteBuscar.Parameters.AddWithValue("NOME", nome);

            DataTable dtCliente = new DataTable();

            try
            {
                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);
                sqlClienteBuscar.Dispose();

                //CASO O TOTAL DE LINHAS SEJA IGUAL A 0 FAZ UM INSERT, CASO CONTRÁRIO FAZ UM UPDATE
                if (dtCliente.Rows.Count == 0)
                {
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("INSERT INTO EXTRATOR_LISTA (NOME) VALUES (@NOME)", con);

                    sqlCliente.Parameters.AddWithValue("NOME", nome);

                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
                else
                {
                    // The update sets NOME to the same value it was matched on, so an existing
                    // name is left as it is. Only the true return signals success.
                    System.Data.SQLite.SQLiteCommand sqlCliente = new System.Data.SQLite.SQLiteCommand("UPDATE EXTRATOR_LISTA SET NOME = @NOME WHERE ID = @ID", con);

                    sqlCliente.Parameters.AddWithValue("ID", dtCliente.Rows[0]["ID"]);
                    sqlCliente.Parameters.AddWithValue("NOME", nome);
                   
                    sqlCliente.ExecuteNonQuery();

                    con.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                    sqlCliente.Dispose();

                    return true;
                }
            }
            catch
            {
                con.Close();
                return false;
            }
        }
        /// <summary>
        /// Returns every list row with its ID and NOME columns. A failure returns an empty table,
        /// which the caller cannot tell apart from having no lists.
        /// </summary>
        public static DataTable buscarListas()
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_LISTA", con);

                DataTable dtCliente = new DataTable();

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);

                // The reader was fully consumed by Load, so closing here does not cut off any
                // rows.
                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return dtCliente;
            }
            catch (Exception)
            {
                con.Close();
                // A fresh table with no columns is returned on error, so callers that read columns
                // by name will find none.
                return new DataTable();
            }
        }
        /// <summary>
        /// Gives the same result as the lookup inside salvarLista: zero rows if the name is new, or
        /// one row per stored match.
        /// </summary>
        public static DataTable buscarListasPorNome(string nome)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_LISTA WHERE NOME = @NOME", con);
                sqlClienteBuscar.Parameters.AddWithValue("NOME", nome);

                DataTable dtCliente = new DataTable();

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return dtCliente;
            }
            catch (Exception)
            {
                con.Close();
                return new DataTable();
            }
        }
        /// <summary>
        /// Builds the lead query from optional filters. The value "0" for lista means all leads
        /// that have any list. The email and telefone flags require non-empty contact fields, and
        /// only the exact string "True" for business restricts results to business accounts.
        /// </summary>
        public static DataTable buscarLeads(string lista, bool email, bool telefone, string business)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {

                // The default clause keeps only leads whose lista is not NULL. Because the later
                // filters start with AND, one of the two WHERE clauses must always come first.
                string listaStr = " WHERE lista NOT NULL ";
                string emailStr = " ";
                string telefoneStr = " ";
                string businessStr = " ";

                // A specific list is bound as a parameter instead of being concatenated into the
                // SQL. The check is repeated at 576 so that the parameter is added only when the
                // placeholder exists.
                if(lista != "0")
                {
                    listaStr = " WHERE lista = @lista";
                }

                if (email)
                {
                    // A NULL Email makes the comparison NULL, so this filter drops both empty and
                    // NULL emails. The phone filter behaves the same way.
                    emailStr = " AND Email <> '' ";
                }

                if (telefone)
                {
                    telefoneStr = " AND phone <> '' ";
                }

                // Any other value, including "False" or "", applies no business filter at all, so
                // those results also contain non-business leads.
                if (business == "True")
                {
                    businessStr = " AND IsBusiness = 'True' ";
                }
                
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Biography is left out of the column list, and buscarBioUID fetches it per lead.
                // For example, lista "3" with email=true, telefone=false and business "True"
                // yields WHERE lista = @lista AND Email <> '' AND IsBusiness = 'True'.
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT UID, RsltUserName, FullName, phone, Email, IsBusiness, Category, AddressStreet, CityName, ZipCode, Latitude, Longitude, BusinessContactMethod, DirectMessaging, ExternalUrl, FollowingTagCount, FollowingCount, FollowerCount, IsVerified, IsPrivate, MediaCount, UsertagsCount, lista FROM EXTRATOR_LEADS " + listaStr + " " + emailStr + " " + telefoneStr + " " + businessStr, con);
                if (lista != "0")
                {
                    sqlClienteBuscar.Parameters.AddWithValue("lista", lista);
                }

                DataTable dtCliente = new DataTable();

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return dtCliente;
            }
            catch (Exception)
            {
                con.Close();
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns the same columns as buscarLeads for one UID. Since UID has no unique constraint,
        /// the table can hold several rows if the same UID was saved under different user names.
        /// </summary>
        public static DataTable buscarLeadsUID(string UID)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Biography is again omitted from the columns, so callers that need it must call
                // buscarBioUID.
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT UID, RsltUserName, FullName, phone, Email, IsBusiness, Category, AddressStreet, CityName, ZipCode, Latitude, Longitude, BusinessContactMethod, DirectMessaging, ExternalUrl, FollowingTagCount, FollowingCount, FollowerCount, IsVerified, IsPrivate, MediaCount, UsertagsCount, lista FROM EXTRATOR_LEADS WHERE UID = @UID", con);
                sqlClienteBuscar.Parameters.AddWithValue("UID", UID);

                DataTable dtCliente = new DataTable();

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return dtCliente;
            }
            catch (Exception)
            {
                con.Close();
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns the Biography of the lead with the given UID. If several rows share the UID, the
        /// last one read wins, and no match or any error yields "".
        /// </summary>
        public static string buscarBioUID(string UID)
        {
            // Declared outside the try block so the catch can return whatever was read before the
            // failure, which is "" if nothing was read.
            string retorno = "";
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT Biography FROM EXTRATOR_LEADS WHERE UID = @UID", con);
                sqlClienteBuscar.Parameters.AddWithValue("UID", UID);

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();

                while (leitor.Read())
                {
                    // A NULL Biography reads as "", so the reader still runs to its end and
                    // releases its lock on the database.
                    retorno = leitor["Biography"].ToString();
                }

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return retorno;
            }
            catch (Exception)
            {
                con.Close();
                return retorno;
            }
        }
        /// <summary>
        /// Looks up a list's name from its ID. It returns "" when no row matches or when the read
        /// fails.
        /// </summary>
        public static string buscarListaNome(string id)
        {
            string retorno = "";
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT NOME FROM EXTRATOR_LISTA WHERE ID = @ID", con);
                // The ID arrives as text. Because the ID column has integer affinity, SQLite
                // converts a numeric string before comparing, so "3" matches row 3.
                sqlClienteBuscar.Parameters.AddWithValue("ID", id);

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();

                while (leitor.Read())
                {
                    // A direct cast is used instead of ToString. A NULL NOME would throw here, and
                    // the catch would then return the "" set above.
                    retorno = (string)leitor["NOME"];
                }

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return retorno;
            }
            catch (Exception)
            {
                con.Close();
                return retorno;
            }
        }
        /// <summary>
        /// Reads the saved cursor for the same USERNAME, TYPE and TOTAL key used by
        /// salvarNextMaxId. Zero rows means no cursor has been saved yet, and the caller takes the
        /// NEXTMAXID column from the first row.
        /// </summary>
        public static DataTable buscarNextMaxId(string username, string type, string total)
        {
            SQLiteConnection con = new SQLiteConnection(conexao);
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // The WHERE clause must stay identical to the one in salvarNextMaxId. Otherwise a
                // cursor that was saved would no longer be found here.
                SQLiteCommand sqlClienteBuscar = new SQLiteCommand("SELECT * FROM EXTRATOR_CONFIG WHERE USERNAME = @USERNAME AND  TYPE = @TYPE AND  TOTAL = @TOTAL", con);
                sqlClienteBuscar.Parameters.AddWithValue("USERNAME", username);
                sqlClienteBuscar.Parameters.AddWithValue("TYPE", type);
                sqlClienteBuscar.Parameters.AddWithValue("TOTAL", total);

                DataTable dtCliente = new DataTable();

                SQLiteDataReader leitor = sqlClienteBuscar.ExecuteReader();
                dtCliente.Load(leitor);

                con.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                sqlClienteBuscar.Dispose();

                return dtCliente;
            }
            catch (Exception)
            {
                con.Close();
                return new DataTable();
            }
        }
    }
}
