/*
 * Drives an Instagram scraping run through InstagramApiSharp and reports progress through events
 * and a bounded log. Start walks the username list from Parameters.StartFrom. It fetches each
 * profile with ScrapeUsername, which retries after three-minute pauses, and hands the data to
 * UsernameGetInfo handlers. StartList fetches a range of follower or following pages, resuming
 * from a cursor stored through DAO.Extrator, and hands it to UsernameListGetInfo. Both share one
 * CancellationTokenSource, so Stop ends any pending pause and later iterations, and Finished and
 * FinishedSearch are each raised at most once per instance.
 */
using DAO;
using Extrator.Classes;
using InstagramApiSharp;
using InstagramApiSharp.API;
using InstagramApiSharp.Classes;
using InstagramApiSharp.Classes.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Threading;
using System.Threading.Tasks;

namespace Extrator.Classes
{
    public class DataGrabber : IScraperModel
    {
        public Stopwatch Stopwatch { get; set; } = new Stopwatch();
        /// <summary>
        /// Every pause in Start, StartList and ScrapeUsername waits on this source. Nothing here
        /// replaces it, so after Stop a later Start on the same instance halts at its first
        /// username.
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; set; } = new CancellationTokenSource();

        /// <summary>
        /// Drops the first startFrom entries from the caller's list in place and returns that same
        /// list. A negative or too-large startFrom makes RemoveRange throw, and the catch then
        /// returns the list untouched: 5 names with startFrom 7 scrapes all 5.
        /// </summary>
        private static List<string> CutListToStartFrom(int startFrom, List<string> usernames)
        {
            try
            {
                usernames.RemoveRange(0, startFrom);
                return usernames;
            }
            catch (Exception)
            {
                return usernames;
            }
        }

        public int Iteration { get; private set; }
        public InstagramLogin Login { get; set; }
        public DataGrabberStatus Status { get; set; } = new DataGrabberStatus();
        public event EventHandler WroteLog;
        public ScraperTypeModel ScraperType { get; set; }
        public DataGrabberInputModel Parameters { get; set; }
        public List<string> Usernames { get; private set; }

        /// <summary>
        /// The email count is copied into Status once here; later changes to parameters.Emails do
        /// not reach Status.
        /// </summary>
        public DataGrabber(DataGrabberInputModel parameters, InstagramLogin login)
        {
            Login = login;
            Parameters = parameters;
            Status.Emails = parameters.Emails;
        }

        public event EventHandler Started;
        public event EventHandler StartedSearch;
        public event EventHandler StartScrapeUsername;
        public event EventHandler NetworkErrorGotten;
        public event EventHandler ScrapedUsername;
        public event EventHandler UsernameGetInfo;
        public event EventHandler UsernameListGetInfo;
        public event EventHandler Finished;
        public event EventHandler FinishedSearch;
        // Stop and both ends of Start (or of StartList) reach the same event; only the first call
        // raises it.
        private bool finalizado;
        /// <summary>
        /// FinishedSearch has its own guard, so the end of a StartList run does not block Finished,
        /// and the reverse.
        /// </summary>
        private bool buscaFinalizada;

