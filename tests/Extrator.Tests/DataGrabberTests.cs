/*
 * Tests DataGrabber against a sample account that is already logged in: stopping before the run
 * starts, and a list fetch that fails.
 */
using System.Threading.Tasks;
using Extrator.Classes;
using Xunit;

namespace Extrator.Tests
{
    public class DataGrabberTests : Apoio
    {
        private static async Task<InstagramLogin> Conectar()
        {
            return await LoginProcessor.LoginToInstagram("extrator.teste", "senha123", "extrator.teste", "Extrator", null);
        }

        [Fact]
        public async Task Parar_antes_de_iniciar_nao_extrai_nada()
        {
            CriarBanco();
            var grabber = new DataGrabber(new DataGrabberInputModel { DelayMin = 0, DelayMax = 1, UsersNames = { "maria.silva", "loja.central" } }, await Conectar());
            int perfis = 0;
            grabber.UsernameGetInfo += (s, e) => perfis++;

            // Calling Stop before Start makes Start log the first name and then end without
            // extracting anything, so loja.central is never reached.
            grabber.Stop();
            await grabber.Start();

            Assert.Equal(0, perfis);
            Assert.Contains("Iniciar extração maria.silva", grabber.Status.Log);
            Assert.DoesNotContain("Iniciar extração loja.central", grabber.Status.Log);
        }

        [Fact]
        public async Task Lista_que_falha_nao_muda_o_ponto_de_retomada()
        {
            CriarBanco();
            // Stores resume point 42 under (user, SEGUINTES, 100), the key that Seguidores = false
            // and TotalPerfil = 100 select. The user is missing from the sample data, so the fetch
            // fails and must leave 42 unchanged.
            DAO.Extrator.salvarNextMaxId("nao.existe", "SEGUINTES", "100", "42");
            var grabber = new DataGrabber(new DataGrabberInputModel { DelayMin = 0, DelayMax = 1, UserBusca = "nao.existe", Seguidores = false, TotalPerfil = 100 }, await Conectar());
            bool achou = false;
            grabber.UsernameListGetInfo += (s, e) => achou = true;

            await grabber.StartList();

            Assert.False(achou);
            Assert.Equal("42", DAO.Extrator.buscarNextMaxId("nao.existe", "SEGUINTES", "100").Rows[0]["NEXTMAXID"]);
        }
    }
}
