/*
 * Tests the DAO layer directly on a fresh database in the test's folder: logins kept per origin,
 * leads looked up by UID, dropping tables, and saving a lead again.
 */
using Xunit;

namespace Extrator.Tests
{
    public class DaoTests : Apoio
    {
        [Fact]
        public void Login_por_origem_leads_por_uid_e_tabelas_apagadas()
        {
            CriarBanco();
            Assert.True(DAO.Login.salvarLogin("a@x.com", "1", "Extrator"));
            Assert.True(DAO.Login.salvarLogin("b@x.com", "2", "Extrator"));
            Assert.True(DAO.Login.salvarLogin("c@x.com", "3", "Outro"));
            var login = DAO.Login.buscarLogin("Extrator");
            Assert.Equal("b@x.com", login.Rows[0]["EMAIL"]);
            Assert.Equal(1, login.Rows.Count);
            Assert.True(DAO.Login.limparLogin("Extrator"));
            Assert.Equal(0, DAO.Login.buscarLogin("Extrator").Rows.Count);
            Assert.Equal(1, DAO.Login.buscarLogin("Outro").Rows.Count);

            DAO.Extrator.salvarLead("9", "joao", "João", "", "", "False", "", "", "", "", "0", "0", "", "", "", "bio", "0", "0", "0", "False", "False", "0", "0", "1");
            Assert.Equal("joao", DAO.Extrator.buscarLeadsUID("9").Rows[0]["RsltUserName"]);

            Assert.True(DAO.Extrator.dropTabelaExtratorLeads());
            Assert.True(DAO.Extrator.dropTabelaExtratorConfig());
            // The second drop of the same table reports false because the table is already gone.
            Assert.False(DAO.Extrator.dropTabelaExtratorConfig());
            // Once the leads table is dropped, the UID lookup gives an empty table instead of
            // throwing.
            Assert.Equal(0, DAO.Extrator.buscarLeadsUID("9").Rows.Count);
        }

        [Fact]
        public void Lead_salvo_de_novo_muda_de_lista_sem_duplicar()
        {
            CriarBanco();
            DAO.Extrator.salvarLead("9", "joao", "João", "", "", "True", "", "", "", "", "0", "0", "", "", "", "bio", "0", "0", "0", "False", "False", "0", "0", "1");
            // The same UID 9 is saved first into list 1 and then into list 2 with a new full name.
            // The result is one row, now in list 2.
            DAO.Extrator.salvarLead("9", "joao", "João Silva", "", "", "True", "", "", "", "", "0", "0", "", "", "", "bio", "0", "0", "0", "False", "False", "0", "0", "2");

            Assert.Equal(0, DAO.Extrator.buscarLeads("1", false, false, "False").Rows.Count);
            Assert.Equal("João Silva", DAO.Extrator.buscarLeads("2", false, false, "False").Rows[0]["FullName"]);
            // List "0" still finds the lead that sits in list 2, and finds it exactly once.
            Assert.Equal(1, DAO.Extrator.buscarLeads("0", false, false, "true").Rows.Count);
        }
    }
}