        /// <summary>
        /// Polled between steps; true once Stop has cancelled the shared source.
        /// </summary>
        public bool CheckStop()
        {
            return CancellationTokenSource.IsCancellationRequested;
        }
        public void Stop()
        {
            CancellationTokenSource.Cancel();
            // Start's finally calls OnFinished again, which then raises nothing, so Finished
            // reaches the handlers once.
            OnFinished(); // event handler called after the scraping stopped, in normal situation this event is called in the end of the "Start" function
        }
        public void WriteToLog(string msg)
        {
            // Keeps the log bounded: a log at 101 entries loses its oldest line before the new one
            // is added, so it never holds more than 101.
            if (Status.Log.Count > 100)
                Status.Log.RemoveAt(0);

            Status.Log.Add(msg);
            OnWroteLog();
        }
        protected virtual void OnWroteLog()
        {
            WroteLog?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// TotalUsernames is taken from the full list before cutting, so it counts names skipped by
        /// StartFrom. Usernames is the same list object as Parameters.UsersNames, shortened in
        /// place. A null list throws at Count and leaves Usernames null, which makes Start's loop
        /// fail into its outer catch.
        /// </summary>
        public void ReadUsernames()
        {
            try
            {
                var usernames = Parameters.UsersNames;
                Status.TotalUsernames = usernames.Count;
                Iteration = Parameters.StartFrom;
                Usernames = CutListToStartFrom(Parameters.StartFrom, usernames);
            }
            catch (Exception)
            {
                WriteToLog("Ocorreu um erro ao ler os nomes de usuário do arquivo.");
            }
        }

        protected virtual void OnStarted()
        {
            Started?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnStartedSearch()
        {
            StartedSearch?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Handlers receive the username string as sender, not this DataGrabber.
        /// </summary>
        protected virtual void OnStartScrapeUsername(string username)
        {
            WriteToLog("Iniciar extração " + username);
            StartScrapeUsername?.Invoke(username, EventArgs.Empty);
        }
        protected virtual void OnNetworkErrorGotten()
        {
            NetworkErrorGotten?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loops until it gets a final answer. OK returns the result, while a not-found message, an
        /// unexpected response, a stop during a pause or any exception yields null. A rate limit or
        /// any other response, a null result included, waits 180 seconds on the shared token and
        /// retries the same username without limit.
        /// </summary>
        public async Task<IResult<InstaUserInfo>> ScrapeUsername(string username, IInstaApi instaApi)
        {
            while (true)
            {
                try
                {

                    var result = await instaApi.UserProcessor.GetUserInfoByUsernameAsync(username);
                    if (result != null && result.Info?.ResponseType == ResponseType.RequestsLimit)
                    {
                        WriteToLog("Atingido limite do instagram. Pausa de 3 minutos para evitar bloqueios. Considere configurar seu intervalo mais alto..");
                        try
                        {
                            // Stop cancels this wait; the swallowed exception falls through to
                            // CheckStop, which ends the method.
                            await Task.Delay(180 * 1000, CancellationTokenSource.Token);
                        } catch (TaskCanceledException) { }

                        if (CheckStop()) return null;

                        WriteToLog("Pausa finalizada. Tentando novamente.");

                        continue;
                    }
                    else if (result != null && result.Info?.ResponseType == ResponseType.OK)
                    {
                        WriteToLog($"Obteve dados para: {username}");
                        return result;
                    }
                    else if (result?.Info?.Message == "User not found")
                    {
                        WriteToLog($"Usuário não encontrado: {username}");
                        return null;
                    }
                    else
                    {
                        WriteToLog($"Obteve resposta: {result?.Info?.ResponseType.ToString()}");
                    }

                    // Only a network problem raises the event, and it then still falls through to
                    // the pause and retry below.
                    if (result?.Info != null && result != null && result.Info.ResponseType == ResponseType.NetworkProblem)
                        OnNetworkErrorGotten();


                    if (result != null && result.Info?.ResponseType == ResponseType.UnExpectedResponse)
                    {
                        WriteToLog($"Resposta inesperada para o usuário: '{username}'.");
                        return null;
                    }

                    WriteToLog($"Pausado por 3 minutos.");

                    try
                    {
                        await Task.Delay(180 * 1000, CancellationTokenSource.Token);
                    } catch (TaskCanceledException) { }

                    if (CheckStop()) return null;

                    WriteToLog("Pausa finalizada. Tentando novamente.");
                    
                }
                catch (Exception)
                {
                    WriteToLog("Erro ao extrair o nome de usuário.");
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Resumes follower paging from the NextMaxId saved for this username, the SEGUIDORES kind
        /// and this TotalPerfil, or from the start when no row exists. TotalPerfil / 100 is integer
        /// division: 250 loads 2 pages, and anything below 100 gives 0. Only an OK result saves the
        /// returned cursor, so the next call with the same key continues after these followers. Any
        /// other result or exception returns null.
        /// </summary>
        public async Task<IResult<InstaUserShortList>> ScrapeListUsersSeguidores(string username, IInstaApi instaApi)
        {
            string nextMaxId = "";
            try
            {
                DAO.Extrator.criarTabelaExtratorConfig();
                DataTable dataTable = DAO.Extrator.buscarNextMaxId(username, "SEGUIDORES", this.Parameters.TotalPerfil.ToString());
                if (dataTable.Rows.Count > 0)
                    nextMaxId = dataTable.Rows[0]["NEXTMAXID"].ToString();

                var result = await instaApi.UserProcessor.GetUserFollowersAsync(username, PaginationParameters
                                        .MaxPagesToLoad(this.Parameters.TotalPerfil / 100)
                                        .StartFromMaxId(nextMaxId), "", false);
                if (result != null && result.Info?.ResponseType == ResponseType.OK)
                {
                    DAO.Extrator.salvarNextMaxId(username, "SEGUIDORES", this.Parameters.TotalPerfil.ToString(), result.Value?.NextMaxId);
                    WriteToLog("O sistema localizou " + result.Value.Count + " perfis que estao seguindo o " + username);
                    return result;
                }
            }
            catch (Exception ex)
            {
                WriteToLog("Erro ao localizar lista de nomes de usuário." + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Same cursor-resume scheme as ScrapeListUsersSeguidores, keyed with SEGUINTES, for the
        /// accounts the user follows.
        /// </summary>
        public async Task<IResult<InstaUserShortList>> ScrapeListUsersSeguintes(string username, IInstaApi instaApi)
        {
            string nextMaxId = "";
            try
            {
                DAO.Extrator.criarTabelaExtratorConfig();
                DataTable dataTable = DAO.Extrator.buscarNextMaxId(username, "SEGUINTES", this.Parameters.TotalPerfil.ToString());
                if (dataTable.Rows.Count > 0)
                    nextMaxId = dataTable.Rows[0]["NEXTMAXID"].ToString();

                var result = await instaApi.UserProcessor.GetUserFollowingAsync(username, PaginationParameters
                                        .MaxPagesToLoad(this.Parameters.TotalPerfil / 100)
                                        .StartFromMaxId(nextMaxId), "");
                if (result != null && result.Info?.ResponseType == ResponseType.OK)
                {
                    DAO.Extrator.salvarNextMaxId(username, "SEGUINTES", this.Parameters.TotalPerfil.ToString(), result.Value?.NextMaxId);
                    WriteToLog("O sistema localizou "+ result.Value.Count + " perfis que o " + username + " segue.");
                    return result;
                }
            }
            catch (Exception ex)
            {
                WriteToLog("Erro ao localizar lista de nomes de usuário. " + ex.Message);
            }

            return null;
        }

        protected virtual void OnScrapedUsername(string username)
        {
            WriteToLog("Obtendo dados " + username);
            ScrapedUsername?.Invoke(username, EventArgs.Empty);
        }

        /// <summary>
        /// Handlers receive the InstaUserInfo itself as sender.
        /// </summary>
        public void ProcessUserInfo(InstaUserInfo userInfo)
        {
            UsernameGetInfo?.Invoke(userInfo, EventArgs.Empty);
        }

        /// <summary>
        /// Handlers receive the fetched list itself as sender.
        /// </summary>
        public void ProcessListUserInfo(InstaUserShortList userInfo)
        {
            UsernameListGetInfo?.Invoke(userInfo, EventArgs.Empty);                
        }

        /// <summary>
        /// Runs the username list once. A failure for one username is logged and the loop moves on,
        /// while a failure outside the loop goes to the outer catch; the finally still raises
        /// Finished in that case.
        /// </summary>
        public async Task Start()
        {
            try
            {
                ReadUsernames();
                OnStarted();

                WriteToLog("Extrator iniciado!");

                foreach (var username in Usernames)
                {
                    try
                    {
                        OnStartScrapeUsername(username);
                        // Checked after the start event, so the username about to be skipped still
                        // gets its start log and event.
                        if (CheckStop()) break;


                        var result = await ScrapeUsername(username, Login.InstaApi);

                        // Raised even when ScrapeUsername returned null.
                        OnScrapedUsername(username);
                        if (result?.Value != null)
                        {
                            ProcessUserInfo(result.Value);
                            try
                            {
                                // Random.Next excludes the upper bound, so DelayMin 5 and DelayMax
                                // 10 wait 5 to 9 seconds. Equal bounds wait exactly that value,
                                // which is 1000 seconds with the defaults. DelayMin above DelayMax
                                // throws here, and the per-username catch logs it as an error for
                                // this username. The pause only follows a successful fetch.
                                int delay = new Random().Next(Parameters.DelayMin, Parameters.DelayMax);
                                WriteToLog("Pausado por " + delay.ToString() + " segundos.");
                                await Task.Delay(delay * 1000, CancellationTokenSource.Token);
                            }
                            catch (TaskCanceledException) { }
                        }

                    }
                    catch (Exception)
                    {
                        WriteToLog("Ocorreu um erro ao obter dados para o nome de usuário: " + username);
                    }
                }


                // The finally's call then raises nothing, so a normal run fires Finished once.
                OnFinished();
                WriteToLog("Extrator finalizado!");

            }
            catch (Exception ex)
            {
                WriteToLog("Erro no extrator. " + ex.Message + " - " + ex.StackTrace);
            }
            finally
            {
                OnFinished();
            }
        }

        /// <summary>
        /// Runs one list search for Parameters.UserBusca: followers when Seguidores is true,
        /// otherwise followings, then the same random pause as Start. If Stop was already called it
        /// only logs and raises events.
        /// </summary>
        public async Task StartList()
        {
            try
            {
                OnStartedSearch();

                WriteToLog("Localizador de perfis iniciado!");
                try
                {
                    if (!CheckStop())
                    {
                        try
                        {
                            if (Parameters.Seguidores)
                            {
                                IResult<InstaUserShortList> result = await ScrapeListUsersSeguidores(Parameters.UserBusca, Login.InstaApi);
                                if (result?.Value != null)
                                {
                                    ProcessListUserInfo(result.Value);
                                }
                            } else
                            {
                                IResult<InstaUserShortList> result = await ScrapeListUsersSeguintes(Parameters.UserBusca, Login.InstaApi);
                                if (result?.Value != null)
                                {
                                    ProcessListUserInfo(result.Value);
                                }
                            }

                            // Taken even when the search returned nothing. Inverted delay bounds
                            // throw into the catch below, which logs an error for UserBusca.
                            int delay = new Random().Next(Parameters.DelayMin, Parameters.DelayMax);
                            WriteToLog("Pausado por " + delay.ToString() + " segundos.");
                            await Task.Delay(delay * 1000, CancellationTokenSource.Token);
                        }
                        catch (TaskCanceledException) { }
                       
                    }
                }
                catch (Exception)
                {
                    WriteToLog("Ocorreu um erro ao obter dados para o nome de usuário: " + Parameters.UserBusca);
                }
                OnFinishedSearch();
                WriteToLog("Localizador de perfis finalizado!");
            }
            catch (Exception ex)
            {
                WriteToLog("Erro no Localizadorde perfis. " + ex.Message + " - " + ex.StackTrace);
            }
            finally
            {
                // After the try body's call this raises nothing, so FinishedSearch fires once.
                OnFinishedSearch();
            }
        }

        /// <summary>
        /// Stop and both exits of Start call this. The flag is never cleared, so a second run on
        /// this instance raises no Finished.
        /// </summary>
        protected virtual void OnFinished()
        {
            if (finalizado) return;
            finalizado = true;
            Finished?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void OnFinishedSearch()
        {
            if (buscaFinalizada) return;
            buscaFinalizada = true;
            FinishedSearch?.Invoke(this, EventArgs.Empty);
        }
    }
}
