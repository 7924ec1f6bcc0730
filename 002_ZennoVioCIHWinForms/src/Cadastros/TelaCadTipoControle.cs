/*
 * A WinForms screen for creating, editing and deleting one record made of a code and a name.
 * Search fills the two boxes from a lookup dialog, while Save and Delete build an entity from
 * those boxes, ask a permission dialog, then pass it to the controller and show the message it
 * returns. The disabled code box holds the state: "0" means a new record, any other number means
 * the record being edited, and each successful save or delete sets it back to "0". Buttons and the
 * F1, F3, F4, F6 and F10 keys call the same methods.
 */
using SabreFramework.DominioProblema;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    public class TelaCadTipoControle : Form
    {
        #region Construtores

        private Label label2;
        private TextBox txtCodigo;
        private TextBox txtTipoControle;
        private Label label3;
        private Panel panel1;
        private Label lblTituloTela;
        private Panel panel2;
        private Button btnSair;
        private Button btnExcluir;
        private Button btnLimparTela;
        private Button btnSalvar;
        private Button btnPesquisar;
        private Panel PainelAtalhosBotoes;
        private Label lblF10;
        private Label lblF4;
        private Label lblF3;
        private Label lblF6;
        private Label lblF1;

        public TelaCadTipoControle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One controller instance lives with the form and serves every save and delete.
        /// </summary>
        ControladorCadTipoControle Controlador = new ControladorCadTipoControle();

        #endregion Construtores

        #region Eventos

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form is how this screen exits.
            Dispose();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarCadastro();
        }

        private void SalvarCadastro()
        {
            TipoControle objeto = PreencherObjeto();

            ETipoCRUD tipoCrud;
            // "0" is what LimparTela and the designer put in the code box, so it marks an unsaved
            // record; any other text came from Pesquisar and leads to an update.
            if (txtCodigo.Text == "0")
                tipoCrud = ETipoCRUD.Insert;
            else
                tipoCrud = ETipoCRUD.Update;

            // The permission asked for follows the CRUD type, Inserir for a new record and Alterar
            // otherwise, and the save stops unless PermissaoConcedida is true.
            TelaSolicitacaoPermissao tela = new TelaSolicitacaoPermissao(UtlPermissao.Liberacoes,
                EPermissaoFuncionalidade.Cadastros, (tipoCrud == ETipoCRUD.Insert ? EPermissaoLiberacao.Inserir : EPermissaoLiberacao.Alterar), "Nome: " + this.txtTipoControle.Text, "Cadastro Tipo de Controle", true);
            if (tela.PermissaoConcedida == false)
                return;

            Retorno ret = Controlador.Salvar(objeto, tipoCrud);

            if (ret.Status)
            {
                MessageBox.Show(ret.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Clearing resets the code to "0", so the next save inserts a new record instead
                // of updating the one just saved.
                LimparTela();
            }
            else
                MessageBox.Show(ret.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Copies both boxes into a new entity; long.Parse throws on any code text that is not a
        /// whole number.
        /// </summary>
        private TipoControle PreencherObjeto()
        {
            TipoControle objeto = new TipoControle();

            objeto.Codigo = long.Parse(txtCodigo.Text);
            objeto.Nome = txtTipoControle.Text;

            return objeto;
        }

        private void LimparTela()
        {
            txtCodigo.Text = "0";
            txtTipoControle.Text = "";
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            Excluir();
        }

        private void Excluir()
        {
            // The entity carries whatever code the box holds at this moment.
            TipoControle objeto = PreencherObjeto();

            TelaSolicitacaoPermissao tela = new TelaSolicitacaoPermissao(UtlPermissao.Liberacoes,
               EPermissaoFuncionalidade.Cadastros, EPermissaoLiberacao.Excluir, "Nome: " + this.txtTipoControle.Text, "Cadastro Tipo de Controle", true);
            if (tela.PermissaoConcedida == false)
                return;

            Retorno ret = Controlador.Excluir(objeto);

            if (ret.Status)
            {
                MessageBox.Show(ret.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                LimparTela();
            }
            else
                MessageBox.Show(ret.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }

        private void Pesquisar()
        {
            TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.CadTipoControle, false);
            tela.ShowDialog();
            // A code above zero means a row was picked; otherwise the screen is cleared, which
            // also drops any name typed before searching.
            if (tela.CodigoSelecionado > 0)
            {
                txtCodigo.Text = tela.CodigoSelecionado.ToString();
                txtTipoControle.Text = tela.NomeSelecionado;
            }
            else
            {
                LimparTela();
            }
            // ShowDialog does not dispose the dialog when it closes, so it is released here after
            // its values are read.
            tela.Dispose();
        }

        /// <summary>
        /// Enter moves focus forward and Shift+Enter moves it back; Escape does the opposite.
        /// KeyPreview lets the form see these keys before the focused control.
        /// </summary>
        private void TelaCadTipoControle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.SelectNextControl(this.ActiveControl, e.Shift, true, true, true);
            }
        }

        private void btnLimparTela_Click(object sender, EventArgs e)
        {
            LimparTela();
        }

        private void TelaCadTipoControle_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 and F5 have empty cases; the other keys match the buttons whose labels sit in the
            // shortcut strip.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    Pesquisar();
                    break;

                case Keys.F2:
                    break;

                case Keys.F3:
                    LimparTela();
                    break;

                case Keys.F4:
                    Excluir();
                    break;

                case Keys.F5:
                    break;

                case Keys.F6:
                    SalvarCadastro();
                    break;

                case Keys.F10:
                    Dispose();
                    break;
            }
        }

        #endregion Eventos

        #region Designer

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The code box is disabled and starts at "0", and the name box turns input to upper case.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelaCadTipoControle));
            this.label2 = new Label();
            this.txtCodigo = new TextBox();
            this.txtTipoControle = new TextBox();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.lblTituloTela = new Label();
            this.panel2 = new Panel();
            this.PainelAtalhosBotoes = new Panel();
            this.lblF10 = new Label();
            this.lblF4 = new Label();
            this.lblF3 = new Label();
            this.lblF6 = new Label();
            this.lblF1 = new Label();
            this.btnSair = new Button();
            this.btnExcluir = new Button();
            this.btnLimparTela = new Button();
            this.btnSalvar = new Button();
            this.btnPesquisar = new Button();
            this.panel2.SuspendLayout();
            this.PainelAtalhosBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(21, 61);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.BorderStyle = BorderStyle.FixedSingle;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new Point(24, 84);
            this.txtCodigo.Margin = new Padding(2);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(76, 23);
            this.txtCodigo.TabIndex = 2;
            this.txtCodigo.TabStop = false;
            this.txtCodigo.Text = "0";
            // 
            // txtTipoControle
            // 
            this.txtTipoControle.BorderStyle = BorderStyle.FixedSingle;
            this.txtTipoControle.CharacterCasing = CharacterCasing.Upper;
            this.txtTipoControle.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTipoControle.Location = new Point(24, 142);
            this.txtTipoControle.Margin = new Padding(2);
            this.txtTipoControle.Name = "txtTipoControle";
            this.txtTipoControle.Size = new Size(343, 23);
            this.txtTipoControle.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(21, 119);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(113, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Tipo de Controle";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(0, 174, 219);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(392, 8);
            this.panel1.TabIndex = 10;
            // 
            // lblTituloTela
            // 
            this.lblTituloTela.AutoSize = true;
            this.lblTituloTela.Font = new Font("Tahoma", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloTela.ForeColor = Color.Black;
            this.lblTituloTela.Location = new Point(9, 21);
            this.lblTituloTela.Margin = new Padding(2, 0, 2, 0);
            this.lblTituloTela.Name = "lblTituloTela";
            this.lblTituloTela.Size = new Size(243, 24);
            this.lblTituloTela.TabIndex = 11;
            this.lblTituloTela.Text = "Cadastro Tipo de Controle";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(0, 174, 219);
            this.panel2.Controls.Add(this.PainelAtalhosBotoes);
            this.panel2.Controls.Add(this.btnSair);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Controls.Add(this.btnLimparTela);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnPesquisar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 188);
            this.panel2.Margin = new Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(392, 76);
            this.panel2.TabIndex = 11;
            // 
            // PainelAtalhosBotoes
            // 
            this.PainelAtalhosBotoes.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.PainelAtalhosBotoes.BackColor = Color.FromArgb(0, 104, 172);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF10);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF4);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF3);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF6);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF1);
            this.PainelAtalhosBotoes.Location = new Point(-1, 56);
            this.PainelAtalhosBotoes.Name = "PainelAtalhosBotoes";
            this.PainelAtalhosBotoes.Size = new Size(393, 21);
            this.PainelAtalhosBotoes.TabIndex = 32;
            // 
            // lblF10
            // 
            this.lblF10.FlatStyle = FlatStyle.Flat;
            this.lblF10.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF10.ForeColor = Color.White;
            this.lblF10.Location = new Point(322, 3);
            this.lblF10.Name = "lblF10";
            this.lblF10.Size = new Size(50, 14);
            this.lblF10.TabIndex = 9;
            this.lblF10.Text = "F10";
            this.lblF10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblF4
            // 
            this.lblF4.FlatStyle = FlatStyle.Flat;
            this.lblF4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF4.ForeColor = Color.White;
            this.lblF4.Location = new Point(188, 3);
            this.lblF4.Name = "lblF4";
            this.lblF4.Size = new Size(32, 14);
            this.lblF4.TabIndex = 3;
            this.lblF4.Text = "F4";
            this.lblF4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblF3
            // 
            this.lblF3.FlatStyle = FlatStyle.Flat;
            this.lblF3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF3.ForeColor = Color.White;
            this.lblF3.Location = new Point(100, 3);
            this.lblF3.Name = "lblF3";
            this.lblF3.Size = new Size(42, 14);
            this.lblF3.TabIndex = 2;
            this.lblF3.Text = "F3";
            this.lblF3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblF6
            // 
            this.lblF6.FlatStyle = FlatStyle.Flat;
            this.lblF6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF6.ForeColor = Color.White;
            this.lblF6.Location = new Point(254, 3);
            this.lblF6.Name = "lblF6";
            this.lblF6.Size = new Size(50, 14);
            this.lblF6.TabIndex = 1;
            this.lblF6.Text = "F6";
            this.lblF6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblF1
            // 
            this.lblF1.FlatStyle = FlatStyle.Flat;
            this.lblF1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF1.ForeColor = Color.White;
            this.lblF1.Location = new Point(11, 3);
            this.lblF1.Name = "lblF1";
            this.lblF1.Size = new Size(50, 14);
            this.lblF1.TabIndex = 0;
            this.lblF1.Text = "F1";
            this.lblF1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = Color.FromArgb(0, 174, 219);
            this.btnSair.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnSair.FlatStyle = FlatStyle.Flat;
            this.btnSair.ForeColor = Color.White;
            this.btnSair.Location = new Point(311, 2);
            this.btnSair.Margin = new Padding(2);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(70, 50);
            this.btnSair.TabIndex = 14;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.BackColor = Color.FromArgb(0, 174, 219);
            this.btnExcluir.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnExcluir.FlatStyle = FlatStyle.Flat;
            this.btnExcluir.ForeColor = Color.White;
            this.btnExcluir.Location = new Point(169, 2);
            this.btnExcluir.Margin = new Padding(2);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new Size(70, 50);
            this.btnExcluir.TabIndex = 13;
            this.btnExcluir.TabStop = false;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.UseVisualStyleBackColor = false;
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            // 
            // btnLimparTela
            // 
            this.btnLimparTela.BackColor = Color.FromArgb(0, 174, 219);
            this.btnLimparTela.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnLimparTela.FlatStyle = FlatStyle.Flat;
            this.btnLimparTela.ForeColor = Color.White;
            this.btnLimparTela.Location = new Point(76, 2);
            this.btnLimparTela.Margin = new Padding(2);
            this.btnLimparTela.Name = "btnLimparTela";
            this.btnLimparTela.Size = new Size(93, 50);
            this.btnLimparTela.TabIndex = 12;
            this.btnLimparTela.TabStop = false;
            this.btnLimparTela.Text = "Limpar Tela";
            this.btnLimparTela.UseVisualStyleBackColor = false;
            this.btnLimparTela.Click += new EventHandler(this.btnLimparTela_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnSalvar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnSalvar.FlatStyle = FlatStyle.Flat;
            this.btnSalvar.ForeColor = Color.White;
            this.btnSalvar.Location = new Point(247, 2);
            this.btnSalvar.Margin = new Padding(2);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(70, 50);
            this.btnSalvar.TabIndex = 11;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnPesquisar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnPesquisar.FlatStyle = FlatStyle.Flat;
            this.btnPesquisar.ForeColor = Color.White;
            this.btnPesquisar.Location = new Point(3, 2);
            this.btnPesquisar.Margin = new Padding(2);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new Size(70, 50);
            this.btnPesquisar.TabIndex = 10;
            this.btnPesquisar.TabStop = false;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = false;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            // 
            // TelaCadTipoControle
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(392, 264);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTituloTela);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTipoControle);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(2);
            this.Name = "TelaCadTipoControle";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.TelaCadTipoControle_KeyDown);
            this.KeyUp += new KeyEventHandler(this.TelaCadTipoControle_KeyUp);
            this.panel2.ResumeLayout(false);
            this.PainelAtalhosBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
