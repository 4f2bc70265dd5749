using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Extrator.Classes;
using InstagramApiSharp.Classes;
using InstagramApiSharp.Classes.Models;

namespace Extrator
{
    /// <summary>
    /// Main window: finds followers or followings, extracts the profiles of a list of usernames
    /// into a named list of leads, filters the stored leads and exports them.
    /// </summary>
    public class frmPrincipal : Form
    {
        private static readonly string[] colunas = { "UID", "Usuário", "Nome", "Telefone", "E-mail", "Comercial", "Categoria", "Endereço", "Cidade", "CEP", "Latitude", "Longitude", "Contato comercial", "Mensagem direta", "Site", "Hashtags seguidas", "Seguindo", "Seguidores", "Verificado", "Privado", "Publicações", "Marcações", "Lista" };

        private InstaPhoneProcessor InstaPhoneProcessor;
        private DataGrabber dataGrabber;
        private string idLista;
        private string nomeLista;
        private Panel panel2;
        private Label label1;
        private Button btnConfiguracoes;
        private Panel panel1;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox txtUserBusca;
        private RadioButton rbSeguidores;
        private RadioButton rbSeguintes;
        private Label label3;
        private NumericUpDown numTotalPerfil;
        private Button btnLocalizar;
        private GroupBox groupBox2;
        private Label label4;
        private TextBox txtUsernames;
        private Label label5;
        private ComboBox cbLista;
        private Button btnIniciar;
        private Button btnParar;
        private ListBox lstLog;
        private GroupBox groupBox3;
        private ComboBox cbFiltroLista;
        private CheckBox chkEmail;
        private CheckBox chkTelefone;
        private CheckBox chkBusiness;
        private Button btnFiltrar;
        private ComboBox cbFormato;
        private Button btnExportResult;
        private Button btnClearResult;
        private ListView lvResultados;

        public frmPrincipal()
        {
            this.InstaPhoneProcessor = new InstaPhoneProcessor(false, false, null);
            this.InitializeComponent();
        }

        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            CarregarListas();
        }

        private void CarregarListas()
        {
            cbLista.Items.Clear();
            cbFiltroLista.Items.Clear();
            cbFiltroLista.Items.Add("Todas");
            foreach (DataRow linha in DAO.Extrator.buscarListas().Rows)
            {
                cbLista.Items.Add(linha["NOME"].ToString());
                cbFiltroLista.Items.Add(linha["NOME"].ToString());
            }
            cbFiltroLista.SelectedIndex = 0;
        }

        private static string IdLista(string nome)
        {
            return DAO.Extrator.buscarListasPorNome(nome).Rows[0]["ID"].ToString();
        }

        /// <summary>
        /// Logs in once with the saved credentials, as frmSettings does, and keeps the login.
        /// Without one it says so and gives null.
        /// </summary>
        private async Task<InstagramLogin> Conectar()
        {
            InstagramLogin salvo = Settings.Setting?.InstagramLogin;
            try
            {
                if (InstaPhoneProcessor.InstagramLogins.Count < 1 && salvo != null)
                {
                    var r = await LoginProcessor.LoginToInstagram(salvo.Username, salvo.Password, salvo.Username, "Extrator", null);
                    if (r.InstaLoginResult == InstaLoginResult.Success)
                        InstaPhoneProcessor.InstagramLogins.Add(r);
                }
            }
            catch (Exception)
            {
                // As in frmSettings.Login(), a failed login counts as no login.
            }

            if (InstaPhoneProcessor.InstagramLogins.Count < 1)
            {
                new MessageCode("warning", "Nenhuma conta do Instagram conectada. Faça o login em Configurações.").ShowDialog(this);
                return null;
            }
            return InstaPhoneProcessor.InstagramLogins[0];
        }

        private DataGrabber NovoDataGrabber(DataGrabberInputModel parametros, InstagramLogin login)
        {
            parametros.DelayMin = Settings.Setting.DelayMin;
            parametros.DelayMax = Settings.Setting.DelayMax;
            dataGrabber = new DataGrabber(parametros, login);
            dataGrabber.WroteLog += DataGrabber_WroteLog;
            return dataGrabber;
        }

        private void BtnConfiguracoes_Click(object sender, EventArgs e)
        {
            using (var frm = new frmSettings())
                frm.ShowDialog(this);
        }

        private async void BtnLocalizar_Click(object sender, EventArgs e)
        {
            InstagramLogin login = await Conectar();
            if (login == null)
                return;

            var grabber = NovoDataGrabber(new DataGrabberInputModel
            {
                UserBusca = txtUserBusca.Text.Trim(),
                Seguidores = rbSeguidores.Checked,
                TotalPerfil = (int)numTotalPerfil.Value
            }, login);
            grabber.UsernameListGetInfo += DataGrabber_UsernameListGetInfo;

            btnLocalizar.Enabled = false;
            await grabber.StartList();
            btnLocalizar.Enabled = true;
        }

