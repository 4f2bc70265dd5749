using System;
using System.Drawing;
using System.Windows.Forms;

namespace Extrator
{
    /// <summary>
    /// Small message dialog: "error", "warning" or any other type for information.
    /// </summary>
    public class MessageCode : Form
    {
        private Panel panel1;
        private Label lblTitulo;
        private Label lblMensagem;
        private Button btnOk;

        public MessageCode(string type, string message)
        {
            this.InitializeComponent();

            if (type == "error")
            {
                lblTitulo.Text = "Erro";
                lblTitulo.ForeColor = Color.FromArgb(255, 128, 128);
            }
            else if (type == "warning")
            {
                lblTitulo.Text = "Atenção";
                lblTitulo.ForeColor = Color.Gold;
            }
            else
            {
                lblTitulo.Text = "Informação";
            }

            lblMensagem.Text = message;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitulo = new Label();
            this.lblMensagem = new Label();
            this.btnOk = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(36)))), ((int)(((byte)(49)))));
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Controls.Add(this.lblMensagem);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.White;
            this.lblTitulo.Location = new Point(12, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(396, 24);
            // 
            // lblMensagem
            // 
            this.lblMensagem.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.ForeColor = Color.White;
            this.lblMensagem.Location = new Point(12, 40);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new Size(396, 110);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.White;
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = Color.Black;
            this.btnOk.Location = new Point(310, 156);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(98, 28);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            // 
            // MessageCode
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 196);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MessageCode";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Extrator Instagram";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
