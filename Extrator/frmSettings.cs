/*
 * Settings dialog that edits the minimum and maximum delay in seconds and the Instagram account,
 * storing both through the Settings class. On load it copies the stored values into the controls,
 * then atualizarLabel calls Login, which signs in with the stored credentials only while the
 * processor holds no login, and shows the connection state. Button1 signs in with the typed
 * credentials; when Instagram asks for a challenge it requests an email code and reveals the code
 * box. Button3 then verifies that code against the login result Button1 kept in the login field.
 * Each successful path writes the login into Settings, saves it and reloads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Extrator.Classes;
using InstagramApiSharp.Classes;

namespace Extrator
{
    public class frmSettings : Form
    {
        /// <summary>
        /// Working copy of the settings, assigned in FrmSettings_Load and replaced by a fresh
        /// Load() after every save; it stays null until the form has loaded.
        /// </summary>
        protected Settings Settings;
        private bool _isSuccess = false;
        /// <summary>
        /// Result of the last login attempt from Button1; Button3 reads its InstaApi, so it must be
        /// set before a code can be verified.
        /// </summary>
        private InstagramLogin login;
        /// <summary>
        /// Holds the InstagramLogins list that Login fills and atualizarLabel checks for an
        /// authenticated session.
        /// </summary>
        private InstaPhoneProcessor InstaPhoneProcessor;
        private IContainer components = null;
        private Panel panel2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private Label label1;
        private Panel panel1;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label label4;
        private NumericUpDown numMax;
        private Label label3;
        private NumericUpDown numMin;
        private Button btnCancelar;
        private Button btnGravar;
        private Label label6;
        private Label label5;
        private Button button1;
        private TextBox txtPassword;
        private TextBox txtLogin;
        private TextBox txtCode;
        private GroupBox gbchallengeRequired;
        private Button button3;
        private Label label9;
        private Label label7;
        private Label label2;

        public frmSettings()
        {
            this.InstaPhoneProcessor = new InstaPhoneProcessor(false, false, null);
            this.InitializeComponent();
        }

        private async Task<bool> Login()
        {
            try
            {
                // A login already held counts as success, so stored credentials are only sent to
                // Instagram while the list is empty.
                if (InstaPhoneProcessor.InstagramLogins.Count < 1)
                {
                    if (Extrator.Classes.Settings.Setting != null)
                    {
                        if (Extrator.Classes.Settings.Setting.InstagramLogin != null)
                        {
                            // Empty stored credentials are treated as no account and return false
                            // without any network call.
                            if (Extrator.Classes.Settings.Setting.InstagramLogin.Username != "" && Extrator.Classes.Settings.Setting.InstagramLogin.Password != "")
                            {
                                var r = await Extrator.Classes.LoginProcessor.LoginToInstagram(Extrator.Classes.Settings.Setting.InstagramLogin.Username, Extrator.Classes.Settings.Setting.InstagramLogin.Password, Extrator.Classes.Settings.Setting.InstagramLogin.Username, "Extrator", null);

                                if (r != null)
                                {
                                    if (r.InstaLoginResult == InstaLoginResult.Success)
                                    {
                                        InstaPhoneProcessor.InstagramLogins.Add(r);

                                        return true;
                                    }
                                }

                                // Also reached when the login call returns null or any result
                                // other than Success, such as ChallengeRequired.
                                return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private async void Button1_Click(object sender, EventArgs e)
        {
            _isSuccess = false;

            try
            {
                button1.Text = "Conectando...";
                // The button stays disabled while a challenge is pending and is re-enabled only on
                // success, failure, or after Button3 finishes.
                button1.Enabled = false;

                login = await LoginProcessor.LoginToInstagram(txtLogin.Text, txtPassword.Text, txtLogin.Text, "Extrator", null);

                if (login.InstaLoginResult == InstaLoginResult.Success)
                {
                    Settings.InstagramLogin = login;
                    Settings.Save();
                    // Reloading replaces the working copy with what was just written, so later
                    // edits start from the stored state.
                    Settings = Extrator.Classes.Settings.Load();
                    _isSuccess = true;
                    atualizarLabel();
                }
                else if (login.InstaLoginResult == InstaLoginResult.ChallengeRequired)
                {
                    // The code is sent by email; the visible box then lets Button3 submit it for
                    // this same login.
                    await Extrator.Classes.LoginProcessor.SendVerificationCodeToEmail(login.InstaApi);

                    gbchallengeRequired.Visible = true;
                }
                else
                {
                    var mcbad = new Extrator.MessageCode("error", "Erro de login: " + login.InstaLoginResult.ToString());
                    mcbad.ShowDialog();
                    button1.Text = "Login";
                    button1.Enabled = true;
                    gbchallengeRequired.Visible = false;
                }
            }
            catch (Exception err)
            {
                var mcbad = new Extrator.MessageCode("error", "Não foi possível acessar o Instagram. Por favor, tente novamente ou entre em contato conosco! " + err.Message);
                mcbad.ShowDialog();
                button1.Text = "Login";
                button1.Enabled = true;
                gbchallengeRequired.Visible = false;
            }

            if (_isSuccess)
            {
                button1.Text = "Login";
                button1.Enabled = true;
                gbchallengeRequired.Visible = false;
            }
        }

        private async void Button3_Click(object sender, EventArgs e)
        {
            try
            {
                string code = txtCode.Text;
                // Spaces are stripped anywhere in the text, so " 123 456" becomes "123456".
                code = code.Trim();
                code = code.Replace(" ", "");

                // The pattern allows leading hyphens followed by digits, commas or dots, and the
                // length test then requires exactly six characters; for example "123456" passes
                // and "12345" fails.
                var rgx = new System.Text.RegularExpressions.Regex("^-*[0-9,\\.]+$");
                if (!rgx.IsMatch(code) || code.Length != 6)
                {
                    var mcw = new Extrator.MessageCode("warning", "Código inválido.Por favor, verifique seus dados.");
                    mcw.ShowDialog();
                    return;
                }

                var isAccountVerified = await LoginProcessor.CheckAndVerifyCode(login.InstaApi, code);

                if (isAccountVerified)
                {
                    Settings.InstagramLogin = login;
                    Settings.Save();
                    // Success returns without updating the labels; the finally block still resets
                    // the button and hides the code box.
                    Settings = Classes.Settings.Load();
                    _isSuccess = true;
                    return;
                }
                else
                {
                    var mcbad = new Extrator.MessageCode("error", "Não foi possível verificar a conta. Por favor, tente novamente.");
                    mcbad.ShowDialog();
                    button1.Text = "Login";
                    button1.Enabled = true;
                    gbchallengeRequired.Visible = false;
                    return;
                }

            }
            catch (Exception err)
            {
                var mcbad = new Extrator.MessageCode("error", "Não foi possível acessar o Instagram. Por favor, tente novamente ou entre em contato conosco! " + err.Message);
                mcbad.ShowDialog();
                button1.Text = "Login";
                button1.Enabled = true;
                gbchallengeRequired.Visible = false;
                return;
            }
            finally
            {
                button1.Text = "Login";
                button1.Enabled = true;
                gbchallengeRequired.Visible = false;
            }
        }

        private void FrmSettings_Load(object sender, EventArgs e)
        {
            // The return value is ignored; the method reads the static Setting afterwards.
            Extrator.Classes.Settings.Load();

            if (Extrator.Classes.Settings.Setting != null)
            {
                // NumericUpDown throws when Value is set below Minimum (5 for numMin, 6 for
                // numMax), so low stored values are raised first. For example, a stored DelayMax
                // of 3 is shown as 10, not 6.
                if (Extrator.Classes.Settings.Setting.DelayMin < 5)
                    numMin.Value = 5;
                else
                    numMin.Value = Extrator.Classes.Settings.Setting.DelayMin;

                if (Extrator.Classes.Settings.Setting.DelayMax < 6)
                    numMax.Value = 10;
                else
                    numMax.Value = Extrator.Classes.Settings.Setting.DelayMax;

                if (Extrator.Classes.Settings.Setting.InstagramLogin != null)
                {
                    txtLogin.Text = Extrator.Classes.Settings.Setting.InstagramLogin.Username;
                    txtPassword.Text = Extrator.Classes.Settings.Setting.InstagramLogin.Password;
                }

                // Settings is assigned only after the spinners are filled. During the first load
                // the field is still null, so the ValueChanged handlers skip saving while these
                // values are being set.
                Settings = Extrator.Classes.Settings.Setting;
            }
            else
            {
                Settings = new Classes.Settings();
            }

            atualizarLabel();
        }

        /// <summary>
        /// Awaits Login(), so the UI thread stays free for the login to finish. It shows CONECTADO
        /// only when a held login reports IsUserAuthenticated, and DESCONECTADO otherwise.
        /// </summary>
        private async void atualizarLabel()
        {
            // Both labels are hidden first, so neither state shows while the login call is still
            // pending.
            label2.Visible = false;
            label7.Visible = false;

            if (await this.Login())
            {
                // A held login only counts as connected if its API reports an authenticated user.
                if (InstaPhoneProcessor.InstagramLogins.Count(l => l.InstaApi.IsUserAuthenticated) > 0)
                {
                    label2.Visible = true;
                    label7.Visible = false;
                }
                else
                {
                    label2.Visible = false;
                    label7.Visible = true;
                }
            }
            else
            {
                label2.Visible = false;
                label7.Visible = true;
            }
        }

        private void BtnGravar_Click(object sender, EventArgs e)
        {
            // Delay changes have already been saved by the ValueChanged handlers; this save also
            // stores any login assigned since the last reload.
            Settings.Save();
            Close();
        }

        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without saving, but delay values already changed through the spinners stay
            // stored.
            Close();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NumMax_ValueChanged(object sender, EventArgs e)
        {
            if (Settings != null)
            {
                // The decimal is converted to text and parsed back as an int; each change saves
                // straight away and then reloads the working copy.
                Settings.DelayMax = int.Parse(numMax.Value.ToString());
                Settings.Save();
                Settings = Extrator.Classes.Settings.Load();
            }
        }

        private void NumMin_ValueChanged(object sender, EventArgs e)
        {
            if (Settings != null)
            {
                // Same immediate save and reload as NumMax_ValueChanged, for the lower bound.
                Settings.DelayMin = int.Parse(numMin.Value.ToString());
                Settings.Save();
                Settings = Extrator.Classes.Settings.Load();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, hides the code box until a challenge occurs, sets the spinner ranges
        /// to 5 to 1000000 and 6 to 1000000, and wires all the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettings));
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.btnCancelar = new Button();
            this.btnGravar = new Button();
            this.groupBox2 = new GroupBox();
            this.gbchallengeRequired = new GroupBox();
            this.button3 = new Button();
            this.label9 = new Label();
            this.txtCode = new TextBox();
            this.button1 = new Button();
            this.txtPassword = new TextBox();
            this.txtLogin = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.numMax = new NumericUpDown();
            this.label3 = new Label();
            this.numMin = new NumericUpDown();
            this.label2 = new Label();
            this.label7 = new Label();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbchallengeRequired.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numMax)).BeginInit();
            ((ISupportInitialize)(this.numMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(36)))), ((int)(((byte)(49)))));
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(694, 39);
            this.panel2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = Extrator.Properties.Resources.icons8_delete_sign_96px_2;
            this.pictureBox1.Location = new Point(645, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(31, 27);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.PictureBox1_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.Cursor = Cursors.Hand;
            this.pictureBox3.Image = Extrator.Properties.Resources.logo_white;
            this.pictureBox3.Location = new Point(3, 1);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(125, 35);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 38;
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(223, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(273, 23);
            this.label1.TabIndex = 39;
            this.label1.Text = "Instagram Extrator - Configuração";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(36)))), ((int)(((byte)(49)))));
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Controls.Add(this.btnGravar);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(694, 310);
            this.panel1.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = Color.White;
            this.btnCancelar.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancelar.Cursor = Cursors.Hand;
            this.btnCancelar.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.Black;
            this.btnCancelar.Image = Extrator.Properties.Resources.icons8_broom_24;
            this.btnCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancelar.Location = new Point(571, 276);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(118, 28);
            this.btnCancelar.TabIndex = 100;
            this.btnCancelar.TabStop = false;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancelar.UseMnemonic = false;
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.BtnCancelar_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.BackColor = Color.White;
            this.btnGravar.BackgroundImageLayout = ImageLayout.Center;
            this.btnGravar.Cursor = Cursors.Hand;
            this.btnGravar.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.btnGravar.FlatStyle = FlatStyle.Flat;
            this.btnGravar.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGravar.ForeColor = Color.Black;
            this.btnGravar.Image = Extrator.Properties.Resources.icons8_save_24;
            this.btnGravar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGravar.Location = new Point(447, 276);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new Size(118, 28);
            this.btnGravar.TabIndex = 99;
            this.btnGravar.TabStop = false;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.TextAlign = ContentAlignment.MiddleRight;
            this.btnGravar.UseMnemonic = false;
            this.btnGravar.UseVisualStyleBackColor = false;
            this.btnGravar.Click += new EventHandler(this.BtnGravar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gbchallengeRequired);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.txtPassword);
            this.groupBox2.Controls.Add(this.txtLogin);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = Color.White;
            this.groupBox2.Location = new Point(3, 85);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(686, 185);
            this.groupBox2.TabIndex = 98;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Conta do Instagram";
            // 
            // gbchallengeRequired
            // 
            this.gbchallengeRequired.Controls.Add(this.button3);
            this.gbchallengeRequired.Controls.Add(this.label9);
            this.gbchallengeRequired.Controls.Add(this.txtCode);
            this.gbchallengeRequired.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbchallengeRequired.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gbchallengeRequired.Location = new Point(8, 78);
            this.gbchallengeRequired.Name = "gbchallengeRequired";
            this.gbchallengeRequired.Size = new Size(665, 101);
            this.gbchallengeRequired.TabIndex = 106;
            this.gbchallengeRequired.TabStop = false;
            this.gbchallengeRequired.Text = "Confirmação adicional necessária";
            this.gbchallengeRequired.Visible = false;
            // 
            // button3
            // 
            this.button3.BackColor = Color.White;
            this.button3.BackgroundImageLayout = ImageLayout.Center;
            this.button3.Cursor = Cursors.Hand;
            this.button3.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button3.ForeColor = Color.Black;
            this.button3.Image = Extrator.Properties.Resources.icons8_approval_24;
            this.button3.ImageAlign = ContentAlignment.MiddleLeft;
            this.button3.Location = new Point(282, 37);
            this.button3.Name = "button3";
            this.button3.Size = new Size(141, 28);
            this.button3.TabIndex = 106;
            this.button3.TabStop = false;
            this.button3.Text = "Verificar";
            this.button3.TextAlign = ContentAlignment.MiddleRight;
            this.button3.UseMnemonic = false;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.Button3_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(52, 68);
            this.label9.Name = "label9";
            this.label9.Size = new Size(371, 18);
            this.label9.TabIndex = 95;
            this.label9.Text = "Digite o código que foi enviado para o email da conta do Instagram";
            this.label9.TextAlign = ContentAlignment.MiddleCenter;
            this.label9.UseCompatibleTextRendering = true;
            // 
            // txtCode
            // 
            this.txtCode.BorderStyle = BorderStyle.FixedSingle;
            this.txtCode.Font = new Font("Trebuchet MS", 9F);
            this.txtCode.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtCode.HideSelection = false;
            this.txtCode.Location = new Point(52, 37);
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.PasswordChar = '*';
            this.txtCode.Size = new Size(194, 26);
            this.txtCode.TabIndex = 105;
            // 
            // button1
            // 
            this.button1.BackColor = Color.White;
            this.button1.BackgroundImageLayout = ImageLayout.Center;
            this.button1.Cursor = Cursors.Hand;
            this.button1.FlatAppearance.BorderColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = Color.Black;
            this.button1.Image = Extrator.Properties.Resources.icons8_login_24;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(511, 35);
            this.button1.Name = "button1";
            this.button1.Size = new Size(162, 28);
            this.button1.TabIndex = 100;
            this.button1.TabStop = false;
            this.button1.Text = "Login";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseMnemonic = false;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Font = new Font("Trebuchet MS", 9F);
            this.txtPassword.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtPassword.HideSelection = false;
            this.txtPassword.Location = new Point(347, 35);
            this.txtPassword.Multiline = true;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(146, 26);
            this.txtPassword.TabIndex = 99;
            // 
            // txtLogin
            // 
            this.txtLogin.BorderStyle = BorderStyle.FixedSingle;
            this.txtLogin.Font = new Font("Trebuchet MS", 9F);
            this.txtLogin.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.txtLogin.HideSelection = false;
            this.txtLogin.Location = new Point(60, 35);
            this.txtLogin.Multiline = true;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(194, 26);
            this.txtLogin.TabIndex = 98;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(290, 40);
            this.label6.Name = "label6";
            this.label6.Size = new Size(51, 18);
            this.label6.TabIndex = 97;
            this.label6.Text = "Senha : ";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(9, 40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(45, 18);
            this.label5.TabIndex = 96;
            this.label5.Text = "Login : ";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.label5.UseCompatibleTextRendering = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numMax);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numMin);
            this.groupBox1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(686, 73);
            this.groupBox1.TabIndex = 97;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Intervalo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.label4.Location = new Point(82, 29);
            this.label4.Name = "label4";
            this.label4.Size = new Size(9, 19);
            this.label4.TabIndex = 98;
            this.label4.Text = "-";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.UseCompatibleTextRendering = true;
            // 
            // numMax
            // 
            this.numMax.Font = new Font("Trebuchet MS", 9F);
            this.numMax.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.numMax.Location = new Point(94, 29);
            this.numMax.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMax.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numMax.Name = "numMax";
            this.numMax.Size = new Size(70, 21);
            this.numMax.TabIndex = 97;
            this.numMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMax.ValueChanged += new EventHandler(this.NumMax_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(174, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(60, 18);
            this.label3.TabIndex = 96;
            this.label3.Text = "Segundos";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.UseCompatibleTextRendering = true;
            // 
            // numMin
            // 
            this.numMin.Font = new Font("Trebuchet MS", 9F);
            this.numMin.ForeColor = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.numMin.Location = new Point(9, 29);
            this.numMin.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMin.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMin.Name = "numMin";
            this.numMin.Size = new Size(70, 21);
            this.numMin.TabIndex = 94;
            this.numMin.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMin.ValueChanged += new EventHandler(this.NumMin_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label2.Location = new Point(541, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(132, 22);
            this.label2.TabIndex = 99;
            this.label2.Text = "CONECTADO";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label7.Location = new Point(501, 31);
            this.label7.Name = "label7";
            this.label7.Size = new Size(172, 22);
            this.label7.TabIndex = 100;
            this.label7.Text = "DESCONECTADO";
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 348);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configurações - Extrator Instagram";
            this.Load += new EventHandler(this.FrmSettings_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbchallengeRequired.ResumeLayout(false);
            this.gbchallengeRequired.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numMax)).EndInit();
            ((ISupportInitialize)(this.numMin)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