        private async void BtnIniciar_Click(object sender, EventArgs e)
        {
            nomeLista = cbLista.Text.Trim();
            if (nomeLista == "")
            {
                new MessageCode("warning", "Informe o nome da lista.").ShowDialog(this);
                return;
            }

            InstagramLogin login = await Conectar();
            if (login == null)
                return;

            DAO.Extrator.salvarLista(nomeLista);
            idLista = IdLista(nomeLista);
            CarregarListas();
            cbLista.Text = nomeLista;

            var grabber = NovoDataGrabber(new DataGrabberInputModel
            {
                UsersNames = txtUsernames.Lines.Select(l => l.Trim()).Where(l => l != "").ToList()
            }, login);
            grabber.UsernameGetInfo += DataGrabber_UsernameGetInfo;

            btnIniciar.Enabled = false;
            await grabber.Start();
            btnIniciar.Enabled = true;
        }

        private void BtnParar_Click(object sender, EventArgs e)
        {
            dataGrabber?.Stop();
        }

        private void DataGrabber_WroteLog(object sender, EventArgs e)
        {
            lstLog.Items.Clear();
            lstLog.Items.AddRange(((DataGrabber)sender).Status.Log.ToArray());
            lstLog.TopIndex = lstLog.Items.Count - 1;
        }

        private void DataGrabber_UsernameListGetInfo(object sender, EventArgs e)
        {
            var usuarios = (InstaUserShortList)sender;
            txtUsernames.Lines = txtUsernames.Lines.Where(l => l.Trim() != "").Concat(usuarios.Select(u => u.UserName)).ToArray();
        }

