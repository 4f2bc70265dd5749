/*
 * End-to-end tests that start the whole program through Program.Main, act on its main window, and
 * then check the screen and the database. SalvarConfiguracao stores the sample account, so the
 * program can log in on its own. Some tests seed the database first with CriarBanco, and one
 * relies on the program's start-up to create it.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Extrator.Tests
{
    public class ProgramaTests : Apoio
    {
        [Fact]
        public void Inicio_cria_o_banco_e_abre_a_janela_principal()
        {
            // CriarBanco is not called here, so the tables checked afterwards must come from the
            // program's own start-up.
            RodarPrograma(principal =>
            {
                Assert.True(principal.Visible);
                Assert.Equal("Todas", Controle<ComboBox>(principal, "cbFiltroLista").Text);
            });

            Assert.Contains("NOME", DAO.Extrator.buscarListas().Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The leads query is fixed at 23 columns; adding or removing a column in that table
            // breaks this check.
            Assert.Equal(23, DAO.Extrator.buscarLeads("0", false, false, "False").Columns.Count);
            // The resume-point table exists even with no saved row; its columns are read from an
            // empty result.
            Assert.Contains("NEXTMAXID", DAO.Extrator.buscarNextMaxId("a", "SEGUIDORES", "100").Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void Localizar_seguidores_continua_de_onde_parou()
        {
            SalvarConfiguracao();
            RodarPrograma(principal =>
            {
                Controle<TextBox>(principal, "txtUserBusca").Text = "loja.central";
                var usernames = Controle<TextBox>(principal, "txtUsernames");

                Clicar(principal, "btnLocalizar");
                Assert.Equal(100, usernames.Lines.Length);
                Assert.Equal("maria.silva", usernames.Lines[0]);
                Assert.Equal("100", DAO.Extrator.buscarNextMaxId("loja.central", "SEGUIDORES", "100").Rows[0]["NEXTMAXID"].ToString());

                // The second click resumes at position 100 and appends the remaining 5 names, so
                // the box holds 105 lines and the log reports 5.
                Clicar(principal, "btnLocalizar");
                Assert.Equal(105, usernames.Lines.Length);
                Assert.Equal("seguidor101", usernames.Lines.Last());
                Assert.Contains("O sistema localizou 5 perfis que estao seguindo o loja.central", Controle<ListBox>(principal, "lstLog").Items.Cast<string>());
            });
        }

        [Fact]
        public void Iniciar_extrai_os_perfis_para_a_lista_escolhida()
        {
            SalvarConfiguracao();
            RodarPrograma(principal =>
            {
                // The blank line is skipped, and nao.existe is logged and skipped, so only two
                // rows appear, in input order.
                Controle<TextBox>(principal, "txtUsernames").Text = "maria.silva\r\nnao.existe\r\n\r\nloja.central";
                // A list name typed here that does not exist yet is created, as the lookup by name
                // after the run shows.
                Controle<ComboBox>(principal, "cbLista").Text = "Clientes";

                Clicar(principal, "btnIniciar");

                var linhas = Controle<ListView>(principal, "lvResultados").Items.Cast<ListViewItem>().ToList();
                Assert.Equal(new[] { "maria.silva", "loja.central" }, linhas.Select(l => l.SubItems[1].Text));
                // SubItems[1] holds the user name and SubItems[22] the list name.
                Assert.Equal("Clientes", linhas[0].SubItems[22].Text);
                Assert.Contains("Usuário não encontrado: nao.existe", Controle<ListBox>(principal, "lstLog").Items.Cast<string>());
            });

            string id = DAO.Extrator.buscarListasPorNome("Clientes").Rows[0]["ID"].ToString();
            DataTable leads = DAO.Extrator.buscarLeads(id, false, false, "False");
            Assert.Equal(2, leads.Rows.Count);
            // IsBusiness is stored as the text "True".
            Assert.Equal("True", leads.Select("RsltUserName = 'loja.central'")[0]["IsBusiness"]);
            // UID 1002 is a profile in the sample data; its bio, with a comma and quotes, comes
            // back unchanged.
            Assert.Equal("Fotografia \"analógica\", viagens", DAO.Extrator.buscarBioUID("1002"));
        }

        [Fact]
        public void Filtrar_mostra_os_leads_da_lista_com_os_filtros()
        {
            CriarBanco();
            DAO.Extrator.salvarLista("Lojas");
            DAO.Extrator.salvarLista("Pessoas");
            string lojas = DAO.Extrator.buscarListasPorNome("Lojas").Rows[0]["ID"].ToString();
            string pessoas = DAO.Extrator.buscarListasPorNome("Pessoas").Rows[0]["ID"].ToString();
            // Lojas holds two business leads with phones, one of them with an e-mail; Pessoas
            // holds two non-business leads without phones, one of them with an e-mail.
            Lead("1", "loja", "loja@x.com", "1111", "True", lojas);
            Lead("2", "padaria", "", "2222", "True", lojas);
            Lead("3", "maria", "maria@x.com", "", "False", pessoas);
            Lead("4", "ana", "", "", "False", pessoas);
            SalvarConfiguracao();

            RodarPrograma(principal =>
            {
                var lista = Controle<ComboBox>(principal, "cbFiltroLista");
                var resultados = Controle<ListView>(principal, "lvResultados");

                // With the default list "Todas" and no boxes checked, all four leads are shown.
                Clicar(principal, "btnFiltrar");
                Assert.Equal(4, resultados.Items.Count);

                // The e-mail filter over all lists leaves loja and maria, the two leads with an
                // address.
                Controle<CheckBox>(principal, "chkEmail").Checked = true;
                Clicar(principal, "btnFiltrar");
                Assert.Equal(new[] { "loja", "maria" }, resultados.Items.Cast<ListViewItem>().Select(l => l.SubItems[1].Text));

                // With the e-mail box still checked, choosing Pessoas leaves only maria.
                lista.SelectedItem = "Pessoas";
                Clicar(principal, "btnFiltrar");
                Assert.Equal("maria", resultados.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                Assert.Equal("Pessoas", resultados.Items[0].SubItems[22].Text);

                lista.SelectedItem = "Lojas";
                Controle<CheckBox>(principal, "chkEmail").Checked = false;
                // In Lojas, with the phone and business filters on, both loja and padaria match.
                Controle<CheckBox>(principal, "chkTelefone").Checked = true;
                Controle<CheckBox>(principal, "chkBusiness").Checked = true;
                Clicar(principal, "btnFiltrar");
                Assert.Equal(2, resultados.Items.Count);

                // Clearing empties the grid only; the leads remain in the database, as the bio
                // check after closing shows.
                Clicar(principal, "btnClearResult");
                Assert.Empty(resultados.Items);
            });
            Assert.Equal("bio de maria", DAO.Extrator.buscarBioUID("3"));
        }

        /// <summary>
        /// The user name is used as the full name too, and the bio is "bio de " plus the user name;
        /// the arguments follow salvarLead's order, with the list ID last.
        /// </summary>
        private static void Lead(string uid, string usuario, string email, string telefone, string business, string lista)
        {
            DAO.Extrator.salvarLead(uid, usuario, usuario, telefone, email, business, "", "", "", "", "0", "0", "", "", "", "bio de " + usuario, "0", "0", "0", "False", "False", "0", "0", lista);
        }
    }
}
