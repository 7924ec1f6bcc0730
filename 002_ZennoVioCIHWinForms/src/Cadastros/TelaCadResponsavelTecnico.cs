/*
 * A Windows Forms screen for creating, editing, looking up and deleting a technical-responsible
 * record with code, name, registration and signature fields. PreencherObjetoTela copies the text
 * boxes into a ResponsavelTecnico, which goes to the shared controller for saving or deleting.
 * Pesquisar does the reverse and fills the boxes from a record picked in a lookup dialog. The code
 * box holds "0" for an unsaved record, and that text decides whether a save inserts or edits.
 * Buttons and function keys call the same methods, and save and delete both stop unless a
 * permission dialog grants access.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoVio.Controladores.Cadastros;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using ZennoVio.CIH_WinForms.Configurações;
using ZennoVio.CIH_WinForms.Consultas;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    public class TelaCadResponsavelTecnico : Form
    {
        private Panel panel2;
        private Button btnSair;
        private Button btnExcluir;
        private Button btnCancelar;
        private Button btnSalvar;
        private Button btnPesquisar;
        private Label lblTituloTela;
        private Panel panel1;
        private Label label3;
        private TextBox txtNome;
        private TextBox txtCodigo;
        private Label label2;
        private Label label1;
        private TextBox txtRegistro;
        private Label label4;
        private TextBox txtAssinatura;
        private Panel PainelAtalhosBotoes;
        private Label lblF10;
        private Label lblF4;
        private Label lblF3;
        private Label lblF6;
        private Label lblF1;

        /// <summary>
        /// One controller per form instance, shared by save, delete and lookup.
        /// </summary>
        ControladorCadResponsavelTecnico controlador = new ControladorCadResponsavelTecnico();

        private IContainer components = null;

        public TelaCadResponsavelTecnico()
        {
            InitializeComponent();
        }
        #region Métodos

        /// <summary>
        /// The action comes from the code box text. "0" means Inserir and anything else means
        /// Editar, so after Pesquisar loads code 12 a save becomes an edit.
        /// </summary>
        private void SalvarCadastro(ResponsavelTecnico responsavel)
        {
            ETipoCRUD Acao;
            if (txtCodigo.Text == "0")
                Acao = ETipoCRUD.Inserir;
            else
                Acao = ETipoCRUD.Editar;

            // The permission asked for matches the action (incluir for insert, alterar for edit),
            // and the current name is passed as the description.
            var solicPermissao = new TelaSolicitacaoPermissao(
                UtlPermissao.Liberacoes,
                EPermissaoFuncionalidade.rpCadastros,
                (Acao == ETipoCRUD.Inserir) ? EPermissaoLiberacao.lpIncluir : EPermissaoLiberacao.lpAlterar,
                "Nome: " + txtNome.Text,
                "Cadastro Responsável Técnico",
                true);

            // If permission is refused, the method returns without calling the controller or
            // showing any message.
            if (!solicPermissao.PermissaoConcedida)
                return;

            var Resposta = controlador.Salvar(responsavel, Acao);
            MessageBoxIcon Icone;

            if (Resposta.Status)
            {
                // Writing back the returned code means a second save of the same record is sent as
                // Editar instead of inserting it again.
                txtCodigo.Text = Resposta.CodigoRegistro.ToString();
                Icone = MessageBoxIcon.Asterisk;
            }
            else
                Icone = MessageBoxIcon.Error;

            MessageBox.Show(Resposta.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, Icone);
        }
        /// <summary>
        /// Int64.Parse only sees text this form sets itself: the code box is disabled and holds
        /// either "0" or a code loaded by Pesquisar or returned by a save.
        /// </summary>
        private ResponsavelTecnico PreencherObjetoTela()
        {
            var Responsavel = new ResponsavelTecnico();

            Responsavel.Codigo = Int64.Parse(txtCodigo.Text);
            Responsavel.Nome = txtNome.Text;
            Responsavel.Registro = txtRegistro.Text;
            Responsavel.Assinatura = txtAssinatura.Text;

            return Responsavel;
        }

        /// <summary>
        /// Resetting the code to "0" makes the next save an insert.
        /// </summary>
        private void CancelarEdicao()
        {
            txtCodigo.Text = "0";
            txtNome.Text = "";
            txtRegistro.Text = "";
            txtAssinatura.Text = "";
        }
        /// <summary>
        /// Three steps run in order: the user confirms, then permission for lpExcluir is checked,
        /// then the controller deletes. Answering No or being refused permission leaves the form
        /// unchanged. The form is cleared only when the delete succeeds.
        /// </summary>
        private void Excluir()
        {
            var Resultado = MessageBox.Show("Deseja Excluir o cadastro?", "Sabre Indústria", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Resultado == DialogResult.Yes)
            {
                var solicPermissao = new TelaSolicitacaoPermissao(
                    UtlPermissao.Liberacoes,
                    EPermissaoFuncionalidade.rpCadastros,
                    EPermissaoLiberacao.lpExcluir,
                    "Nome: " + txtNome.Text,
                    "Cadastro Responsável Técnico",
                    true);

                if (!solicPermissao.PermissaoConcedida)
                    return;

                var Retorno = controlador.Excluir(PreencherObjetoTela());

                if (Retorno.Status)
                {
                    MessageBox.Show(Retorno.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CancelarEdicao();
                }
                else
                {
                    MessageBox.Show(Retorno.Mensagem, "Sabre Indústria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// The lookup dialog opens modally. A CodigoSelecionado above 0 means a record was picked;
        /// 0 or less leaves the current fields as they are. The dialog is disposed only after its
        /// selection has been read.
        /// </summary>
        private void Pesquisar()
        {
            var tela = new TelaConsultaCadastros(EConsultaIndustria.ccResponsavelTecnico, false);
            tela.ShowDialog();

            if (tela.CodigoSelecionado > 0)
            {

                var responsavel = controlador.ObterResponsavelTecnico(tela.CodigoSelecionado);

                txtCodigo.Text = responsavel.Codigo.ToString();
                txtNome.Text = responsavel.Nome;
                txtRegistro.Text = responsavel.Registro;
                txtAssinatura.Text = responsavel.Assinatura;

            }
            tela.Dispose();
        }

        #endregion

        #region Eventos

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarCadastro(PreencherObjetoTela());
        }

        /// <summary>
        /// Disposing the form closes the screen.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            Excluir();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CancelarEdicao();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }

        #endregion

        /// <summary>
        /// Enter moves focus forward through name, registration and signature, and Escape moves it
        /// back.
        /// </summary>
        private void txtNome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtRegistro.Focus();
        }

        private void txtRegistro_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                txtAssinatura.Focus();
            else if(e.KeyCode == Keys.Escape)
                txtNome.Focus();
        }

        /// <summary>
        /// The signature box is multiline, so only Escape is handled here and Enter is left to the
        /// text box.
        /// </summary>
        private void txtAssinatura_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
                txtRegistro.Focus();
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form even while a text box has focus. F1
        /// searches, F3 clears, F4 deletes, F6 saves and F10 closes. F2 and F5 do nothing.
        /// </summary>
        private void TelaCadResponsavelTecnico_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    Pesquisar();
                    break;
                case Keys.F3:
                    CancelarEdicao();
                    break;
                case Keys.F4:
                    Excluir();
                    break;
                case Keys.F6:
                    SalvarCadastro(PreencherObjetoTela());
                    break;
                case Keys.F10:
                    Dispose();
                    break;
                case Keys.F2:
                    break;
                case Keys.F5:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The buttons have TabStop false, so Tab moves only through the text boxes in the order
        /// code, name, registration, signature. The entry boxes force uppercase input, and the code
        /// box is disabled and starts at "0".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelaCadResponsavelTecnico));
            this.panel2 = new Panel();
            this.PainelAtalhosBotoes = new Panel();
            this.lblF10 = new Label();
            this.lblF4 = new Label();
            this.lblF3 = new Label();
            this.lblF6 = new Label();
            this.lblF1 = new Label();
            this.btnSair = new Button();
            this.btnExcluir = new Button();
            this.btnCancelar = new Button();
            this.btnSalvar = new Button();
            this.btnPesquisar = new Button();
            this.lblTituloTela = new Label();
            this.panel1 = new Panel();
            this.label3 = new Label();
            this.txtNome = new TextBox();
            this.txtCodigo = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.txtRegistro = new TextBox();
            this.label4 = new Label();
            this.txtAssinatura = new TextBox();
            this.panel2.SuspendLayout();
            this.PainelAtalhosBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(0, 174, 219);
            this.panel2.Controls.Add(this.PainelAtalhosBotoes);
            this.panel2.Controls.Add(this.btnSair);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnPesquisar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 362);
            this.panel2.Margin = new Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(557, 73);
            this.panel2.TabIndex = 17;
            // 
            // PainelAtalhosBotoes
            // 
            this.PainelAtalhosBotoes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PainelAtalhosBotoes.BackColor = Color.FromArgb(0, 104, 172);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF10);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF4);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF3);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF6);
            this.PainelAtalhosBotoes.Controls.Add(this.lblF1);
            this.PainelAtalhosBotoes.Location = new Point(1, 52);
            this.PainelAtalhosBotoes.Name = "PainelAtalhosBotoes";
            this.PainelAtalhosBotoes.Size = new Size(558, 21);
            this.PainelAtalhosBotoes.TabIndex = 31;
            // 
            // lblF10
            // 
            this.lblF10.FlatStyle = FlatStyle.Flat;
            this.lblF10.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblF10.ForeColor = Color.White;
            this.lblF10.Location = new Point(301, 3);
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
            this.lblF4.Location = new Point(162, 3);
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
            this.lblF3.Location = new Point(91, 3);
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
            this.lblF6.Location = new Point(229, 3);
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
            this.btnSair.Location = new Point(293, 0);
            this.btnSair.Margin = new Padding(2);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(70, 50);
            this.btnSair.TabIndex = 6;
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
            this.btnExcluir.Location = new Point(146, 0);
            this.btnExcluir.Margin = new Padding(2);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new Size(70, 50);
            this.btnExcluir.TabIndex = 13;
            this.btnExcluir.TabStop = false;
            this.btnExcluir.Text = "Excluir";
            this.btnExcluir.UseVisualStyleBackColor = false;
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnCancelar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(78, 0);
            this.btnCancelar.Margin = new Padding(2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(70, 50);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.TabStop = false;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnSalvar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnSalvar.FlatStyle = FlatStyle.Flat;
            this.btnSalvar.ForeColor = Color.White;
            this.btnSalvar.Location = new Point(220, 0);
            this.btnSalvar.Margin = new Padding(2);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(70, 50);
            this.btnSalvar.TabIndex = 4;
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
            this.btnPesquisar.Location = new Point(3, 0);
            this.btnPesquisar.Margin = new Padding(2);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new Size(70, 50);
            this.btnPesquisar.TabIndex = 10;
            this.btnPesquisar.TabStop = false;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = false;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            // 
            // lblTituloTela
            // 
            this.lblTituloTela.AutoSize = true;
            this.lblTituloTela.Font = new Font("Tahoma", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloTela.ForeColor = Color.Black;
            this.lblTituloTela.Location = new Point(9, 21);
            this.lblTituloTela.Margin = new Padding(2, 0, 2, 0);
            this.lblTituloTela.Name = "lblTituloTela";
            this.lblTituloTela.Size = new Size(280, 24);
            this.lblTituloTela.TabIndex = 18;
            this.lblTituloTela.Text = "Cadastro Responsável Técnico";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(0, 174, 219);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(557, 8);
            this.panel1.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(10, 121);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 17);
            this.label3.TabIndex = 15;
            this.label3.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.BorderStyle = BorderStyle.FixedSingle;
            this.txtNome.CharacterCasing = CharacterCasing.Upper;
            this.txtNome.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNome.Location = new Point(13, 144);
            this.txtNome.Margin = new Padding(2);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new Size(521, 23);
            this.txtNome.TabIndex = 1;
            this.txtNome.KeyDown += new KeyEventHandler(this.txtNome_KeyDown);
            // 
            // txtCodigo
            // 
            this.txtCodigo.BorderStyle = BorderStyle.FixedSingle;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new Point(13, 85);
            this.txtCodigo.Margin = new Padding(2);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(76, 23);
            this.txtCodigo.TabIndex = 0;
            this.txtCodigo.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(10, 63);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Código";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(10, 174);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Registro";
            // 
            // txtRegistro
            // 
            this.txtRegistro.BorderStyle = BorderStyle.FixedSingle;
            this.txtRegistro.CharacterCasing = CharacterCasing.Upper;
            this.txtRegistro.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRegistro.Location = new Point(13, 197);
            this.txtRegistro.Margin = new Padding(2);
            this.txtRegistro.Name = "txtRegistro";
            this.txtRegistro.Size = new Size(521, 23);
            this.txtRegistro.TabIndex = 2;
            this.txtRegistro.KeyDown += new KeyEventHandler(this.txtRegistro_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(10, 229);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(75, 17);
            this.label4.TabIndex = 22;
            this.label4.Text = "Assinatura";
            // 
            // txtAssinatura
            // 
            this.txtAssinatura.BorderStyle = BorderStyle.FixedSingle;
            this.txtAssinatura.CharacterCasing = CharacterCasing.Upper;
            this.txtAssinatura.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAssinatura.Location = new Point(13, 253);
            this.txtAssinatura.Margin = new Padding(2);
            this.txtAssinatura.Multiline = true;
            this.txtAssinatura.Name = "txtAssinatura";
            this.txtAssinatura.Size = new Size(521, 66);
            this.txtAssinatura.TabIndex = 3;
            this.txtAssinatura.KeyDown += new KeyEventHandler(this.txtAssinatura_KeyDown);
            // 
            // TelaCadResponsavelTecnico
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(557, 435);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAssinatura);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRegistro);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblTituloTela);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNome);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new Padding(2);
            this.Name = "TelaCadResponsavelTecnico";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.TelaCadResponsavelTecnico_KeyDown);
            this.panel2.ResumeLayout(false);
            this.PainelAtalhosBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