        /// <summary>
        /// Saves the profile as a lead of the chosen list and shows it in the results.
        /// </summary>
        private void DataGrabber_UsernameGetInfo(object sender, EventArgs e)
        {
            var u = (InstaUserInfo)sender;
            string[] c = { u.Pk.ToString(), u.Username, u.FullName, u.PublicPhoneNumber, u.PublicEmail, u.IsBusiness.ToString(), u.Category, u.AddressStreet, u.CityName, u.ZipCode, u.Latitude.ToString(), u.Longitude.ToString(), u.BusinessContactMethod, u.DirectMessaging, u.ExternalUrl, u.FollowingTagCount.ToString(), u.FollowingCount.ToString(), u.FollowerCount.ToString(), u.IsVerified.ToString(), u.IsPrivate.ToString(), u.MediaCount.ToString(), u.UsertagsCount.ToString(), nomeLista };

            DAO.Extrator.salvarLead(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], c[10], c[11], c[12], c[13], c[14], u.Biography, c[15], c[16], c[17], c[18], c[19], c[20], c[21], idLista);
            lvResultados.Items.Add(new ListViewItem(c));
        }

        private void BtnFiltrar_Click(object sender, EventArgs e)
        {
            string lista = cbFiltroLista.SelectedIndex > 0 ? IdLista(cbFiltroLista.Text) : "0";
            DataTable leads = DAO.Extrator.buscarLeads(lista, chkEmail.Checked, chkTelefone.Checked, chkBusiness.Checked.ToString());

            lvResultados.Items.Clear();
            foreach (DataRow linha in leads.Rows)
            {
                string[] valores = linha.ItemArray.Select(v => v.ToString()).ToArray();
                valores[valores.Length - 1] = DAO.Extrator.buscarListaNome(valores[valores.Length - 1]);
                lvResultados.Items.Add(new ListViewItem(valores));
            }
        }

        private void LvResultados_DoubleClick(object sender, EventArgs e)
        {
            if (lvResultados.SelectedItems.Count > 0)
                new MessageCode("info", DAO.Extrator.buscarBioUID(lvResultados.SelectedItems[0].Text)).ShowDialog(this);
        }

        private void BtnExportResult_Click(object sender, EventArgs e)
        {
            ExportDataHelper.ExportData(
                lvResultados.Columns.Cast<ColumnHeader>().Select(c => new ExportDataHelper.ColumnHeaderItem(c.Index, c.Text)),
                lvResultados.Items.Cast<ListViewItem>(),
                (ExportDataHelper.FileExt)cbFormato.SelectedItem);
        }

        private void BtnClearResult_Click(object sender, EventArgs e)
        {
            lvResultados.Items.Clear();
        }

        private static void EstiloBotao(Button botao, string nome, string texto, Point local, Size tamanho, EventHandler click)
        {
            botao.BackColor = Color.White;
            botao.Cursor = Cursors.Hand;
            botao.FlatAppearance.BorderColor = Color.FromArgb(127, 127, 127);
            botao.FlatStyle = FlatStyle.Flat;
            botao.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            botao.ForeColor = Color.Black;
            botao.Location = local;
            botao.Name = nome;
            botao.Size = tamanho;
            botao.Text = texto;
            botao.UseVisualStyleBackColor = false;
            botao.Click += click;
        }

        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.btnConfiguracoes = new Button();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.txtUserBusca = new TextBox();
            this.rbSeguidores = new RadioButton();
            this.rbSeguintes = new RadioButton();
            this.label3 = new Label();
            this.numTotalPerfil = new NumericUpDown();
            this.btnLocalizar = new Button();
            this.groupBox2 = new GroupBox();
            this.label4 = new Label();
            this.txtUsernames = new TextBox();
            this.label5 = new Label();
            this.cbLista = new ComboBox();
            this.btnIniciar = new Button();
            this.btnParar = new Button();
            this.lstLog = new ListBox();
            this.groupBox3 = new GroupBox();
            this.cbFiltroLista = new ComboBox();
            this.chkEmail = new CheckBox();
            this.chkTelefone = new CheckBox();
            this.chkBusiness = new CheckBox();
            this.btnFiltrar = new Button();
            this.cbFormato = new ComboBox();
            this.btnExportResult = new Button();
            this.btnClearResult = new Button();
            this.lvResultados = new ListView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalPerfil)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(36)))), ((int)(((byte)(49)))));
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnConfiguracoes);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1100, 39);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Instagram Extrator";
            // 
            // btnConfiguracoes
            // 
            EstiloBotao(this.btnConfiguracoes, "btnConfiguracoes", "Configurações", new Point(960, 5), new Size(130, 28), new EventHandler(this.BtnConfiguracoes_Click));
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(36)))), ((int)(((byte)(49)))));
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.lstLog);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.lvResultados);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtUserBusca);
            this.groupBox1.Controls.Add(this.rbSeguidores);
            this.groupBox1.Controls.Add(this.rbSeguintes);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numTotalPerfil);
            this.groupBox1.Controls.Add(this.btnLocalizar);
            this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(6, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(540, 95);
            this.groupBox1.Text = "Localizar perfis";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 28);
            this.label2.Name = "label2";
            this.label2.Text = "Perfil : ";
            // 
            // txtUserBusca
            // 
            this.txtUserBusca.Location = new Point(70, 25);
            this.txtUserBusca.Name = "txtUserBusca";
            this.txtUserBusca.Size = new Size(170, 22);
            // 
            // rbSeguidores
            // 
            this.rbSeguidores.AutoSize = true;
            this.rbSeguidores.Checked = true;
            this.rbSeguidores.Location = new Point(255, 26);
            this.rbSeguidores.Name = "rbSeguidores";
            this.rbSeguidores.Text = "Seguidores";
            // 
            // rbSeguintes
            // 
            this.rbSeguintes.AutoSize = true;
            this.rbSeguintes.Location = new Point(360, 26);
            this.rbSeguintes.Name = "rbSeguintes";
            this.rbSeguintes.Text = "Seguintes";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 62);
            this.label3.Name = "label3";
            this.label3.Text = "Perfis : ";
            // 
            // numTotalPerfil
            // 
            this.numTotalPerfil.Increment = 100;
            this.numTotalPerfil.Location = new Point(70, 58);
            this.numTotalPerfil.Maximum = 100000;
            this.numTotalPerfil.Minimum = 100;
            this.numTotalPerfil.Name = "numTotalPerfil";
            this.numTotalPerfil.Size = new Size(90, 21);
            this.numTotalPerfil.Value = 100;
            // 
            // btnLocalizar
            // 
            EstiloBotao(this.btnLocalizar, "btnLocalizar", "Localizar", new Point(410, 55), new Size(118, 28), new EventHandler(this.BtnLocalizar_Click));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtUsernames);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cbLista);
            this.groupBox2.Controls.Add(this.btnIniciar);
            this.groupBox2.Controls.Add(this.btnParar);
            this.groupBox2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = Color.White;
            this.groupBox2.Location = new Point(6, 145);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(540, 260);
            this.groupBox2.Text = "Extrair dados";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 22);
            this.label4.Name = "label4";
            this.label4.Text = "Nomes de usuário (um por linha) : ";
            // 
            // txtUsernames
            // 
            this.txtUsernames.Location = new Point(10, 42);
            this.txtUsernames.Multiline = true;
            this.txtUsernames.Name = "txtUsernames";
            this.txtUsernames.ScrollBars = ScrollBars.Vertical;
            this.txtUsernames.Size = new Size(520, 170);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 226);
            this.label5.Name = "label5";
            this.label5.Text = "Lista : ";
            // 
            // cbLista
            // 
            this.cbLista.Location = new Point(60, 222);
            this.cbLista.Name = "cbLista";
            this.cbLista.Size = new Size(220, 23);
            // 
            // btnIniciar
            // 
            EstiloBotao(this.btnIniciar, "btnIniciar", "Iniciar", new Point(290, 220), new Size(118, 28), new EventHandler(this.BtnIniciar_Click));
            // 
            // btnParar
            // 
            EstiloBotao(this.btnParar, "btnParar", "Parar", new Point(412, 220), new Size(118, 28), new EventHandler(this.BtnParar_Click));
            // 
            // lstLog
            // 
            this.lstLog.BackColor = Color.White;
            this.lstLog.Location = new Point(552, 52);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new Size(540, 353);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbFiltroLista);
            this.groupBox3.Controls.Add(this.chkEmail);
            this.groupBox3.Controls.Add(this.chkTelefone);
            this.groupBox3.Controls.Add(this.chkBusiness);
            this.groupBox3.Controls.Add(this.btnFiltrar);
            this.groupBox3.Controls.Add(this.cbFormato);
            this.groupBox3.Controls.Add(this.btnExportResult);
            this.groupBox3.Controls.Add(this.btnClearResult);
            this.groupBox3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = Color.White;
            this.groupBox3.Location = new Point(6, 410);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(1086, 55);
            this.groupBox3.Text = "Resultados";
            // 
            // cbFiltroLista
            // 
            this.cbFiltroLista.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFiltroLista.Location = new Point(10, 22);
            this.cbFiltroLista.Name = "cbFiltroLista";
            this.cbFiltroLista.Size = new Size(200, 23);
            // 
            // chkEmail
            // 
            this.chkEmail.AutoSize = true;
            this.chkEmail.Location = new Point(225, 24);
            this.chkEmail.Name = "chkEmail";
            this.chkEmail.Text = "Com e-mail";
            // 
            // chkTelefone
            // 
            this.chkTelefone.AutoSize = true;
            this.chkTelefone.Location = new Point(335, 24);
            this.chkTelefone.Name = "chkTelefone";
            this.chkTelefone.Text = "Com telefone";
            // 
            // chkBusiness
            // 
            this.chkBusiness.AutoSize = true;
            this.chkBusiness.Location = new Point(460, 24);
            this.chkBusiness.Name = "chkBusiness";
            this.chkBusiness.Text = "Somente comerciais";
            // 
            // btnFiltrar
            // 
            EstiloBotao(this.btnFiltrar, "btnFiltrar", "Filtrar", new Point(630, 19), new Size(118, 28), new EventHandler(this.BtnFiltrar_Click));
            // 
            // cbFormato
            // 
            this.cbFormato.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormato.Items.AddRange(new object[] { ExportDataHelper.FileExt.TXT, ExportDataHelper.FileExt.CSV });
            this.cbFormato.Location = new Point(770, 22);
            this.cbFormato.Name = "cbFormato";
            this.cbFormato.SelectedIndex = 0;
            this.cbFormato.Size = new Size(70, 23);
            // 
            // btnExportResult
            // 
            EstiloBotao(this.btnExportResult, "btnExportResult", "Exportar", new Point(846, 19), new Size(112, 28), new EventHandler(this.BtnExportResult_Click));
            this.btnExportResult.Image = Extrator.Properties.Resources.icons8_save_24;
            this.btnExportResult.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExportResult.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnClearResult
            // 
            EstiloBotao(this.btnClearResult, "btnClearResult", "Limpar", new Point(964, 19), new Size(112, 28), new EventHandler(this.BtnClearResult_Click));
            this.btnClearResult.Image = Extrator.Properties.Resources.icons8_broom_24;
            this.btnClearResult.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClearResult.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lvResultados
            // 
            foreach (string coluna in colunas)
                this.lvResultados.Columns.Add(coluna, 100);
            this.lvResultados.FullRowSelect = true;
            this.lvResultados.GridLines = true;
            this.lvResultados.Location = new Point(6, 470);
            this.lvResultados.MultiSelect = false;
            this.lvResultados.Name = "lvResultados";
            this.lvResultados.Size = new Size(1086, 240);
            this.lvResultados.View = View.Details;
            this.lvResultados.DoubleClick += new EventHandler(this.LvResultados_DoubleClick);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1100, 720);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Extrator Instagram";
            this.Load += new EventHandler(this.FrmPrincipal_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalPerfil)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
