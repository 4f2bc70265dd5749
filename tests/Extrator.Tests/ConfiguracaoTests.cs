using System.Threading.Tasks;
using System.Windows.Forms;
using Extrator.Classes;
using InstagramApiSharp.Classes;
using Xunit;

namespace Extrator.Tests
{
    public class ConfiguracaoTests : Apoio
    {
        /// <summary>
        /// The window is built new on each call and disposed at the end, so no control state
        /// carries over from one call to the next; values seen later must have been persisted.
        /// </summary>
        private static void NaConfiguracao(System.Action<Form> acoes)
        {
            using (var janela = new frmSettings())
            {
                janela.Show();
                acoes(janela);
                janela.Close();
            }
        }

        [Fact]
        public void Intervalo_fica_salvo_entre_aberturas()
        {
            NaConfiguracao(janela =>
            {
                Controle<NumericUpDown>(janela, "numMin").Value = 7;
                Controle<NumericUpDown>(janela, "numMax").Value = 12;
            });

            NaConfiguracao(janela =>
            {
                Assert.Equal(7, Controle<NumericUpDown>(janela, "numMin").Value);
                Assert.Equal(12, Controle<NumericUpDown>(janela, "numMax").Value);
            });
            // Checks the stored values outside the window too: the file is read back with Load
            // before Setting is consulted.
            Assert.Equal(7, Settings.Load().DelayMin);
            Assert.Equal(12, Settings.Setting.DelayMax);
        }

        [Fact]
        public void Intervalo_salvo_abaixo_do_minimo_abre_elevado()
        {
            // The stored 2–3 is below the window's lower bound: the window opens with 5 and 10
            // instead.
            new Settings { DelayMin = 2, DelayMax = 3 }.Save();

            NaConfiguracao(janela =>
            {
                Assert.Equal(5, Controle<NumericUpDown>(janela, "numMin").Value);
                Assert.Equal(10, Controle<NumericUpDown>(janela, "numMax").Value);
            });
        }

        [Fact]
        public void Login_certo_conecta_e_fica_salvo()
        {
            NaConfiguracao(janela =>
            {
                // label7 is expected before a connection and label2 after one; button1 performs
                // the login with the typed account.
                Assert.True(Controle<Label>(janela, "label7").Visible);
                Controle<TextBox>(janela, "txtLogin").Text = "extrator.teste";
                Controle<TextBox>(janela, "txtPassword").Text = "senha123";
                Clicar(janela, "button1");
                Assert.True(Controle<Label>(janela, "label2").Visible);
                Assert.False(Controle<Label>(janela, "label7").Visible);
            });

            NaConfiguracao(janela =>
            {
                Assert.Equal("extrator.teste", Controle<TextBox>(janela, "txtLogin").Text);
                Assert.Equal("senha123", Controle<TextBox>(janela, "txtPassword").Text);
                Assert.True(Controle<Label>(janela, "label2").Visible);
            });
        }

        [Fact]
        public async Task Login_com_codigo_so_conecta_com_o_codigo_pedido()
        {
            var login = await LoginProcessor.LoginToInstagram("conta.codigo", "senha456", "conta.codigo", "Extrator", null);
            Assert.Equal(InstaLoginResult.ChallengeRequired, login.InstaLoginResult);
            // The right code is refused here because no code has been requested yet.
            Assert.False(await LoginProcessor.CheckAndVerifyCode(login.InstaApi, "123456"));

            await LoginProcessor.SendVerificationCodeToEmail(login.InstaApi);
            // A wrong code after the request is refused and leaves the session unauthenticated;
            // only the requested code then connects.
            Assert.False(await LoginProcessor.CheckAndVerifyCode(login.InstaApi, "654321"));
            Assert.False(login.InstaApi.IsUserAuthenticated);
            Assert.True(await LoginProcessor.CheckAndVerifyCode(login.InstaApi, "123456"));
            Assert.True(login.InstaApi.IsUserAuthenticated);
        }

        [Fact]
        public async Task Login_recusa_senha_errada()
        {
            var login = await LoginProcessor.LoginToInstagram("extrator.teste", "errada", "extrator.teste", "Extrator", null);
            Assert.Equal(InstaLoginResult.BadPassword, login.InstaLoginResult);
            Assert.False(login.InstaApi.IsUserAuthenticated);
        }
    }
}
