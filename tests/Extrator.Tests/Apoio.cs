using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Extrator.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Extrator.Tests
{
    /// <summary>
    /// Each test runs in a folder of its own (Banco.db and settings.json are relative to the
    /// working directory) against the stand-in's sample data.
    /// </summary>
    public abstract class Apoio : IDisposable
    {
        private readonly string pastaAnterior = Environment.CurrentDirectory;

        protected Apoio()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "extrator-testes", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            Environment.CurrentDirectory = pasta;
            Environment.SetEnvironmentVariable("INSTAGRAM_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instagram.json"));
            Settings.Load();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = pastaAnterior;
        }

        protected static void CriarBanco()
        {
            DAO.Banco.criarBanco();
            DAO.Extrator.criarTabelaExtratorLista();
            DAO.Extrator.criarTabelaExtratorLeads();
            DAO.Extrator.criarTabelaExtratorConfig();
        }

        /// <summary>
        /// Saves the account without a code and an interval that never pauses.
        /// </summary>
        protected static void SalvarConfiguracao()
        {
            new Settings { DelayMin = 0, DelayMax = 1, InstagramLogin = new InstagramLogin { Username = "extrator.teste", Password = "senha123" } }.Save();
        }

        /// <summary>
        /// Starts the program through Program.Main, runs the actions on its main window once it
        /// is idle, then closes it.
        /// </summary>
        protected static void RodarPrograma(Action<Form> acoes)
        {
            Exception erro = null;
            EventHandler ocioso = null;
            ocioso = (s, e) =>
            {
                Application.Idle -= ocioso;
                Form principal = Application.OpenForms[0];
                try { acoes(principal); }
                catch (Exception ex) { erro = ex; }
                finally { principal.Close(); }
            };
            Application.Idle += ocioso;
            Program.Main();
            if (erro != null)
                ExceptionDispatchInfo.Capture(erro).Throw();
        }

        protected static T Controle<T>(Form janela, string nome) where T : Control
        {
            return (T)janela.Controls.Find(nome, true)[0];
        }

        protected static void Clicar(Form janela, string nome)
        {
            Controle<Button>(janela, nome).PerformClick();
        }
    }
}
