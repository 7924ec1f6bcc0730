/*
 * Records entries (apontamentos) against a maintenance order in a borderless WinForms screen. The
 * constructor fills the status list, then CarregarTelaInicial reads the order's current stage into
 * Progresso, picks the entry type from it, fills the grid of earlier entries and proposes the next
 * entry number. For a consumption stage it also loads the product through ObterProdutoERP. Saving
 * turns the controls into an ApontamentoOM in PreencherObjetoTela and passes it to the shared
 * controlador. The form-level properties (CodigoOM, Progresso, CodigoUnidade, CodigoConsumo,
 * eTipoApontamento) carry state between loading and saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.CIH_WinForms.Consultas;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.Utilitarios;
using ZennoVio.Controladores.Cadastros;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    public class TelaApontamentoOM : Form
    {
        private Panel panel1;
        private Panel panel2;
        private Button btnSair;
        private Button btnLimpar;
        private Button btnSalvar;
        private Button btnPesquisar;
        private TextBox txtObservacao;
        private Label label9;
        private TextBox txtNome;
        private TextBox txtResponsavel;
        private Label label7;
        private ComboBox cbStatusOperacao;
        private MaskedTextBox mskHoraApontamento;
        private DateTimePicker dt_DataApontamento;
        private Label label6;
        private Label label5;
        private Label label4;
        private DateTimePicker dt_dataCriacao;
        private TextBox txtOrdemProducao;
        private TextBox txtNumero;
        private Label label3;
        private Label label1;
        private Label label2;
        private Label lblTituloTela;
        private DataGridView gridApontamentos;
        private DataGridViewTextBoxColumn colNumero;
        private DataGridViewTextBoxColumn colDataApontamento;
        private DataGridViewTextBoxColumn colHoraApontamento;
        private DataGridViewTextBoxColumn colStatusOperacao;
        private GroupBox groupProduto;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label14;
        private TextBox txtQuantidade;
        private TextBox txtUnidade;
        private TextBox txtNomeProduto;
        private TextBox txtProduto;
        private Label label10;
        private TextBox txtCodigo;
        private Button btnCancelar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// One controller instance serves the grid query, the product lookups and the save for the
        /// whole life of the form.
        /// </summary>
        private ControladorApontamentoOM controlador = new ControladorApontamentoOM();
        /// <summary>
        /// Starts as the constructor's argument, but CarregarTelaInicial replaces it with the type
        /// derived from the order's current component.
        /// </summary>
        private ETipoApontamento eTipoApontamento
        {
            get;
            set;
        }
        private ApontamentoOM Apontamento
        {
            get;
            set;
        }
        public long CodigoUnidade
        {
            get;
            set;
        }
        private long CodigoConsumo
        {
            get;
            set;
        }
        private long CodigoOM
        {
            get;
            set;
        }
        private ETipoInformacao eTipoInformacao
        {
            get;
            set;
        }
        /// <summary>
        /// Current stage of the order, loaded by CarregarTelaInicial; PreencherObjetoTela later
        /// copies its product traceability data into a consumption entry.
        /// </summary>
        private ProgressoManutencao Progresso
        {
            get;
            set;
        }
        /// <summary>
        /// PreencherComboStatus must run before CarregarTelaInicial, because loading sets
        /// SelectedIndex, which needs the combo's DataSource in place. CodigoOM must also be set
        /// first, since loading fetches the order by it.
        /// </summary>
        public TelaApontamentoOM(ETipoApontamento eTipo, long codigoOM)
        {
            InitializeComponent();
            PreencherComboStatus();

            CodigoOM = codigoOM;

            eTipoApontamento = eTipo;
            CarregarTelaInicial();
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
        }
        private void LimpaTela()
        {
            txtCodigo.Text = "0";
            dt_DataApontamento.Value = DateTime.Today;
            dt_dataCriacao.Value = DateTime.Today;
            // With the "00:00:00" mask, six zeros show as midnight, so TimeSpan.Parse still
            // succeeds on save.
            mskHoraApontamento.Text = "000000";
            // Clears to "0" rather than empty so long.Parse in PreencherObjetoTela does not fail.
            txtResponsavel.Text = "0";
            txtNome.Text = "";
            txtObservacao.Text = "";

            txtProduto.Text = "";
            txtNomeProduto.Text = "";
            txtUnidade.Text = "";
            txtQuantidade.Text = 0d.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quantidades));
            // The order, the next number, the status and the stage's product come back from the
            // order, so a save after clearing still has what it parses.
            CarregarTelaInicial();
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        private void PreencherComboStatus()
        {
            // SelectedIndex is cast to and from EStatus elsewhere, so this list's order must
            // follow the enum's numeric values.
            cbStatusOperacao.DataSource = new List<string>()
            {
                "Criado", "Iniciado", "Concluido", "Cancelado"
            };
            cbStatusOperacao.SelectedIndex = (int)EStatus.Iniciado;
        }
        private void CarregarTelaInicial()
        {
            ControladorOrdemManutencao controladorOM = new ControladorOrdemManutencao();
            // The order is fetched by code and then reduced to its current stage; everything else
            // on the screen is derived from this result.
            Progresso = controladorOM.IdentificarProcessoAtual(controladorOM.ObterOMPorCodigo(CodigoOM));
            // The stage's own order code replaces the one passed in, and it is the value shown and
            // later parsed on save.
            CodigoOM = Progresso.CodigoOrdemManutencao;
            txtOrdemProducao.Text = CodigoOM.ToString();

            eTipoApontamento = controladorOM.ObterEnumeradorApontamento(Progresso.EComponente);
            ExibirGroupBox();
            // Consumption entries are always proposed as concluded. Other stages move one step: a
            // stage still "Criado" is proposed as "Iniciado", and any other status as "Concluido".
            if (eTipoApontamento == ETipoApontamento.ApontamentoProdutoConsumo)
                cbStatusOperacao.SelectedIndex = (int)EStatus.Concluido;
            else
                cbStatusOperacao.SelectedIndex = Progresso.StatusProgresso == EStatus.Criado ? (int)EStatus.Iniciado : (int)EStatus.Concluido;

            PreencherGrid();

            // Must follow PreencherGrid, since the row count is the count of existing entries; for
            // example, order 42 with two entries gives "42/3".
            txtNumero.Text = CodigoOM.ToString() + "/" + (gridApontamentos.Rows.Count + 1).ToString();

            // When the stage has a product, its code is placed in txtProduto first so that
            // ObterProdutoERP matches it exactly instead of opening the picker.
            if (Progresso.Produto.Codigo != null)
            {
                txtProduto.Text = Progresso.Produto.Codigo.ToString();
                CodigoConsumo = Progresso.CodigoComponente;
                ObterProdutoERP();
            }
            
        }
        private void ExibirGroupBox()
        {
            // Only the consumption type shows the product group. Any other type leaves it as it
            // is, which is hidden by the designer unless an earlier load showed it.
            switch (eTipoApontamento)
            {
                case ETipoApontamento.ApontamentoProdutoConsumo:
                    groupProduto.Enabled = true;
                    groupProduto.Visible = true;
                    groupProduto.BringToFront();
                    break;
            }
        }
        private void PreencherGrid()
        {
            // Rows are cleared first so a reload after a save does not duplicate entries; with
            // user row adding off, row i is the row just added.
            gridApontamentos.Rows.Clear();
            List<ApontamentoOM> lista = controlador.ObterListaApontamentos(CodigoOM);

            for (int i = 0; i < lista.Count; i++)
            {
                gridApontamentos.Rows.Add();

                // Column indexes 0 to 3 follow the order of the designer's AddRange: number, date,
                // time, status.
                gridApontamentos[0, i].Value = lista[i].Numero;
                gridApontamentos[1, i].Value = lista[i].DataApontamento.ToString("d");
                gridApontamentos[2, i].Value =lista[i].HoraApontamento.ToString("T");
                // The stored integer status is shown as the EStatus member name.
                gridApontamentos[3, i].Value = ((EStatus)lista[i].Status).ToString();

            }
        }
        private void btnLimpar_Click(object sender, EventArgs e)
        {
            LimpaTela();
        }
        private ApontamentoOM PreencherObjetoTela()
        {
            ApontamentoOM objeto = new ApontamentoOM();

            // Only these two types set a nested entry; for any other value both stay unset and
            // TipoApontamento keeps its default.
            switch (eTipoApontamento)
            {
                case ETipoApontamento.ApontamentoManutencao:
                    ApontamentoManutencao apontamentoManutencao = new ApontamentoManutencao();
                    apontamentoManutencao.Status = (EStatus)cbStatusOperacao.SelectedIndex;
                    objeto.ApontamentoManutencao = apontamentoManutencao;

                    objeto.TipoApontamento = ETipoApontamento.ApontamentoManutencao;
                break;
                case ETipoApontamento.ApontamentoProdutoConsumo:
                    ApontamentoProdutoConsumo apontamentoConsumo = new ApontamentoProdutoConsumo();
                    apontamentoConsumo.Produto.Codigo = txtProduto.Text;
                    apontamentoConsumo.Produto.Nome = txtNomeProduto.Text;
                    // Parsed with the current culture, the same parse txtQuantidade_Leave checks,
                    // so a value that passed that check also passes here.
                    apontamentoConsumo.Quantidade = Double.Parse(txtQuantidade.Text);
                    apontamentoConsumo.Status = (EStatus)cbStatusOperacao.SelectedIndex;
                    // CodigoUnidade holds the code of the product's first unit, set by ObterProdutoERP.
                    apontamentoConsumo.CodigoUnidade = CodigoUnidade;
                    apontamentoConsumo.Produto.Rastreabilidades = Progresso.Produto.Rastreabilidades;
                    apontamentoConsumo.CodigoVinculoConsumo = CodigoConsumo;

                    objeto.ApontamentoProdutoConsumo = apontamentoConsumo;
                    objeto.TipoApontamento = ETipoApontamento.ApontamentoProdutoConsumo;
             break;
            }


            objeto.Numero = txtNumero.Text;
            objeto.DataCriacao = dt_dataCriacao.Value;
            objeto.DataApontamento = dt_DataApontamento.Value;
            // Both long.Parse calls throw on non-numeric text; the order box is disabled and
            // filled by loading, and the responsible box defaults to "0".
            objeto.OrdemProducao = long.Parse(txtOrdemProducao.Text);
            objeto.Responsavel = long.Parse(txtResponsavel.Text);
            objeto.Observacao = txtObservacao.Text;
            // The mask includes prompts and literals and uses '0' as the prompt, so the text is
            // always a full "hh:mm:ss" such as "08:30:00"; digits beyond the valid ranges, such as
            // hour 25, make TimeSpan.Parse throw.
            objeto.HoraApontamento = TimeSpan.Parse(mskHoraApontamento.Text);
            objeto.Status = cbStatusOperacao.SelectedIndex;

            return objeto;
        }
        private void SalvarApontamento()
        {
            // txtCodigo is hidden and this form only ever sets it to "0", so saves from here are
            // inserts.
            ETipoCRUD eTipoCRUD = txtCodigo.Text == "0" ? ETipoCRUD.Inserir : ETipoCRUD.Editar;

            SabreFramework.DominioProblema.Retorno retorno = controlador.Salvar(PreencherObjetoTela(), eTipoCRUD);

            MessageBoxIcon icone;
            if (retorno.Status)
            {
                icone = MessageBoxIcon.Asterisk;
            }
            else
                icone = MessageBoxIcon.Error;

            MessageBox.Show(retorno.Mensagem, "Gestão Fabril", MessageBoxButtons.OK, icone);

            // On Yes the order state, grid and next number are reloaded. Free fields such as the
            // observation and the responsible person keep their values. On No the form stays open
            // as it is.
            if (retorno.Status)
            {
                if (MessageBox.Show("Deseja lançar outro apontamento?", "Gestão Fabril", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CarregarTelaInicial();
                }
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SalvarApontamento();


        }

        private void txtResponsavel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers a lookup: an empty box opens the picker, and a typed number is
            // checked against the registry.
            if (e.KeyChar == '\r')
            {
                if (txtResponsavel.Text == "")
                {
                    TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.CadastroResponsavelTecnico, true);
                    tela.ShowDialog();

                    // Closing the picker without choosing leaves both boxes unchanged.
                    if (tela.CodigoSelecionado > 0)
                    {
                        txtResponsavel.Text = tela.CodigoSelecionado.ToString();
                        txtNome.Text = tela.NomeSelecionado;
                    }
                    tela.Dispose();

                }
                else
                {
                    long codigoResponsavel;
                    if (long.TryParse(txtResponsavel.Text, out codigoResponsavel))
                    {
                        FiltrosConsulta filtros = new FiltrosConsulta();
                        filtros.Campo = "Código";
                        filtros.eConsulta = EConsultaIndustria.CadastroResponsavelTecnico;
                        filtros.Criterio = ECriterioConsulta.Exato;
                        filtros.Condicao = txtResponsavel.Text;
                        filtros.TipoDeDado = ETipoDeDado.Inteiro;

                        List<RetornoConsulta> lista = new ControladorCadResponsavelTecnico().ConsultarCadastro(filtros);

                        // Only the first match is used, and its code replaces the typed text; with
                        // no match the typed code stays and the name is not updated.
                        if (lista.Count > 0)
                        {
                            txtResponsavel.Text = lista[0].Codigo;
                            txtNome.Text = lista[0].Nome;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Responsável inválido!", "Gestão Fabril", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }

                }
            }
        }

        private void btnSair_Click_1(object sender, EventArgs e)
        {
            // Closing discards whatever was typed and not saved.
            Dispose();
        }

        /// <summary>
        /// A blank code opens the product picker, while a typed code is matched exactly. Either way
        /// the product's first unit supplies the shown acronym and CodigoUnidade, so the product must
        /// have at least one unit.
        /// </summary>
        private void ObterProdutoERP()
        {
            ProdutoERP produtoERP;

            if (txtProduto.Text == "")
            {

                TelaConsultaCadastros tela = new TelaConsultaCadastros(EConsultaIndustria.ProdutoERP, true);
                tela.ShowDialog();

                if (tela.CodigoSelecionadoS != "")
                {
                    produtoERP = controlador.ObterProdutoERPPorCodigo(tela.CodigoSelecionadoS);
                    txtProduto.Text = produtoERP.Codigo;
                    txtNomeProduto.Text = produtoERP.Nome;
                    txtUnidade.Text = produtoERP.Unidades[0].Sigla;
                    CodigoUnidade = produtoERP.Unidades[0].Codigo;
                }
                tela.Dispose();
            }
            else
            {
                FiltrosConsulta filtros = new FiltrosConsulta();
                filtros.Campo = "Código";
                filtros.eConsulta = EConsultaIndustria.ProdutoERP;
                filtros.Criterio = ECriterioConsulta.Exato;
                filtros.Condicao = txtProduto.Text;
                filtros.TipoDeDado = ETipoDeDado.String;

                // This exact-match query is run with the ProdutoERP consultation type; its first
                // hit's code is then loaded in full, and with no hit the product fields keep their
                // previous values.
                List<RetornoConsulta> lista = new ControladorCadTipoControle().ConsultarCadastro(filtros);

                if (lista.Count > 0)
                {
                    produtoERP = controlador.ObterProdutoERPPorCodigo(lista[0].Codigo);
                    txtProduto.Text = produtoERP.Codigo;
                    txtNomeProduto.Text = produtoERP.Nome;
                    txtUnidade.Text = produtoERP.Unidades[0].Sigla;
                    CodigoUnidade = produtoERP.Unidades[0].Codigo;
                }
            }
        }

        private void txtQuantidade_Leave(object sender, EventArgs e)
        {
            double quantidade;

            // A valid number is rewritten with the configured quantity decimal places. Invalid
            // text triggers a warning and returns focus to the box, though the bad text stays in
            // the box.
            if (double.TryParse(txtQuantidade.Text, out quantidade))
            {
                txtQuantidade.Text = quantidade.ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.Quantidades));
            }
            else
            {
                MessageBox.Show("Quantidade inválida!", "Gestão Fabril", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtQuantidade.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Two details matter to the code above. The product group starts hidden
        /// and is shown only by ExibirGroupBox. The time mask "00:00:00" uses '0' as the prompt
        /// with prompts and literals included, which gives PreencherObjetoTela a parseable time.
        /// The grid columns are added in the order PreencherGrid indexes them, and the Sair button
        /// is wired to btnSair_Click_1.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCabecalhoColunas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCelulas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecalhoLinhas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloData = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloHora = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelaApontamentoOM));
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnSair = new Button();
            this.btnLimpar = new Button();
            this.btnCancelar = new Button();
            this.btnSalvar = new Button();
            this.btnPesquisar = new Button();
            this.txtObservacao = new TextBox();
            this.label9 = new Label();
            this.txtNome = new TextBox();
            this.txtResponsavel = new TextBox();
            this.label7 = new Label();
            this.cbStatusOperacao = new ComboBox();
            this.mskHoraApontamento = new MaskedTextBox();
            this.dt_DataApontamento = new DateTimePicker();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.dt_dataCriacao = new DateTimePicker();
            this.txtOrdemProducao = new TextBox();
            this.txtNumero = new TextBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblTituloTela = new Label();
            this.gridApontamentos = new DataGridView();
            this.colNumero = new DataGridViewTextBoxColumn();
            this.colDataApontamento = new DataGridViewTextBoxColumn();
            this.colHoraApontamento = new DataGridViewTextBoxColumn();
            this.colStatusOperacao = new DataGridViewTextBoxColumn();
            this.groupProduto = new GroupBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.txtQuantidade = new TextBox();
            this.txtUnidade = new TextBox();
            this.txtNomeProduto = new TextBox();
            this.txtProduto = new TextBox();
            this.label10 = new Label();
            this.txtCodigo = new TextBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApontamentos)).BeginInit();
            this.groupProduto.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(0, 174, 219);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(648, 6);
            this.panel1.TabIndex = 20;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(0, 174, 219);
            this.panel2.Controls.Add(this.btnSair);
            this.panel2.Controls.Add(this.btnLimpar);
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Controls.Add(this.btnPesquisar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 489);
            this.panel2.Margin = new Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(648, 45);
            this.panel2.TabIndex = 21;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = Color.FromArgb(0, 174, 219);
            this.btnSair.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnSair.FlatStyle = FlatStyle.Flat;
            this.btnSair.ForeColor = Color.White;
            this.btnSair.Location = new Point(570, 2);
            this.btnSair.Margin = new Padding(2);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(66, 44);
            this.btnSair.TabIndex = 14;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new EventHandler(this.btnSair_Click_1);
            // 
            // btnLimpar
            // 
            this.btnLimpar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnLimpar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnLimpar.FlatStyle = FlatStyle.Flat;
            this.btnLimpar.ForeColor = Color.White;
            this.btnLimpar.Location = new Point(199, 2);
            this.btnLimpar.Margin = new Padding(2);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new Size(82, 42);
            this.btnLimpar.TabIndex = 13;
            this.btnLimpar.Text = "Limpar Tela";
            this.btnLimpar.UseVisualStyleBackColor = false;
            this.btnLimpar.Click += new EventHandler(this.btnLimpar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = Color.FromArgb(0, 174, 219);
            this.btnCancelar.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(133, 2);
            this.btnCancelar.Margin = new Padding(2);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(63, 44);
            this.btnCancelar.TabIndex = 12;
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
            this.btnSalvar.Location = new Point(76, 2);
            this.btnSalvar.Margin = new Padding(2);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(52, 42);
            this.btnSalvar.TabIndex = 8;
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
            this.btnPesquisar.Location = new Point(2, 2);
            this.btnPesquisar.Margin = new Padding(2);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new Size(68, 42);
            this.btnPesquisar.TabIndex = 10;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = false;
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            // 
            // txtObservacao
            // 
            this.txtObservacao.BorderStyle = BorderStyle.FixedSingle;
            this.txtObservacao.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtObservacao.Location = new Point(14, 181);
            this.txtObservacao.Margin = new Padding(2);
            this.txtObservacao.Name = "txtObservacao";
            this.txtObservacao.Size = new Size(620, 23);
            this.txtObservacao.TabIndex = 76;
            this.txtObservacao.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(12, 162);
            this.label9.Margin = new Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(85, 17);
            this.label9.TabIndex = 87;
            this.label9.Text = "Observação";
            // 
            // txtNome
            // 
            this.txtNome.BorderStyle = BorderStyle.FixedSingle;
            this.txtNome.Enabled = false;
            this.txtNome.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNome.Location = new Point(367, 133);
            this.txtNome.Margin = new Padding(2);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new Size(268, 23);
            this.txtNome.TabIndex = 86;
            this.txtNome.TabStop = false;
            // 
            // txtResponsavel
            // 
            this.txtResponsavel.BorderStyle = BorderStyle.FixedSingle;
            this.txtResponsavel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtResponsavel.Location = new Point(248, 133);
            this.txtResponsavel.Margin = new Padding(2);
            this.txtResponsavel.Name = "txtResponsavel";
            this.txtResponsavel.Size = new Size(100, 23);
            this.txtResponsavel.TabIndex = 75;
            this.txtResponsavel.Text = "0";
            this.txtResponsavel.TextAlign = HorizontalAlignment.Right;
            this.txtResponsavel.KeyPress += new KeyPressEventHandler(this.txtResponsavel_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(246, 111);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(90, 17);
            this.label7.TabIndex = 85;
            this.label7.Text = "Responsável";
            // 
            // cbStatusOperacao
            // 
            this.cbStatusOperacao.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbStatusOperacao.FormattingEnabled = true;
            this.cbStatusOperacao.Location = new Point(367, 82);
            this.cbStatusOperacao.Margin = new Padding(2);
            this.cbStatusOperacao.Name = "cbStatusOperacao";
            this.cbStatusOperacao.Size = new Size(268, 24);
            this.cbStatusOperacao.TabIndex = 72;
            // 
            // mskHoraApontamento
            // 
            this.mskHoraApontamento.AsciiOnly = true;
            this.mskHoraApontamento.BorderStyle = BorderStyle.FixedSingle;
            this.mskHoraApontamento.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mskHoraApontamento.InsertKeyMode = InsertKeyMode.Insert;
            this.mskHoraApontamento.Location = new Point(134, 132);
            this.mskHoraApontamento.Margin = new Padding(2);
            this.mskHoraApontamento.Mask = "00:00:00";
            this.mskHoraApontamento.Name = "mskHoraApontamento";
            this.mskHoraApontamento.PromptChar = '0';
            this.mskHoraApontamento.Size = new Size(96, 23);
            this.mskHoraApontamento.TabIndex = 74;
            this.mskHoraApontamento.TextAlign = HorizontalAlignment.Center;
            this.mskHoraApontamento.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            this.mskHoraApontamento.ValidatingType = typeof(DateTime);
            // 
            // dt_DataApontamento
            // 
            this.dt_DataApontamento.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dt_DataApontamento.Format = DateTimePickerFormat.Short;
            this.dt_DataApontamento.Location = new Point(14, 133);
            this.dt_DataApontamento.Margin = new Padding(2);
            this.dt_DataApontamento.Name = "dt_DataApontamento";
            this.dt_DataApontamento.Size = new Size(101, 22);
            this.dt_DataApontamento.TabIndex = 73;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(366, 59);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(115, 17);
            this.label6.TabIndex = 84;
            this.label6.Text = "Status Operação";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(134, 111);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(84, 17);
            this.label5.TabIndex = 83;
            this.label5.Text = "Hora Apont.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(12, 111);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(126, 17);
            this.label4.TabIndex = 82;
            this.label4.Text = "Data Apontamento";
            // 
            // dt_dataCriacao
            // 
            this.dt_dataCriacao.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dt_dataCriacao.Format = DateTimePickerFormat.Short;
            this.dt_dataCriacao.Location = new Point(248, 82);
            this.dt_dataCriacao.Margin = new Padding(2);
            this.dt_dataCriacao.Name = "dt_dataCriacao";
            this.dt_dataCriacao.Size = new Size(101, 22);
            this.dt_dataCriacao.TabIndex = 71;
            this.dt_dataCriacao.TabStop = false;
            // 
            // txtOrdemProducao
            // 
            this.txtOrdemProducao.BorderStyle = BorderStyle.FixedSingle;
            this.txtOrdemProducao.Enabled = false;
            this.txtOrdemProducao.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdemProducao.Location = new Point(14, 82);
            this.txtOrdemProducao.Margin = new Padding(2);
            this.txtOrdemProducao.Name = "txtOrdemProducao";
            this.txtOrdemProducao.Size = new Size(96, 23);
            this.txtOrdemProducao.TabIndex = 81;
            this.txtOrdemProducao.TabStop = false;
            // 
            // txtNumero
            // 
            this.txtNumero.BorderStyle = BorderStyle.FixedSingle;
            this.txtNumero.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNumero.Location = new Point(134, 82);
            this.txtNumero.Margin = new Padding(2);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new Size(96, 23);
            this.txtNumero.TabIndex = 70;
            this.txtNumero.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(12, 59);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(69, 17);
            this.label3.TabIndex = 80;
            this.label3.Text = "N. Ordem";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(246, 59);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(110, 17);
            this.label1.TabIndex = 79;
            this.label1.Text = "Data de Criação";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(134, 59);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 17);
            this.label2.TabIndex = 78;
            this.label2.Text = "Número";
            // 
            // lblTituloTela
            // 
            this.lblTituloTela.AutoSize = true;
            this.lblTituloTela.Font = new Font("Tahoma", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloTela.ForeColor = Color.Black;
            this.lblTituloTela.Location = new Point(11, 20);
            this.lblTituloTela.Margin = new Padding(2, 0, 2, 0);
            this.lblTituloTela.Name = "lblTituloTela";
            this.lblTituloTela.Size = new Size(130, 24);
            this.lblTituloTela.TabIndex = 77;
            this.lblTituloTela.Text = "Apontamento";
            // 
            // gridApontamentos
            // 
            this.gridApontamentos.AllowUserToAddRows = false;
            this.gridApontamentos.BackgroundColor = Color.White;
            estiloCabecalhoColunas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoColunas.BackColor = SystemColors.Control;
            estiloCabecalhoColunas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoColunas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoColunas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoColunas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoColunas.WrapMode = DataGridViewTriState.True;
            this.gridApontamentos.ColumnHeadersDefaultCellStyle = estiloCabecalhoColunas;
            this.gridApontamentos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridApontamentos.Columns.AddRange(new DataGridViewColumn[] {
            this.colNumero,
            this.colDataApontamento,
            this.colHoraApontamento,
            this.colStatusOperacao});
            estiloCelulas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCelulas.BackColor = SystemColors.Window;
            estiloCelulas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCelulas.ForeColor = SystemColors.ControlText;
            estiloCelulas.SelectionBackColor = SystemColors.Highlight;
            estiloCelulas.SelectionForeColor = SystemColors.HighlightText;
            estiloCelulas.WrapMode = DataGridViewTriState.False;
            this.gridApontamentos.DefaultCellStyle = estiloCelulas;
            this.gridApontamentos.EditMode = DataGridViewEditMode.EditOnEnter;
            this.gridApontamentos.GridColor = Color.White;
            this.gridApontamentos.Location = new Point(15, 327);
            this.gridApontamentos.Margin = new Padding(2);
            this.gridApontamentos.Name = "gridApontamentos";
            estiloCabecalhoLinhas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecalhoLinhas.BackColor = Color.White;
            estiloCabecalhoLinhas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabecalhoLinhas.ForeColor = SystemColors.WindowText;
            estiloCabecalhoLinhas.SelectionBackColor = SystemColors.Highlight;
            estiloCabecalhoLinhas.SelectionForeColor = SystemColors.HighlightText;
            estiloCabecalhoLinhas.WrapMode = DataGridViewTriState.True;
            this.gridApontamentos.RowHeadersDefaultCellStyle = estiloCabecalhoLinhas;
            this.gridApontamentos.RowHeadersWidth = 51;
            this.gridApontamentos.RowTemplate.Height = 24;
            this.gridApontamentos.Size = new Size(621, 158);
            this.gridApontamentos.TabIndex = 88;
            this.gridApontamentos.TabStop = false;
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = "Número";
            this.colNumero.MinimumWidth = 6;
            this.colNumero.Name = "colNumero";
            this.colNumero.Width = 75;
            // 
            // colDataApontamento
            // 
            estiloData.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloData.Format = "d";
            estiloData.NullValue = null;
            this.colDataApontamento.DefaultCellStyle = estiloData;
            this.colDataApontamento.HeaderText = "Data Apontamento";
            this.colDataApontamento.MinimumWidth = 6;
            this.colDataApontamento.Name = "colDataApontamento";
            this.colDataApontamento.Width = 130;
            // 
            // colHoraApontamento
            // 
            estiloHora.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloHora.Format = "T";
            this.colHoraApontamento.DefaultCellStyle = estiloHora;
            this.colHoraApontamento.HeaderText = "Hora Apontamento";
            this.colHoraApontamento.MinimumWidth = 6;
            this.colHoraApontamento.Name = "colHoraApontamento";
            this.colHoraApontamento.Width = 130;
            // 
            // colStatusOperacao
            // 
            this.colStatusOperacao.HeaderText = "Status Operação";
            this.colStatusOperacao.MinimumWidth = 6;
            this.colStatusOperacao.Name = "colStatusOperacao";
            this.colStatusOperacao.Width = 200;
            // 
            // groupProduto
            // 
            this.groupProduto.Controls.Add(this.label17);
            this.groupProduto.Controls.Add(this.label16);
            this.groupProduto.Controls.Add(this.label15);
            this.groupProduto.Controls.Add(this.label14);
            this.groupProduto.Controls.Add(this.txtQuantidade);
            this.groupProduto.Controls.Add(this.txtUnidade);
            this.groupProduto.Controls.Add(this.txtNomeProduto);
            this.groupProduto.Controls.Add(this.txtProduto);
            this.groupProduto.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupProduto.Location = new Point(11, 214);
            this.groupProduto.Margin = new Padding(2);
            this.groupProduto.Name = "groupProduto";
            this.groupProduto.Padding = new Padding(2);
            this.groupProduto.Size = new Size(623, 79);
            this.groupProduto.TabIndex = 78;
            this.groupProduto.TabStop = false;
            this.groupProduto.Text = "Produto";
            this.groupProduto.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new Point(490, 15);
            this.label17.Margin = new Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(78, 16);
            this.label17.TabIndex = 7;
            this.label17.Text = "Quantidade";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new Point(410, 15);
            this.label16.Margin = new Padding(2, 0, 2, 0);
            this.label16.Name = "label16";
            this.label16.Size = new Size(60, 16);
            this.label16.TabIndex = 6;
            this.label16.Text = "Unidade";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new Point(92, 15);
            this.label15.Margin = new Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(70, 16);
            this.label15.TabIndex = 5;
            this.label15.Text = "Descrição";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(4, 15);
            this.label14.Margin = new Padding(2, 0, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(52, 16);
            this.label14.TabIndex = 4;
            this.label14.Text = "Código";
            // 
            // txtQuantidade
            // 
            this.txtQuantidade.BorderStyle = BorderStyle.FixedSingle;
            this.txtQuantidade.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtQuantidade.Location = new Point(493, 35);
            this.txtQuantidade.Margin = new Padding(2);
            this.txtQuantidade.Name = "txtQuantidade";
            this.txtQuantidade.Size = new Size(115, 22);
            this.txtQuantidade.TabIndex = 5;
            this.txtQuantidade.Text = "0,0000";
            this.txtQuantidade.TextAlign = HorizontalAlignment.Right;
            this.txtQuantidade.Leave += new EventHandler(this.txtQuantidade_Leave);
            // 
            // txtUnidade
            // 
            this.txtUnidade.BorderStyle = BorderStyle.FixedSingle;
            this.txtUnidade.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtUnidade.Location = new Point(412, 35);
            this.txtUnidade.Margin = new Padding(2);
            this.txtUnidade.Name = "txtUnidade";
            this.txtUnidade.Size = new Size(58, 22);
            this.txtUnidade.TabIndex = 2;
            this.txtUnidade.TextAlign = HorizontalAlignment.Center;
            // 
            // txtNomeProduto
            // 
            this.txtNomeProduto.BorderStyle = BorderStyle.FixedSingle;
            this.txtNomeProduto.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeProduto.Location = new Point(95, 35);
            this.txtNomeProduto.Margin = new Padding(2);
            this.txtNomeProduto.Name = "txtNomeProduto";
            this.txtNomeProduto.Size = new Size(295, 22);
            this.txtNomeProduto.TabIndex = 1;
            // 
            // txtProduto
            // 
            this.txtProduto.BorderStyle = BorderStyle.FixedSingle;
            this.txtProduto.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtProduto.Location = new Point(5, 35);
            this.txtProduto.Margin = new Padding(2);
            this.txtProduto.Name = "txtProduto";
            this.txtProduto.Size = new Size(70, 22);
            this.txtProduto.TabIndex = 0;
            this.txtProduto.TextAlign = HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(12, 299);
            this.label10.Margin = new Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(192, 17);
            this.label10.TabIndex = 89;
            this.label10.Text = "Apontamentos Já Realizados";
            // 
            // txtCodigo
            // 
            this.txtCodigo.BorderStyle = BorderStyle.FixedSingle;
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new Point(14, 82);
            this.txtCodigo.Margin = new Padding(2);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(96, 23);
            this.txtCodigo.TabIndex = 90;
            this.txtCodigo.TabStop = false;
            this.txtCodigo.Text = "0";
            this.txtCodigo.Visible = false;
            // 
            // TelaApontamentoOM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(648, 534);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.groupProduto);
            this.Controls.Add(this.gridApontamentos);
            this.Controls.Add(this.txtObservacao);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtNome);
            this.Controls.Add(this.txtResponsavel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbStatusOperacao);
            this.Controls.Add(this.mskHoraApontamento);
            this.Controls.Add(this.dt_DataApontamento);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dt_dataCriacao);
            this.Controls.Add(this.txtOrdemProducao);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTituloTela);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtCodigo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TelaApontamentoOM";
            this.Text = "Apontamentos Ordem Manutenção";
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridApontamentos)).EndInit();
            this.groupProduto.ResumeLayout(false);
            this.groupProduto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
