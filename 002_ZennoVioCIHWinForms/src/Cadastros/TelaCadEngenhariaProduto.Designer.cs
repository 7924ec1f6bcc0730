using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.CIH_WinForms.Cadastros
{
    public partial class TelaCadEngenhariaProduto
    {
        private IContainer components = null;

        private Panel panel1;
        private Label lblTituloTela;
        private TextBox txtCodigo;
        private TextBox txtCodigoPA;
        private TextBox txtNomePA;
        private ComboBox cbUnidadesPA;
        private TextBox txtLoteMinimo;
        private CheckBox chkEngPadrao;
        private TextBox txtCodPlano;
        private TextBox txtNomePlano;
        private MaskedTextBox mskCiclo;
        private TextBox txtQtdePorCarga;
        private CheckBox chkProducaoSequenciada;
        private TextBox txtCustoProducao;
        private TextBox txtCustoPorProduto;
        private TabControl tabEngenharia;
        private TabPage tabPlano;
        private TabPage tabMateriaPrima;
        private TabPage tabProdutoIntermediario;
        private TabPage tabRefugo;
        private TabPage tabMaoDeObra;
        private TabPage tabProdutoSimilar;
        private DataGridView gridPPCentroTrabalho;
        private DataGridView gridPPEstacaoTrabalho;
        private DataGridView gridPPMaquina;
        private DataGridView gridMPCentroTrabalho;
        private DataGridView gridMPMateriaPrima;
        private DataGridView gridMPMateriaPrimaAlternativa;
        private Label lblMPAlternativa;
        private TextBox txtCodigoMP;
        private TextBox txtNomeMP;
        private ComboBox cbUnidadeMP;
        private TextBox txtQuantidadeMP;
        private ComboBox cbComponente;
        private Button btnAddMP;
        private DataGridView gridPICentroTrabalho;
        private DataGridView gridPIProdutoAcabado;
        private TextBox txtCodigoPI;
        private TextBox txtNomePI;
        private ComboBox cbUnidadePI;
        private TextBox txtQuantidadePI;
        private CheckBox chkPICustoMedio;
        private Button btnAddPI;
        private DataGridView gridRefCentroTrabalho;
        private DataGridView gridRefugo;
        private TextBox TxtCodigoRefugo;
        private TextBox TxtNomeRefugo;
        private ComboBox CbUnidadeRefugo;
        private TextBox TxtPercentualRefugo;
        private TextBox TxtQuantidadeRefugo;
        private Button BtnAddRefugo;
        private DataGridView gridMOCentroTrabalho;
        private DataGridView gridMOMaoDeObra;
        private ComboBox cbMOComponente;
        private TextBox txtMOCodigoOperador;
        private TextBox txtMONomeOperador;
        private Button btnAddOperador;
        private TextBox txtCodigoProductSimilar;
        private TextBox txtNomeProductSimilar;
        private ComboBox cbUnidadeSimilar;
        private Button btnAddProdutoSimilar;
        private DataGridView dataGridProductSimilar;
        private Panel panel2;
        private Panel PainelAtalhosBotoes;
        private Button btnPesquisar;
        private Button btnImprimir;
        private Button btnLimparTela;
        private Button btnExcluir;
        private Button btnReaproveitar;
        private Button btnSalvar;
        private Button btnSair;
        private BindingSource centrosTrabalhoBindingSource;
        private BindingSource estacoesTrabalhoBindingSource;
        private BindingSource maquinasBindingSource;
        private BindingSource materiasPrimasBindingSource;
        private BindingSource produtosIntermediariosBindingSource;
        private BindingSource refugosBindingSource;
        private BindingSource maoDeObrasBindingSource;
        private BindingSource produtoSimilaresBindingSource;

        #region Designer

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelaCadEngenhariaProduto));
            Font fonte = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SuspendLayout();
            // 
            // binding sources: the centre grids of every tab share centrosTrabalhoBindingSource, so
            // they list Plano.CentrosTrabalho in order and share one current centre; the detail
            // sources are pointed at the current centre's lists (SeguirCentroTrabalho).
            // 
            this.centrosTrabalhoBindingSource = new BindingSource(this.components) { DataSource = typeof(ICentroTrabalho) };
            this.estacoesTrabalhoBindingSource = new BindingSource(this.components) { DataSource = typeof(IEstacaoTrabalho) };
            this.maquinasBindingSource = new BindingSource(this.components) { DataSource = typeof(IMaquina) };
            this.materiasPrimasBindingSource = new BindingSource(this.components) { DataSource = typeof(IMateriaPrima) };
            this.produtosIntermediariosBindingSource = new BindingSource(this.components) { DataSource = typeof(IProdutoAcabado) };
            this.refugosBindingSource = new BindingSource(this.components) { DataSource = typeof(IRefugo) };
            this.maoDeObrasBindingSource = new BindingSource(this.components) { DataSource = typeof(IMaoDeObra) };
            this.produtoSimilaresBindingSource = new BindingSource(this.components) { DataSource = typeof(DominioProblema.Entidades.ProdutoAcabado) };
            this.centrosTrabalhoBindingSource.CurrentChanged += new EventHandler(this.SeguirCentroTrabalho);
            this.centrosTrabalhoBindingSource.ListChanged += new ListChangedEventHandler(this.SeguirCentroTrabalho);
            // 
            // panel1, lblTituloTela
            // 
            this.panel1 = new Panel { BackColor = Color.FromArgb(0, 174, 219), Dock = DockStyle.Top, Name = "panel1", Size = new Size(1000, 8) };
            this.lblTituloTela = new Label { AutoSize = true, Font = new Font("Tahoma", 15F), Location = new Point(9, 14), Name = "lblTituloTela", Text = "Engenharia de Produto" };
            // 
            // header fields
            // 
            this.txtCodigo = Caixa("txtCodigo", 12, 70, 70, 0);
            this.txtCodigo.Enabled = false;
            this.txtCodigo.TabStop = false;
            this.txtCodigo.Text = "0";
            this.txtCodigoPA = Caixa("txtCodigoPA", 88, 70, 80, 1);
            this.txtCodigoPA.KeyPress += new KeyPressEventHandler(this.txtCodigoPA_KeyPress);
            this.txtNomePA = Nome("txtNomePA", 172, 70, 300);
            this.cbUnidadesPA = Combo("cbUnidadesPA", 476, 70, 180, 2);
            this.txtLoteMinimo = Caixa("txtLoteMinimo", 660, 70, 90, 3);
            this.txtLoteMinimo.Leave += new EventHandler(this.txtLoteMinimo_Leave);
            this.chkEngPadrao = new CheckBox { AutoSize = true, Location = new Point(760, 72), Name = "chkEngPadrao", TabIndex = 4, Text = "Engenharia Padrão" };
            this.txtCodPlano = Caixa("txtCodPlano", 12, 118, 70, 5);
            this.txtCodPlano.KeyPress += new KeyPressEventHandler(this.txtCodPlano_KeyPress);
            this.txtNomePlano = Nome("txtNomePlano", 86, 118, 300);
            this.mskCiclo = new MaskedTextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(390, 118), Mask = "0000:00:00", Name = "mskCiclo", Size = new Size(90, 21), TabIndex = 6 };
            this.txtQtdePorCarga = Caixa("txtQtdePorCarga", 500, 118, 90, 8);
            this.txtQtdePorCarga.Enabled = false;
            this.chkProducaoSequenciada = new CheckBox { AutoSize = true, Location = new Point(600, 120), Name = "chkProducaoSequenciada", TabIndex = 7, Text = "Produção Sequenciada" };
            this.chkProducaoSequenciada.CheckedChanged += new EventHandler(this.chkProducaoSequenciada_CheckedChanged);
            this.txtCustoProducao = Nome("txtCustoProducao", 760, 118, 110);
            this.txtCustoPorProduto = Nome("txtCustoPorProduto", 880, 118, 104);
            this.Controls.AddRange(new Control[] {
                Rotulo("Código", 12, 52), Rotulo("Produto Acabado", 88, 52), Rotulo("Unidade", 476, 52), Rotulo("Lote Mínimo", 660, 52),
                Rotulo("Plano de Produção", 12, 100), Rotulo("Tempo Produção", 386, 100), Rotulo("Qtde. por Carga", 500, 100),
                Rotulo("Custo Produção", 760, 100), Rotulo("Custo por Produto", 880, 100),
                this.txtCodigo, this.txtCodigoPA, this.txtNomePA, this.cbUnidadesPA, this.txtLoteMinimo, this.chkEngPadrao,
                this.txtCodPlano, this.txtNomePlano, this.mskCiclo, this.chkProducaoSequenciada, this.txtQtdePorCarga,
                this.txtCustoProducao, this.txtCustoPorProduto });
            // 
            // tabPlano: work centres, and the stations and machines of the current centre
            // 
            this.gridPPCentroTrabalho = Grade("gridPPCentroTrabalho", this.centrosTrabalhoBindingSource, 6, 6, 950, 180,
                ColunaBotao(), Coluna("CodigoNoMovimento", "Mov.", 50), Coluna("Codigo", "Código", 60), Coluna("Nome", "Centro de Trabalho", 380),
                Coluna("TempoProducao", "Tempo", 90), Coluna("CustoOperacao", "Custo Operação", 110, "N2"));
            this.gridPPCentroTrabalho.CellContentClick += new DataGridViewCellEventHandler(this.gridPPCentroTrabalho_CellContentClick);
            this.gridPPEstacaoTrabalho = Grade("gridPPEstacaoTrabalho", this.estacoesTrabalhoBindingSource, 6, 210, 470, 156,
                ColunaBotao(), Coluna("CodigoNoMovimento", "Mov.", 50), Coluna("Codigo", "Código", 60), Coluna("Nome", "Estação de Trabalho", 140),
                Coluna("TempoProducao", "Tempo", 80), Coluna("CustoOperacao", "Custo", 70, "N2"));
            this.gridPPEstacaoTrabalho.CellContentClick += new DataGridViewCellEventHandler(this.gridPPEstacaoTrabalho_CellContentClick);
            this.gridPPMaquina = Grade("gridPPMaquina", this.maquinasBindingSource, 486, 210, 470, 156,
                ColunaBotao(), Coluna("CodigoNoMovimento", "Mov.", 50), Coluna("Codigo", "Código", 60), Coluna("Nome", "Máquina", 140),
                Coluna("TempoProducao", "Tempo", 80), Coluna("CustoOperacao", "Custo", 70, "N2"));
            this.gridPPMaquina.CellContentClick += new DataGridViewCellEventHandler(this.gridPPMaquina_CellContentClick);
            this.tabPlano = Aba("tabPlano", "Plano de Produção", this.gridPPCentroTrabalho, Rotulo("Estações de Trabalho", 6, 192),
                this.gridPPEstacaoTrabalho, Rotulo("Máquinas", 486, 192), this.gridPPMaquina);
            // 
            // tabMateriaPrima
            // 
            this.gridMPCentroTrabalho = GradeCentros("gridMPCentroTrabalho");
            this.gridMPCentroTrabalho.RowEnter += new DataGridViewCellEventHandler(this.gridMPCentroTrabalho_RowEnter);
            this.txtCodigoMP = Caixa("txtCodigoMP", 262, 24, 80, 0);
            this.txtCodigoMP.KeyPress += new KeyPressEventHandler(this.txtCodigoMP_KeyPress);
            this.txtNomeMP = Nome("txtNomeMP", 346, 24, 250);
            this.cbUnidadeMP = Combo("cbUnidadeMP", 600, 24, 150, 1);
            this.txtQuantidadeMP = Caixa("txtQuantidadeMP", 754, 24, 90, 2);
            this.txtQuantidadeMP.Leave += new EventHandler(this.txtQuantidadeMP_Leave);
            this.cbComponente = Combo("cbComponente", 262, 70, 334, 3);
            this.btnAddMP = Botao("btnAddMP", "Adicionar", 850, 22, 4);
            this.btnAddMP.Click += new EventHandler(this.btnAddMP_Click);
            this.gridMPMateriaPrima = Grade("gridMPMateriaPrima", this.materiasPrimasBindingSource, 262, 100, 694, 266,
                ColunaBotao(), Coluna("Codigo", "Código", 60), Coluna("Nome", "Matéria-Prima", 170), Coluna("Quantidade", "Quantidade", 80, "N4"),
                Coluna("CustoUnitario", "Custo Unit.", 80, "N2"), Coluna("CustoTotal", "Custo Total", 80, "N2"),
                Coluna("TipoComponenteVinculo", "Vínculo", 90), Coluna("CodigoVinculoComponente", "Cód.", 40));
            this.gridMPMateriaPrima.CellContentClick += new DataGridViewCellEventHandler(this.gridMPMateriaPrima_CellContentClick);
            this.gridMPMateriaPrima.DoubleClick += new EventHandler(this.gridMPMateriaPrima_DoubleClick);
            this.gridMPMateriaPrima.KeyDown += new KeyEventHandler(this.gridMPMateriaPrima_KeyDown);
            this.lblMPAlternativa = Rotulo("Matérias-Primas Alternativas (Esc fecha)", 262, 100);
            this.lblMPAlternativa.Name = "lblMPAlternativa";
            this.lblMPAlternativa.Visible = false;
            this.gridMPMateriaPrimaAlternativa = Grade("gridMPMateriaPrimaAlternativa", null, 262, 118, 694, 248,
                Coluna("Codigo", "Código", 80), Coluna("Nome", "Matéria-Prima Alternativa", 400));
            this.gridMPMateriaPrimaAlternativa.Visible = false;
            this.gridMPMateriaPrimaAlternativa.KeyPress += new KeyPressEventHandler(this.gridMPMateriaPrimaAlternativa_KeyPress);
            this.tabMateriaPrima = Aba("tabMateriaPrima", "Matérias-Primas", this.gridMPCentroTrabalho,
                Rotulo("Código", 262, 6), Rotulo("Matéria-Prima", 346, 6), Rotulo("Unidade", 600, 6), Rotulo("Quantidade", 754, 6),
                Rotulo("Vínculo (Estação / Máquina)", 262, 52), this.txtCodigoMP, this.txtNomeMP, this.cbUnidadeMP, this.txtQuantidadeMP,
                this.cbComponente, this.btnAddMP, this.gridMPMateriaPrima, this.lblMPAlternativa, this.gridMPMateriaPrimaAlternativa);
            // 
            // tabProdutoIntermediario
            // 
            this.gridPICentroTrabalho = GradeCentros("gridPICentroTrabalho");
            this.txtCodigoPI = Caixa("txtCodigoPI", 262, 24, 80, 0);
            this.txtCodigoPI.KeyPress += new KeyPressEventHandler(this.txtCodigoPI_KeyPress);
            this.txtNomePI = Nome("txtNomePI", 346, 24, 250);
            this.cbUnidadePI = Combo("cbUnidadePI", 600, 24, 150, 1);
            this.txtQuantidadePI = Caixa("txtQuantidadePI", 754, 24, 90, 2);
            this.txtQuantidadePI.Leave += new EventHandler(this.txtQuantidadePI_Leave);
            this.chkPICustoMedio = new CheckBox { AutoSize = true, Location = new Point(262, 54), Name = "chkPICustoMedio", TabIndex = 3, Text = "Utilizar Custo Médio" };
            this.btnAddPI = Botao("btnAddPI", "Adicionar", 850, 22, 4);
            this.btnAddPI.Click += new EventHandler(this.btnAddPI_Click);
            this.gridPIProdutoAcabado = Grade("gridPIProdutoAcabado", this.produtosIntermediariosBindingSource, 262, 80, 694, 286,
                ColunaBotao(), Coluna("Codigo", "Código", 60), Coluna("Nome", "Produto Intermediário", 250), Coluna("Quantidade", "Quantidade", 90, "N4"),
                new DataGridViewCheckBoxColumn { DataPropertyName = "UtilizarCustoMedio", HeaderText = "Custo Médio", Width = 80 },
                Coluna("CustoTotal", "Custo Total", 90, "N2"));
            this.gridPIProdutoAcabado.CellContentClick += new DataGridViewCellEventHandler(this.gridPIProdutoAcabado_CellContentClick);
            this.gridPIProdutoAcabado.KeyDown += new KeyEventHandler(this.gridPIProdutoAcabado_KeyDown);
            this.tabProdutoIntermediario = Aba("tabProdutoIntermediario", "Produtos Intermediários", this.gridPICentroTrabalho,
                Rotulo("Código", 262, 6), Rotulo("Produto Intermediário", 346, 6), Rotulo("Unidade", 600, 6), Rotulo("Quantidade", 754, 6),
                this.txtCodigoPI, this.txtNomePI, this.cbUnidadePI, this.txtQuantidadePI, this.chkPICustoMedio, this.btnAddPI, this.gridPIProdutoAcabado);
            // 
            // tabRefugo
            // 
            this.gridRefCentroTrabalho = GradeCentros("gridRefCentroTrabalho");
            this.TxtCodigoRefugo = Caixa("TxtCodigoRefugo", 262, 24, 80, 0);
            this.TxtCodigoRefugo.KeyPress += new KeyPressEventHandler(this.TxtCodigoRefugo_KeyPress);
            this.TxtNomeRefugo = Nome("TxtNomeRefugo", 346, 24, 250);
            this.CbUnidadeRefugo = Combo("CbUnidadeRefugo", 600, 24, 150, 1);
            this.TxtPercentualRefugo = Caixa("TxtPercentualRefugo", 262, 70, 90, 2);
            this.TxtPercentualRefugo.KeyPress += new KeyPressEventHandler(this.TxtPercentualRefugo_KeyPress);
            this.TxtPercentualRefugo.Leave += new EventHandler(this.TxtPercentualRefugo_Leave);
            this.TxtQuantidadeRefugo = Caixa("TxtQuantidadeRefugo", 356, 70, 90, 3);
            this.TxtQuantidadeRefugo.KeyPress += new KeyPressEventHandler(this.TxtQuantidadeRefugo_KeyPress);
            this.TxtQuantidadeRefugo.Leave += new EventHandler(this.TxtQuantidadeRefugo_Leave);
            this.BtnAddRefugo = Botao("BtnAddRefugo", "Adicionar", 850, 22, 4);
            this.BtnAddRefugo.Click += new EventHandler(this.BtnAddRefugo_Click);
            this.gridRefugo = Grade("gridRefugo", this.refugosBindingSource, 262, 100, 694, 266,
                ColunaBotao(), Coluna("Codigo", "Código", 60), Coluna("Nome", "Refugo", 250), Coluna("Quantidade", "Quantidade", 90, "N4"),
                Coluna("Percentual", "Percentual", 80, "N4"), Coluna("CustoTotal", "Custo Total", 90, "N2"));
            this.gridRefugo.CellContentClick += new DataGridViewCellEventHandler(this.gridRefugo_CellContentClick);
            this.gridRefugo.KeyDown += new KeyEventHandler(this.gridRefugo_KeyDown);
            this.tabRefugo = Aba("tabRefugo", "Refugos", this.gridRefCentroTrabalho,
                Rotulo("Código", 262, 6), Rotulo("Refugo", 346, 6), Rotulo("Unidade", 600, 6), Rotulo("Percentual", 262, 52), Rotulo("Quantidade", 356, 52),
                this.TxtCodigoRefugo, this.TxtNomeRefugo, this.CbUnidadeRefugo, this.TxtPercentualRefugo, this.TxtQuantidadeRefugo, this.BtnAddRefugo, this.gridRefugo);
            // 
            // tabMaoDeObra
            // 
            this.gridMOCentroTrabalho = GradeCentros("gridMOCentroTrabalho");
            this.gridMOCentroTrabalho.RowEnter += new DataGridViewCellEventHandler(this.gridMOCentroTrabalho_RowEnter);
            this.cbMOComponente = Combo("cbMOComponente", 262, 24, 334, 0);
            this.txtMOCodigoOperador = Caixa("txtMOCodigoOperador", 600, 24, 70, 1);
            this.txtMOCodigoOperador.KeyPress += new KeyPressEventHandler(this.txtMOCodigoOperador_KeyPress);
            this.txtMONomeOperador = Nome("txtMONomeOperador", 674, 24, 170);
            this.btnAddOperador = Botao("btnAddOperador", "Adicionar", 850, 22, 2);
            this.btnAddOperador.Click += new EventHandler(this.btnAddOperador_Click);
            this.gridMOMaoDeObra = Grade("gridMOMaoDeObra", this.maoDeObrasBindingSource, 262, 56, 694, 310,
                Coluna("NomeComponente", "Componente", 200), Coluna("NomeOperador", "Operador", 200), Coluna("HorasTrabalhadas", "Horas", 90),
                Coluna("CustoHora", "Custo Hora", 80, "N2"), Coluna("CustoMaoDeObra", "Custo", 90, "N2"));
            this.gridMOMaoDeObra.KeyDown += new KeyEventHandler(this.gridMOMaoDeObra_KeyDown);
            this.tabMaoDeObra = Aba("tabMaoDeObra", "Mão de Obra", this.gridMOCentroTrabalho,
                Rotulo("Componente", 262, 6), Rotulo("Operador", 600, 6), this.cbMOComponente, this.txtMOCodigoOperador,
                this.txtMONomeOperador, this.btnAddOperador, this.gridMOMaoDeObra);
            // 
            // tabProdutoSimilar
            // 
            this.txtCodigoProductSimilar = Caixa("txtCodigoProductSimilar", 6, 24, 80, 0);
            this.txtCodigoProductSimilar.KeyPress += new KeyPressEventHandler(this.txtCodigoProductSimilar_KeyPress);
            this.txtNomeProductSimilar = Nome("txtNomeProductSimilar", 90, 24, 300);
            this.cbUnidadeSimilar = Combo("cbUnidadeSimilar", 394, 24, 180, 1);
            this.btnAddProdutoSimilar = Botao("btnAddProdutoSimilar", "Adicionar", 580, 22, 2);
            this.btnAddProdutoSimilar.Enabled = false;
            this.btnAddProdutoSimilar.Click += new EventHandler(this.btnAddProdutoSimilar_Click);
            this.dataGridProductSimilar = Grade("dataGridProductSimilar", this.produtoSimilaresBindingSource, 6, 56, 950, 310,
                Coluna("Codigo", "Código", 100), Coluna("Nome", "Produto Similar", 500));
            this.dataGridProductSimilar.KeyDown += new KeyEventHandler(this.dataGridProductSimilar_KeyDown);
            this.tabProdutoSimilar = Aba("tabProdutoSimilar", "Produtos Similares", Rotulo("Código", 6, 6), Rotulo("Produto Similar", 90, 6),
                Rotulo("Unidade", 394, 6), this.txtCodigoProductSimilar, this.txtNomeProductSimilar, this.cbUnidadeSimilar,
                this.btnAddProdutoSimilar, this.dataGridProductSimilar);
            // 
            // tabEngenharia
            // 
            this.tabEngenharia = new TabControl { Location = new Point(12, 148), Name = "tabEngenharia", Size = new Size(976, 398), TabIndex = 9 };
            this.tabEngenharia.TabPages.AddRange(new TabPage[] { this.tabPlano, this.tabMateriaPrima, this.tabProdutoIntermediario,
                this.tabRefugo, this.tabMaoDeObra, this.tabProdutoSimilar });
            // 
            // panel2: buttons and their shortcut keys
            // 
            this.btnPesquisar = BotaoBarra("btnPesquisar", "Pesquisar", 3);
            this.btnPesquisar.Click += new EventHandler(this.btnPesquisar_Click);
            this.btnImprimir = BotaoBarra("btnImprimir", "Imprimir", 76);
            this.btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            this.btnLimparTela = BotaoBarra("btnLimparTela", "Limpar Tela", 149);
            this.btnLimparTela.Click += new EventHandler(this.btnLimparTela_Click);
            this.btnExcluir = BotaoBarra("btnExcluir", "Excluir", 222);
            this.btnExcluir.Click += new EventHandler(this.btnExcluir_Click);
            this.btnReaproveitar = BotaoBarra("btnReaproveitar", "Reaproveitar", 295);
            this.btnReaproveitar.Enabled = false;
            this.btnReaproveitar.Click += new EventHandler(this.btnReaproveitar_Click);
            this.btnSalvar = BotaoBarra("btnSalvar", "Salvar", 368);
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.btnSair = BotaoBarra("btnSair", "Sair", 441);
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.PainelAtalhosBotoes = new Panel { BackColor = Color.FromArgb(0, 104, 172), Location = new Point(0, 56), Name = "PainelAtalhosBotoes", Size = new Size(1000, 20) };
            string[] atalhos = { "F1", "F2", "F3", "F4", "F5", "F6", "F10" };
            for (int i = 0; i < atalhos.Length; i++)
                this.PainelAtalhosBotoes.Controls.Add(new Label { Font = new Font("Tahoma", 8.25F), ForeColor = Color.White, Location = new Point(3 + 73 * i, 2), Size = new Size(70, 16), Text = atalhos[i], TextAlign = ContentAlignment.MiddleCenter });
            this.panel2 = new Panel { BackColor = Color.FromArgb(0, 174, 219), Dock = DockStyle.Bottom, Name = "panel2", Size = new Size(1000, 76) };
            this.panel2.Controls.AddRange(new Control[] { this.PainelAtalhosBotoes, this.btnPesquisar, this.btnImprimir, this.btnLimparTela,
                this.btnExcluir, this.btnReaproveitar, this.btnSalvar, this.btnSair });
            // 
            // TelaCadEngenhariaProduto
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1000, 650);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.tabEngenharia, this.panel2, this.lblTituloTela, this.panel1 });
            this.Font = fonte;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TelaCadEngenhariaProduto";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Engenharia de Produto";
            this.KeyDown += new KeyEventHandler(this.TelaCadEngenhariaProduto_KeyDown);
            this.KeyUp += new KeyEventHandler(this.TelaCadEngenhariaProduto_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label Rotulo(string texto, int x, int y)
        {
            return new Label { AutoSize = true, Location = new Point(x, y), Text = texto };
        }

        private static TextBox Caixa(string nome, int x, int y, int largura, int ordem)
        {
            return new TextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(x, y), Name = nome, Size = new Size(largura, 21), TabIndex = ordem };
        }

        /// <summary>A name box: filled by the lookups, never typed in.</summary>
        private static TextBox Nome(string nome, int x, int y, int largura)
        {
            TextBox caixa = Caixa(nome, x, y, largura, 0);
            caixa.ReadOnly = true;
            caixa.TabStop = false;
            return caixa;
        }

        private static ComboBox Combo(string nome, int x, int y, int largura, int ordem)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x, y), Name = nome, Size = new Size(largura, 21), TabIndex = ordem };
        }

        private static Button Botao(string nome, string texto, int x, int y, int ordem)
        {
            return new Button { Location = new Point(x, y), Name = nome, Size = new Size(106, 26), TabIndex = ordem, Text = texto, UseVisualStyleBackColor = true };
        }

        private static Button BotaoBarra(string nome, string texto, int x)
        {
            Button botao = new Button { BackColor = Color.FromArgb(0, 174, 219), FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Location = new Point(x, 2), Name = nome, Size = new Size(70, 50), TabStop = false, Text = texto, UseVisualStyleBackColor = false };
            botao.FlatAppearance.BorderColor = Color.FromArgb(0, 174, 219);
            return botao;
        }

        private static TabPage Aba(string nome, string texto, params Control[] controles)
        {
            TabPage aba = new TabPage { Name = nome, Padding = new Padding(3), Text = texto, UseVisualStyleBackColor = true };
            aba.Controls.AddRange(controles);
            return aba;
        }

        /// <summary>Read-only grid in list order, rows are removed by the form's Delete handlers, not by the grid.</summary>
        private static DataGridView Grade(string nome, BindingSource fonte, int x, int y, int largura, int altura, params DataGridViewColumn[] colunas)
        {
            DataGridView grade = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = Color.White,
                Location = new Point(x, y),
                MultiSelect = false,
                Name = nome,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Size = new Size(largura, altura)
            };
            grade.Columns.AddRange(colunas);
            if (fonte != null)
                grade.DataSource = fonte;
            return grade;
        }

        private DataGridView GradeCentros(string nome)
        {
            return Grade(nome, this.centrosTrabalhoBindingSource, 6, 6, 250, 360, Coluna("Codigo", "Código", 60), Coluna("Nome", "Centro de Trabalho", 170));
        }

        private static DataGridViewTextBoxColumn Coluna(string propriedade, string titulo, int largura, string formato = null)
        {
            DataGridViewTextBoxColumn coluna = new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, Width = largura };
            if (formato != null)
                coluna.DefaultCellStyle.Format = formato;
            return coluna;
        }

        /// <summary>The button that opens the component's controls (TelaManutencaoControles).</summary>
        private static DataGridViewButtonColumn ColunaBotao()
        {
            return new DataGridViewButtonColumn { HeaderText = "", Name = "Controles", Text = "Controles", UseColumnTextForButtonValue = true, Width = 70 };
        }

        #endregion
    }
}
